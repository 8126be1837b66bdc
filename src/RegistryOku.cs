/*
 * Reads kiosk and school settings from the current user's registry, one static method per value,
 * with no state shared between calls, so they can run in any order. Most read under
 * SOFTWARE\Kiosk; RegOkulAdı and AmmyyIdOku2 read under the AnonsTerminali\Ayarlar key. Each
 * method opens the key itself, reads a single named value and returns it as text, or as a number
 * for SinifAdetKontrol and a flag for SonAcilisZamaniVarmi. A failed read turns into a fallback
 * that differs by method: null, an empty string, "0", 0, false or a fixed message text. A caller
 * cannot tell a failure apart from a stored value equal to that fallback.
 */
using Microsoft.Win32;
using System;

namespace Guncelleme
{
    class RegistryOku
    {
        /// <summary>
        /// Returns null when the key or the GENELEKRANYAZISIUST value is missing. Only an exception
        /// gives the fixed message text, so callers must handle both null and that text.
        /// </summary>
        public static string RegOkulAdı()
        {
            try
            {
                // Passing true opens the key for writing, which needs write rights on the key;
                // without them the open throws and the catch result is returned, here and in every
                // other method.
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\VB and VBA Program Settings\\AnonsTerminali\\Ayarlar", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("GENELEKRANYAZISIUST") != null)
                    {
                        // ToString gives the stored object's text: a DWORD comes back as its
                        // decimal digits, and a multi-string value as the type name
                        // "System.String[]".
                        string OkulAdı = Reg.GetValue("GENELEKRANYAZISIUST").ToString();
                        Reg.Close();
                        return OkulAdı;
                    }
                    else
                        return null;
                }

                else return null;
            }
            catch
            {
                return "Okul adı bulunamadı..";
            }
        }
        /// <summary>
        /// When the key or the KioskNo value is missing, the else branches call GetValue on a null
        /// key or ToString on a null value. That throws and reaches the catch, so every kind of
        /// failure reads as kiosk number "0".
        /// </summary>
        public static string KioskID()
        {
            try
            {
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Kiosk", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("KioskNo") != null)
                    {
                        string KNo = Reg.GetValue("KioskNo").ToString();
                        Reg.Close();
                        return KNo;
                    }
                    else
                        return Reg.GetValue("KioskNo").ToString();
                }
                else
                    return Reg.GetValue("KioskNo").ToString();


            }
            catch
            {
                return "0";
            }

        }
        /// <summary>
        /// Follows the same path as KioskID for OkulAdi: a missing key or value ends in the catch,
        /// which returns the message text rather than null.
        /// </summary>
        public static string OkulAdi()
        {
            try
            {
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Kiosk", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("OkulAdi") != null)
                    {
                        string OkulAdı = Reg.GetValue("OkulAdi").ToString();
                        Reg.Close();
                        return OkulAdı;
                    }
                    else
                        return Reg.GetValue("OkulAdi").ToString();
                }
                else
                    return Reg.GetValue("OkulAdi").ToString();
            }
            catch
            {
                return "Registry'de Kiosk Okul adi bulunamadı";
            }
        }
        /// <summary>
        /// Every failure, including a missing Aciklama value, returns an empty string, which looks
        /// the same as a stored empty description.
        /// </summary>
        public static string KioskAciklama()
        {
            try
            {
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Kiosk", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("Aciklama") != null)
                    {
                        string Aciklama = Reg.GetValue("Aciklama").ToString();
                        Reg.Close();
                        return Aciklama;
                    }
                    else
                        return Reg.GetValue("Aciklama").ToString();
                }
                else
                    return Reg.GetValue("Aciklama").ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// A missing key or KioskTipi value reaches the catch, so callers receive the message text
        /// in place of a type.
        /// </summary>
        public static string KioskTipi()
        {
            try
            {
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Kiosk", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("KioskTipi") != null)
                    {
                        string Tipi = Reg.GetValue("KioskTipi").ToString();
                        Reg.Close();
                        return Tipi;
                    }
                    else
                        return Reg.GetValue("KioskTipi").ToString();
                }
                else
                    return Reg.GetValue("KioskTipi").ToString();
            }
            catch
            {
                return "Registry'de Kiosk tipi bulunamadı";
            }

        }

        /// <summary>
        /// Returns TeslimTarihi as stored text without parsing it as a date; on failure it returns
        /// the message text, so a caller that parses the result must expect that text.
        /// </summary>
        public static string KioskTeslimTarihi()
        {
            try
            {
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Kiosk", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("TeslimTarihi") != null)
                    {
                        string TeslimTarihi = Reg.GetValue("TeslimTarihi").ToString();
                        Reg.Close();
                        return TeslimTarihi;
                    }
                    else
                        return Reg.GetValue("TeslimTarihi").ToString();
                }
                else
                    return Reg.GetValue("TeslimTarihi").ToString();
            }
            catch
            {
                return "Registry'de Kiosk teslim tarihi bulunamadı";
            }

        }



        /// <summary>
        /// Reads IL; a missing key or value and any exception all return an empty string.
        /// </summary>
        public static string OkulBolge()
        {
            try
            {
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Kiosk", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("IL") != null)
                    {
                        string Il = Reg.GetValue("IL").ToString();
                        Reg.Close();
                        return Il;
                    }
                    else
                        return Reg.GetValue("IL").ToString();
                }
                else
                    return Reg.GetValue("IL").ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Reads ILCE, not IL. On failure it returns a fixed message text, not the empty string
        /// OkulBolge returns.
        /// </summary>
        public static string OkulSehir()
        {
            try
            {
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Kiosk", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("ILCE") != null)
                    {
                        string Ilce = Reg.GetValue("ILCE").ToString();
                        Reg.Close();
                        return Ilce;
                    }
                    else
                        return Reg.GetValue("ILCE").ToString();
                }
                else
                    return Reg.GetValue("ILCE").ToString();
            }
            catch
            {
                return "Kiosk Okul adi bulunamadı";
            }
        }

        /// <summary>
        /// Returns SinifAdedi as an int, and 0 when the key or value is missing or conversion
        /// fails. Convert.ToInt32 takes a DWORD directly or a numeric string: "24" gives 24, while
        /// "24a" throws FormatException and yields 0. A stored 0 and a missing value therefore look
        /// the same.
        /// </summary>
        public static int SinifAdetKontrol()
        {
            try
            {
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Kiosk", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("SinifAdedi") != null)
                    {
                        int SinifAdedi = Convert.ToInt32(Reg.GetValue("SinifAdedi"));
                        Reg.Close();
                        return SinifAdedi;
                    }
                    else
                        return 0;
                }
                else
                    return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the SonAcilisZamani text. A missing key or value, or any exception, gives an
        /// empty string.
        /// </summary>
        public static string SonAcilisZamani()
        {
            try
            {
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Kiosk", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("SonAcilisZamani") != null)
                    {
                        string KioskAcilisZamani = Reg.GetValue("SonAcilisZamani").ToString();
                        Reg.Close();
                        return KioskAcilisZamani;
                    }
                    else
                        return Reg.GetValue("SonAcilisZamani").ToString();
                }
                else
                    return Reg.GetValue("SonAcilisZamani").ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns true only when the Kiosk key opens and holds no SonAcilisZamani value. A present
        /// value, a missing key or an exception all give false, so true marks a key that exists but
        /// has no such value written.
        /// </summary>
        public static bool SonAcilisZamaniVarmi()
        {
            try
            {
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Kiosk", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("SonAcilisZamani") == null)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads AMMYY from the AnonsTerminali\Ayarlar key. A missing key, a missing value and an
        /// exception all return the fixed text "AMMYY2", so that text is the only failure signal.
        /// </summary>
        public static string AmmyyIdOku2()
        {
            try
            {
                RegistryKey Reg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\VB and VBA Program Settings\\AnonsTerminali\\Ayarlar", true);
                if (Reg != null)
                {
                    if (Reg.GetValue("AMMYY") != null)
                    {
                        string AmmyyId = Reg.GetValue("AMMYY").ToString();
                        Reg.Close();
                        return AmmyyId;
                    }
                    else
                        return "AMMYY2";
                }
                else
                    return "AMMYY2";
            }
            catch
            {
                return "AMMYY2";
            }
        }
    }
}
