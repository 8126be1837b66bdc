using System.Configuration;
using MySqlConnector;

namespace Guncelleme
{
    class Sifre
    {
        /// <summary>
        /// Runs the query on the support database Destek88, whose connection string is the setting
        /// Destek88 in App.config. Returns the first column of the first row as text; null when
        /// there is no row or the query fails.
        /// </summary>
        public static string SorguGonderDestek88(string sorgu)
        {
            try
            {
                using (MySqlConnection baglanti = new MySqlConnection(ConfigurationManager.ConnectionStrings["Destek88"].ConnectionString))
                {
                    baglanti.Open();
                    MySqlCommand komut = new MySqlCommand(sorgu, baglanti);
                    object sonuc = komut.ExecuteScalar();
                    if (sonuc == null)
                        return null;
                    return sonuc.ToString();
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
