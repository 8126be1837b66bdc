using System;
using System.Management;

namespace Guncelleme
{
    class Paylasim
    {
        /// <summary>
        /// Shares the folder under the given name and description, with full access for Everyone,
        /// through WMI's Win32_Share.Create. Returns Create's ReturnValue as text ("0" when given);
        /// any exception gives "8", an unknown failure.
        /// </summary>
        public static string TamPaylasim(string klasor, string paylasimAdi, string aciklama)
        {
            try
            {
                // Everyone (S-1-1-0), full control, allowed.
                ManagementObject herkes = new ManagementClass("Win32_Trustee").CreateInstance();
                herkes["SID"] = new byte[] { 1, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0 };
                ManagementObject erisim = new ManagementClass("Win32_ACE").CreateInstance();
                erisim["AccessMask"] = 2032127;
                erisim["AceFlags"] = 3;
                erisim["AceType"] = 0;
                erisim["Trustee"] = herkes;
                ManagementObject guvenlik = new ManagementClass("Win32_SecurityDescriptor").CreateInstance();
                guvenlik["ControlFlags"] = 4;
                guvenlik["DACL"] = new object[] { erisim };

                ManagementClass paylasim = new ManagementClass("Win32_Share");
                ManagementBaseObject girdi = paylasim.GetMethodParameters("Create");
                girdi["Path"] = klasor;
                girdi["Name"] = paylasimAdi;
                girdi["Type"] = 0;
                girdi["Description"] = aciklama;
                girdi["Access"] = guvenlik;
                ManagementBaseObject cikti = paylasim.InvokeMethod("Create", girdi, null);
                return cikti["ReturnValue"].ToString();
            }
            catch
            {
                return "8";
            }
        }

        /// <summary>
        /// Deletes the share of the given name. True when Delete's ReturnValue is 0; false on any
        /// other code or error, such as a share that doesn't exist.
        /// </summary>
        public static bool Kaldır(string paylasimAdi)
        {
            try
            {
                ManagementObject paylasim = new ManagementObject("Win32_Share.Name='" + paylasimAdi + "'");
                ManagementBaseObject cikti = paylasim.InvokeMethod("Delete", null, null);
                return Convert.ToUInt32(cikti["ReturnValue"]) == 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
