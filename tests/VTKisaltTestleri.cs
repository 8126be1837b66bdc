/*
 * Drives the VTKısalt window and the VTIslemleri database helpers against a SQLite file in a fresh
 * folder, and also tests the process and share helpers. Pencere is an xUnit class fixture, so one
 * folder, one database and one window serve every test in VTKısaltTestleri. Each test first
 * rewrites TABLEGIRISCIKIS through KayıtlarıYaz, then calls VTOku so the window's pickers match
 * the new rows before a delete reads them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

namespace Guncelleme.Tests
{
    /// <summary>
    /// The d: drive laid out by stubs/d-surucu.sh in a folder of its own, which becomes the working
    /// folder, and the open VTKısalt window, shown as Program shows it.
    /// </summary>
    public class Pencere
    {
        /// <summary>
        /// Kept settable so a test can close the window and put a new one here; every later test
        /// then works on that replacement.
        /// </summary>
        public VTKısalt Form;

        public Pencere()
        {
            // A new GUID in "N" form (32 hex digits, no dashes) gives each fixture its own folder,
            // so separate runs never share a database.
            string klasor = Path.Combine(Path.GetTempPath(), "guncelleme-" + Guid.NewGuid().ToString("N"));
            string surucu = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/d-surucu.sh"));
            // WaitForExit holds back the window until the script has built the folder, because the
            // form fills its fields from the database as soon as it is shown.
            Process.Start("bash", "\"" + surucu + "\" \"" + klasor + "\"").WaitForExit();
            Directory.SetCurrentDirectory(klasor);
            Form = new VTKısalt();
            Form.Show();
        }

        /// <summary>Empties TABLEGIRISCIKIS and adds one record for each date, in order.</summary>
        public void KayıtlarıYaz(params string[] tarihler)
        {
            using (SqliteConnection baglanti = new SqliteConnection("Data Source=d:\\anonsvt\\8de8anons.mdb"))
            {
                baglanti.Open();
                new SqliteCommand("DELETE FROM TABLEGIRISCIKIS", baglanti).ExecuteNonQuery();
                foreach (string tarih in tarihler)
                {
                    // Running one insert per date keeps the arguments' order in the IDs, and a
                    // repeated date becomes its own row.
                    SqliteCommand komut = new SqliteCommand("INSERT INTO TABLEGIRISCIKIS (TARIH) VALUES (?)", baglanti);
                    komut.Parameters.Add(new SqliteParameter { Value = DateTime.Parse(tarih) });
                    komut.ExecuteNonQuery();
                }
            }
        }

        public List<string> KalanTarihler()
        {
            List<string> tarihler = new List<string>();
            using (SqliteConnection baglanti = new SqliteConnection("Data Source=d:\\anonsvt\\8de8anons.mdb"))
            {
                baglanti.Open();
                // Ordering by ID returns the dates in insertion order, and formatting them as
                // yyyy-MM-dd lets tests compare the result with plain string arrays.
                SqliteDataReader okuyucu = new SqliteCommand("SELECT TARIH FROM TABLEGIRISCIKIS ORDER BY ID", baglanti).ExecuteReader();
                while (okuyucu.Read())
                    tarihler.Add(okuyucu.GetDateTime(0).ToString("yyyy-MM-dd"));
            }
            return tarihler;
        }
    }

    public class VTKısaltTestleri : IClassFixture<Pencere>
    {
        readonly Pencere pencere;

        public VTKısaltTestleri(Pencere pencere)
        {
            this.pencere = pencere;
        }

        [Fact]
        public void Pencere_acilirken_kayit_adedini_ve_tarih_araligini_doldurur()
        {
            pencere.KayıtlarıYaz("2026-09-14", "2026-09-14", "2026-10-01", "2026-11-02");
            // The window is closed and opened again; the new one is filled, not the old one.
            pencere.Form.Close();
            pencere.Form = new VTKısalt();
            pencere.Form.Show();
            VTKısalt form = pencere.Form;
            // Four rows with one date repeated give 4, so the count is of rows, not of distinct
            // days.
            Assert.Equal("4", form.Controls["txtToplamKayıt"].Text);
            Assert.Equal("0", form.Controls["txtVeritabanıBoyu"].Text);
            // Start takes the earliest date and end the latest, and each picker's opposite limit
            // comes from the same two dates. As a result, start can't pass the last record and end
            // can't come before the first.
            Assert.Equal(new DateTime(2026, 9, 14), form.dateBaslangıc.Value);
            Assert.Equal(new DateTime(2026, 11, 2), form.dateBitis.Value);
            Assert.Equal(new DateTime(2026, 9, 14), form.dateBitis.MinDate);
            Assert.Equal(new DateTime(2026, 11, 2), form.dateBaslangıc.MaxDate);

            // Loading again after a record later than the pickers' limits was added.
            pencere.KayıtlarıYaz("2026-09-14", "2026-11-02", "2026-12-01");
            // Calling VTOku directly refills the open form: a row on 1 December moves both the end
            // value and start's MaxDate to that day.
            Assert.True(VTIslemleri.VTOku());
            Assert.Equal(new DateTime(2026, 12, 1), form.dateBitis.Value);
            Assert.Equal(new DateTime(2026, 12, 1), form.dateBaslangıc.MaxDate);
        }

        [Fact]
        public void Bitis_tarihine_kadar_olan_kayitlar_o_gun_dahil_silinir()
        {
            pencere.KayıtlarıYaz("2026-09-14", "2026-09-14", "2026-10-01", "2026-10-01", "2026-10-15", "2026-11-02");
            Assert.True(VTIslemleri.VTOku());
            // Only the end picker is set. Every row up to 1 October, that day included, is
            // removed, so of the six rows only 15 October and 2 November remain.
            pencere.Form.dateBitis.Value = new DateTime(2026, 10, 1);
            Assert.True(VTIslemleri.TarihOncesiVeriSil());
            Assert.Equal(new[] { "2026-10-15", "2026-11-02" }, pencere.KalanTarihler());
        }

        [Fact]
        public void Iki_tarih_arasindaki_kayitlar_iki_gun_dahil_silinir()
        {
            pencere.KayıtlarıYaz("2026-09-14", "2026-10-01", "2026-10-01", "2026-10-15", "2026-10-15", "2026-11-02");
            Assert.True(VTIslemleri.VTOku());
            pencere.Form.dateBaslangıc.Value = new DateTime(2026, 10, 1);
            pencere.Form.dateBitis.Value = new DateTime(2026, 10, 15);
            Assert.True(VTIslemleri.TarihArasıVeriSil());
            Assert.Equal(new[] { "2026-09-14", "2026-11-02" }, pencere.KalanTarihler());
        }

        [Fact]
        public void Secilen_gunde_kayit_yoksa_hicbir_sey_silinmez()
        {
            pencere.KayıtlarıYaz("2026-09-14", "2026-10-15", "2026-11-02");
            Assert.True(VTIslemleri.VTOku());
            // No record falls on 1 October, so neither delete removes anything, yet both still
            // return true. The 14 September row and the rows up to 2 November all stay.
            pencere.Form.dateBitis.Value = new DateTime(2026, 10, 1);
            Assert.True(VTIslemleri.TarihOncesiVeriSil());
            pencere.Form.dateBaslangıc.Value = new DateTime(2026, 10, 1);
            pencere.Form.dateBitis.Value = new DateTime(2026, 11, 2);
            Assert.True(VTIslemleri.TarihArasıVeriSil());
            Assert.Equal(3, pencere.KalanTarihler().Count);
        }

        [Fact]
        public void Bos_tabloda_kayit_adedi_sifir_ve_okuma_basarisiz()
        {
            pencere.KayıtlarıYaz();
            // An empty table gives a count of 0 and makes VTOku return false.
            Assert.Equal(0, VTIslemleri.VTKayıtAdedi());
            Assert.False(VTIslemleri.VTOku());
        }

        [Fact]
        public void Veritabani_yoksa_VTDurum_false()
        {
            Assert.True(VTIslemleri.VTDurum());
            // cString is static and shared by every helper, so it is swapped for a missing file
            // name here and restored in finally for the tests that follow.
            string cString = VTIslemleri.cString;
            VTIslemleri.cString = cString.Replace("8de8anons.mdb", "yok.mdb");
            try
            {
                Assert.False(VTIslemleri.VTDurum());
                // Checking the path also shows that VTDurum did not create the missing file while
                // testing it.
                Assert.False(File.Exists("d:\\anonsvt\\yok.mdb"));
            }
            finally
            {
                VTIslemleri.cString = cString;
            }
        }

        [Fact]
        public void Calisan_program_kapatilir_ve_kontrol_calisani_ayirir()
        {
            // Expects a process named AnonsTerminali to be running at the start. Once kapat ends
            // it, İşlemKontrol finds none, and a second kapat returns false.
            Assert.True(Kontrol.İşlemKontrol("AnonsTerminali"));
            Assert.True(ProgramKapat.kapat("AnonsTerminali"));
            Assert.False(Kontrol.İşlemKontrol("AnonsTerminali"));
            Assert.False(ProgramKapat.kapat("AnonsTerminali"));
        }

        [Fact]
        public void Paylasim_verilir_tekrari_ve_olmayan_klasor_reddedilir_kaldirilir()
        {
            // TamPaylasim returns codes as text: "0" for a new share, "22" when the same share
            // name is given again, and "24" for a folder that doesn't exist.
            Assert.Equal("0", Paylasim.TamPaylasim("d:\\AnonsVT", "Deneme", "Deneme paylaşımı"));
            Assert.Equal("22", Paylasim.TamPaylasim("d:\\AnonsVT", "Deneme", "Deneme paylaşımı"));
            Assert.Equal("24", Paylasim.TamPaylasim("d:\\Yok", "Deneme2", "Deneme paylaşımı"));
            // Kaldır removes the share only once; the second call finds nothing and returns false,
            // and no share is left behind.
            Assert.True(Paylasim.Kaldır("Deneme"));
            Assert.False(Paylasim.Kaldır("Deneme"));
        }
    }
}
