// Stand-in for WMI's Win32_Share through System.Management, whose classes throw
// NotImplementedException under Mono. It keeps the shares in the plain file paylasimlar.txt in the
// working folder, one "name<TAB>folder<TAB>description" a line, so they outlive one run. Other WMI
// classes (Win32_Trustee, Win32_ACE, Win32_SecurityDescriptor) are only bags of values here.
// Compiled in only when the build is not on Windows; there the real System.Management serves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementBaseObject
    {
        Dictionary<string, object> degerler = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { object deger; degerler.TryGetValue(propertyName, out deger); return deger; }
            set { degerler[propertyName] = value; }
        }
    }

    public class InvokeMethodOptions { }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementObject : ManagementBaseObject
    {
        const string PaylasimDosyasi = "paylasimlar.txt";
        string yol;

        public ManagementObject() { }

        public ManagementObject(string path)
        {
            yol = path;
        }

        /// <summary>
        /// "Create" on the class Win32_Share, "Delete" on an instance Win32_Share.Name='...'.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            ManagementBaseObject cikti = new ManagementBaseObject();
            if (yol == "Win32_Share" && methodName == "Create")
                cikti["ReturnValue"] = Olustur((string)inParameters["Name"], (string)inParameters["Path"], (string)inParameters["Description"]);
            else if (yol != null && yol.StartsWith("Win32_Share.Name='") && methodName == "Delete")
                cikti["ReturnValue"] = Sil(yol.Substring(18).TrimEnd('\''));
            else
                throw new ManagementException("Invalid method");
            return cikti;
        }

        static List<string[]> Paylasimlar()
        {
            if (!File.Exists(PaylasimDosyasi))
                return new List<string[]>();
            return File.ReadAllLines(PaylasimDosyasi).Select(satir => satir.Split('\t')).ToList();
        }

        static uint Olustur(string ad, string klasor, string aciklama)
        {
            if (string.IsNullOrEmpty(ad) || ad.IndexOfAny("\\/[]:|<>+=;,?*\"\t\r\n".ToCharArray()) >= 0)
                return 9;
            if (klasor == null || !Directory.Exists(klasor))
                return 24;
            if (Paylasimlar().Any(p => p[0].Equals(ad, StringComparison.OrdinalIgnoreCase)))
                return 22;
            File.AppendAllText(PaylasimDosyasi, ad + "\t" + klasor + "\t" + aciklama + "\n");
            return 0;
        }

        static uint Sil(string ad)
        {
            List<string[]> paylasimlar = Paylasimlar();
            if (paylasimlar.RemoveAll(p => p[0].Equals(ad, StringComparison.OrdinalIgnoreCase)) == 0)
                throw new ManagementException("Not found");
            File.WriteAllLines(PaylasimDosyasi, paylasimlar.Select(p => string.Join("\t", p)));
            return 0;
        }
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string path) : base(path) { }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        public ManagementObject CreateInstance()
        {
            return new ManagementObject();
        }
    }
}
