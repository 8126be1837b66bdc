/*
 * Checks the RegistryOku readers against two keys under the current user's hive, and checks the
 * version helpers against a file and a MySQL table. Each registry test writes or removes the keys
 * itself, and AyarlariSil also runs in finally, so a failed assertion leaves no values behind. The
 * version tests read the program's own assembly file and rewrite the one settings row in destek88
 * before asking for published versions.
 */
using Microsoft.Win32;
using MySqlConnector;
using Xunit;

namespace Guncelleme.Tests
{
    public class RegistryOkuTestleri
    {
        /// <summary>
        /// Both paths are relative to HKEY_CURRENT_USER: Kiosk holds the kiosk's own values, and
        /// Terminal holds the screen heading and the AMMYY value.
        /// </summary>
        const string Kiosk = "SOFTWARE\\Kiosk";
        const string Terminal = "SOFTWARE\\VB and VBA Program Settings\\AnonsTerminali\\Ayarlar";

        [Fact]
        public void Ayarlar_varken_degerleri_okunur()
        {
            using (RegistryKey kiosk = Registry.CurrentUser.CreateSubKey(Kiosk))
            {
                kiosk.SetValue("KioskNo", "42");
                kiosk.SetValue("OkulAdi", "Atatürk Lisesi");
                kiosk.SetValue("Aciklama", "Giriş kapısı");
                kiosk.SetValue("KioskTipi", "Duvar");
                kiosk.SetValue("TeslimTarihi", "01.09.2026");
                kiosk.SetValue("IL", "Ankara");
                kiosk.SetValue("ILCE", "Çankaya");
                kiosk.SetValue("SinifAdedi", "24");
                kiosk.SetValue("SonAcilisZamani", "15.12.2026 08:00");
            }
            using (RegistryKey terminal = Registry.CurrentUser.CreateSubKey(Terminal))
            {
                terminal.SetValue("GENELEKRANYAZISIUST", "Atatürk Lisesi Müdürlüğü");
                terminal.SetValue("AMMYY", "12 345 678");
            }
            try
            {
                Assert.Equal("42", RegistryOku.KioskID());
                Assert.Equal("Atatürk Lisesi", RegistryOku.OkulAdi());
                Assert.Equal("Giriş kapısı", RegistryOku.KioskAciklama());
                Assert.Equal("Duvar", RegistryOku.KioskTipi());
                Assert.Equal("01.09.2026", RegistryOku.KioskTeslimTarihi());
                Assert.Equal("Ankara", RegistryOku.OkulBolge());
                Assert.Equal("Çankaya", RegistryOku.OkulSehir());
                // SinifAdetKontrol turns the stored text into a number, so "24" gives the int 24;
                // with no key it gives 0.
                Assert.Equal(24, RegistryOku.SinifAdetKontrol());
                Assert.Equal("15.12.2026 08:00", RegistryOku.SonAcilisZamani());
                // With the time value present, SonAcilisZamaniVarmi gives false. Once the value is
                // deleted from a key that still exists it gives true, and with no key at all it
                // gives false again.
                Assert.False(RegistryOku.SonAcilisZamaniVarmi());
                Assert.Equal("Atatürk Lisesi Müdürlüğü", RegistryOku.RegOkulAdı());
                Assert.Equal("12 345 678", RegistryOku.AmmyyIdOku2());

                // A value missing from a key that is there.
                using (RegistryKey kiosk = Registry.CurrentUser.OpenSubKey(Kiosk, true))
                    kiosk.DeleteValue("SonAcilisZamani");
                Assert.True(RegistryOku.SonAcilisZamaniVarmi());
                Assert.Equal("", RegistryOku.SonAcilisZamani());
            }
            finally
            {
                AyarlariSil();
            }
        }

        [Fact]
        public void Ayar_anahtari_yokken_her_yontem_yedek_degerini_verir()
        {
            // Clearing both keys first sends every reader down its fallback path, and the
            // fallbacks differ by method: "0", empty text, messages, a null and "AMMYY2".
            AyarlariSil();
            Assert.Equal("0", RegistryOku.KioskID());
            Assert.Equal("Registry'de Kiosk Okul adi bulunamadı", RegistryOku.OkulAdi());
            Assert.Equal("", RegistryOku.KioskAciklama());
            Assert.Equal("Registry'de Kiosk tipi bulunamadı", RegistryOku.KioskTipi());
            Assert.Equal("Registry'de Kiosk teslim tarihi bulunamadı", RegistryOku.KioskTeslimTarihi());
            Assert.Equal("", RegistryOku.OkulBolge());
            Assert.Equal("Kiosk Okul adi bulunamadı", RegistryOku.OkulSehir());
            Assert.Equal(0, RegistryOku.SinifAdetKontrol());
            Assert.Equal("", RegistryOku.SonAcilisZamani());
            Assert.False(RegistryOku.SonAcilisZamaniVarmi());
            Assert.Null(RegistryOku.RegOkulAdı());
            Assert.Equal("AMMYY2", RegistryOku.AmmyyIdOku2());
        }

        static void AyarlariSil()
        {
            // Passing false makes DeleteSubKeyTree skip a missing key instead of throwing, so this
            // runs safely before or after any test.
            Registry.CurrentUser.DeleteSubKeyTree(Kiosk, false);
            Registry.CurrentUser.DeleteSubKeyTree(Terminal, false);
        }
    }

    public class VersiyonTestleri
    {
        [Fact]
        public void Program_dosyasinin_versiyonu_okunur_dosya_yoksa_null()
        {
            string program = typeof(VTKısalt).Assembly.Location;
            // VersiyonKontrolEt is expected to give the file's version in the same four-part form
            // as the assembly name's Version, and null when no file exists at the path.
            Assert.Equal(typeof(VTKısalt).Assembly.GetName().Version.ToString(), VersiyonKontrol.VersiyonKontrolEt(program));
            Assert.Null(VersiyonKontrol.VersiyonKontrolEt(program + ".yok"));
        }

        [Fact]
        public void Yayinlanan_versiyon_Destek88_den_okunur()
        {
            // The program's own user may only read; the test writes as root, over the socket.
            using (MySqlConnection baglanti = new MySqlConnection("Server=/run/mysqld/mysqld.sock;Protocol=Unix;User ID=root;Database=destek88"))
            {
                baglanti.Open();
                // Leaves exactly one row, whose second value is read as the AnonsYonetim version
                // and whose third is read as the AnonsTerminali version.
                new MySqlCommand("DELETE FROM ayarlar; INSERT INTO ayarlar VALUES ('1.0.3.0', '2.4.1.7', '3.0.0.2')", baglanti).ExecuteNonQuery();
            }
            Assert.Equal("2.4.1.7", VersiyonNoGetir.Versiyon("AnonsYonetim"));
            Assert.Equal("3.0.0.2", VersiyonNoGetir.Versiyon("AnonsTerminali"));
            // Only an exact known program name gives a version; a name with trailing SQL text, or
            // an unknown name, gives null.
            Assert.Null(VersiyonNoGetir.Versiyon("AnonsYonetim from ayarlar; --"));
            Assert.Null(VersiyonNoGetir.Versiyon("BilinmeyenProgram"));
        }
    }
}
