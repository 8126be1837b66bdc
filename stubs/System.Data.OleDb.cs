// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which Mono doesn't have: it hands
// the SQL to SQLite through Mono.Data.Sqlite, on the file that the connection string's Data Source
// names. Compiled in only when the build is not on Windows; there the real System.Data.OleDb serves.
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection sqlite;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        /// <summary>
        /// Opens the Data Source file. As Jet does, a missing file fails and is never created.
        /// </summary>
        public void Open()
        {
            string dosya = null;
            foreach (string parca in ConnectionString.Split(';'))
            {
                string[] anahtarDeger = parca.Split(new[] { '=' }, 2);
                if (anahtarDeger.Length == 2 && anahtarDeger[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    dosya = anahtarDeger[1].Trim();
            }
            if (dosya == null || !File.Exists(dosya))
                throw new InvalidOperationException("Veritabanı bulunamadı: " + dosya);
            sqlite = new SqliteConnection("Data Source=" + dosya);
            sqlite.Open();
        }

        public void Close()
        {
            if (sqlite != null)
                sqlite.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbParameterCollection
    {
        internal List<object> degerler = new List<object>();

        /// <summary>
        /// OLE DB binds "?" by position, so the name is not used. Text that reads as a date in the
        /// machine's culture is taken as a date, as Jet does when it compares text with a Date/Time
        /// column; the only text this program sends is a date for TARIH.
        /// </summary>
        public void AddWithValue(string ad, object deger)
        {
            DateTime tarih;
            if (deger is string && DateTime.TryParse((string)deger, out tarih))
                deger = tarih;
            degerler.Add(deger);
        }
    }

    public class OleDbCommand
    {
        public OleDbCommand() { }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        internal SqliteCommand SqliteKomutu()
        {
            SqliteCommand komut = new SqliteCommand(CommandText, Connection.sqlite);
            foreach (object deger in Parameters.degerler)
                komut.Parameters.Add(new SqliteParameter { Value = deger });
            return komut;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand komut = SqliteKomutu())
                return komut.ExecuteNonQuery();
        }

        /// <summary>
        /// Jet's whole numbers, COUNT(*) among them, are 32-bit; SQLite's are 64-bit.
        /// </summary>
        public object ExecuteScalar()
        {
            using (SqliteCommand komut = SqliteKomutu())
            {
                object sonuc = komut.ExecuteScalar();
                if (sonuc is long)
                    return Convert.ToInt32(sonuc);
                return sonuc;
            }
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            using (SqliteCommand komut = SelectCommand.SqliteKomutu())
            using (SqliteDataAdapter adaptor = new SqliteDataAdapter(komut))
                return adaptor.Fill(dataSet, srcTable);
        }
    }
}
