/*
 * Works on the TABLEGIRISCIKIS table of a password-protected Access database through Jet OLE DB.
 * It reports file size, reachability and row count, loads all rows into a shared DataSet and
 * deletes rows by ID range. Date bounds come from the two DateTimePickers of the open VTKısalt
 * form. VTOku fills those pickers from the loaded rows, and the ID lookups and deletes act on
 * whatever dates the pickers then hold. Most failures are caught and turned into 0, false or a
 * sentinel ID.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace Guncelleme
{
    class VTIslemleri
    {
        /// <summary>
        /// Holds the last count from VTKayıtAdedi; a failed count leaves it unchanged.
        /// </summary>
        public static int KayıtAdedi;
        /// <summary>
        /// Used by every database method; VeritabanıBoyu checks the file path directly instead.
        /// </summary>
        public static string cString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=d:\\anonsvt\\8de8anons.mdb; Jet OLEDB:Database Password=<DB_PASSWORD>";
        /// <summary>
        /// VTOku clears this at its start and refills it, so it holds the rows of the last load.
        /// </summary>
        public static DataSet ds = new DataSet();
        /// <summary>
        /// The open form named "VTKısalt", looked up on each use, so VTOku needs the form to be open.
        /// </summary>
        public static VTKısalt VTkısalt { get { return (VTKısalt)Application.OpenForms["VTKısalt"]; } }
        /// <summary>
        /// Only VTOku uses these two; the ID lookups and deletes declare local conn and da that
        /// hide them.
        /// </summary>
        public static OleDbConnection conn = null;
        public static OleDbDataAdapter da = null;

        /// <summary>
        /// Gives the size in whole millions of bytes, because the integer division happens before
        /// the conversion to double: 2,750,000 bytes gives 2, not 2.75. A missing file or an
        /// exception gives 0.
        /// </summary>
        public static double VeritabanıBoyu()
        {
            try
            {
                if (File.Exists("d:\\AnonsVT\\8DE8ANONS.mdb"))
                {
                    FileInfo fi = new FileInfo("d:\\AnonsVT\\8DE8ANONS.mdb");
                    int BoyuByte = (int)fi.Length;
                    int Boyu = BoyuByte / 1000000;
                    return Boyu;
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
        /// Only checks that a connection can be opened and closed; any failure, such as a missing
        /// file or a wrong password, gives false.
        /// </summary>
        public static bool VTDurum()
        {
            try
            {
                OleDbConnection con = new OleDbConnection();
                con.ConnectionString = cString;
                con.Open();
                con.Close();
                con.Dispose();
                return true;
            }
            catch
            {
                return false;
            }

        }

        public static int VTKayıtAdedi()
        {

            try
            {
                using (OleDbConnection con = new OleDbConnection())
                {
                    con.ConnectionString = cString;
                    OleDbCommand com = new OleDbCommand();
                    con.Open();
                    com.Connection = con;
                    com.CommandText = "Select COUNT(*) From TABLEGIRISCIKIS";
                    com.ExecuteNonQuery();
                    // The direct cast needs the provider to return COUNT(*) as an Int32; any
                    // exception returns 0 and leaves KayıtAdedi as it was.
                    KayıtAdedi = (int)com.ExecuteScalar();

                    con.Close();
                    return KayıtAdedi;
                }
            }
            catch
            {
                return 0;
            }
        }

        public static bool VTOku()
        {
            // These lines run before the try, so if the VTKısalt form is not open, VTOku throws
            // instead of returning false.
            ds.Clear();
            VTkısalt.dateBaslangıc.ResetText();
            VTkısalt.dateBitis.ResetText();
            try
            {
                conn = new OleDbConnection(cString);
                conn.Open();
                da = new OleDbDataAdapter("select * from TABLEGIRISCIKIS ORDER BY TABLEGIRISCIKIS.ID ASC", conn);
                da.Fill(ds, "TABLEGIRISCIKIS");
                // The limits of the previous load are widened first, so that a value outside them,
                // such as a record added later, can be set.
                VTkısalt.dateBaslangıc.MinDate = DateTimePicker.MinimumDateTime;
                VTkısalt.dateBaslangıc.MaxDate = DateTimePicker.MaximumDateTime;
                VTkısalt.dateBitis.MinDate = DateTimePicker.MinimumDateTime;
                VTkısalt.dateBitis.MaxDate = DateTimePicker.MaximumDateTime;
                // Values are set before the ranges are narrowed. The lowest-ID and highest-ID rows
                // supply the bounds. If the lowest-ID row has a later TARIH than the highest-ID
                // row, MaxDate falls below MinDate, which throws, and the method returns false. An
                // empty table makes Rows[0] throw, with the same result.
                VTkısalt.dateBaslangıc.Value = Convert.ToDateTime(ds.Tables[0].Rows[0]["TARIH"]);
                VTkısalt.dateBitis.Value = Convert.ToDateTime(ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["TARIH"]);
                VTkısalt.dateBaslangıc.MinDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["TARIH"]);
                VTkısalt.dateBaslangıc.MaxDate = Convert.ToDateTime(ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["TARIH"]);
                VTkısalt.dateBitis.MinDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["TARIH"]);
                VTkısalt.dateBitis.MaxDate = Convert.ToDateTime(ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["TARIH"]);


                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // The finally closes the shared conn after both success and failure.
                conn.Close();
                conn.Dispose();
                System.GC.Collect();
            }
            
           
        }

        /// <summary>
        /// Finds the highest ID among rows whose TARIH equals the end picker's date: DESC ordering
        /// puts that ID in Rows[0]. When no row matches, Rows[0] throws and 0 is returned.
        /// </summary>
        public static int BitisTarihliIdBul()
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(cString))
                {
                    conn.Open();

                    OleDbDataAdapter da = new OleDbDataAdapter("select * from TABLEGIRISCIKIS WHERE TABLEGIRISCIKIS.TARIH=? ORDER BY TABLEGIRISCIKIS.ID DESC ", conn);
                    // OleDb binds ? marks by position, so @TARIH is only a label; the date goes in
                    // as ToShortDateString text in the current culture.
                    da.SelectCommand.Parameters.AddWithValue("@TARIH", VTkısalt.dateBitis.Value.ToShortDateString());
                    DataSet ds1 = new DataSet();
                    da.Fill(ds1, "TABLEGIRISCIKIS");
                    return Convert.ToInt32(ds1.Tables[0].Rows[0]["ID"]);

                }
            }
            catch 
            {

                return 0;
            }
        }
        /// <summary>
        /// Mirrors BitisTarihliIdBul for the start picker: ASC ordering gives the lowest ID on that
        /// date, and no match returns 999999999 instead of 0.
        /// </summary>
        public static int BaslangıcTarihliIdBul()
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(cString))
                {
                    conn.Open();
                    OleDbDataAdapter da = new OleDbDataAdapter("select * from TABLEGIRISCIKIS WHERE TABLEGIRISCIKIS.TARIH=? ORDER BY TABLEGIRISCIKIS.ID ASC ", conn);
                    da.SelectCommand.Parameters.AddWithValue("@TARIH", VTkısalt.dateBaslangıc.Value.ToShortDateString());
                    
                    DataSet ds1 = new DataSet();
                    da.Fill(ds1, "TABLEGIRISCIKIS");
                    return Convert.ToInt32(ds1.Tables[0].Rows[0]["ID"]);

                }
            }
            catch 
            {

                return 999999999;
            }
        }
        /// <summary>
        /// Deletes IDs from the lowest ID on the start date through the highest ID on the end date,
        /// both included. For example, with start-date IDs 120 to 130 and end-date IDs 400 to 410,
        /// rows 120 to 410 are deleted. Each lookup opens its own connection while this one is
        /// open.
        /// </summary>
        public static bool TarihArasıVeriSil()
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(cString))
                {
                    conn.Open();
                    string sqlstring = "delete from TABLEGIRISCIKIS where (TABLEGIRISCIKIS.ID <= ? AND TABLEGIRISCIKIS.ID >= ?)";
                    OleDbCommand cmd = new OleDbCommand(sqlstring, conn);
                    // Parameters follow the order of the ? marks: upper bound first, then lower.
                    // An end date with no rows makes the upper bound 0, and a start date with no
                    // rows makes the lower bound 999999999.
                    cmd.Parameters.AddWithValue("@BitisId", BitisTarihliIdBul());
                    cmd.Parameters.AddWithValue("@BaslangicId", BaslangıcTarihliIdBul());

                    // The count of deleted rows is not checked, so true is also returned when no
                    // row matched.
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Deletes every row with an ID up to the highest ID on the end date, whatever the start
        /// picker holds. An end date with no rows gives ID &lt;= 0.
        /// </summary>
        public static bool TarihOncesiVeriSil()
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(cString))
                {
                    conn.Open();
                    string sqlstring = "delete from TABLEGIRISCIKIS where TABLEGIRISCIKIS.ID <= ?";
                    OleDbCommand cmd = new OleDbCommand(sqlstring, conn);
                    cmd.Parameters.AddWithValue("@BitisId", BitisTarihliIdBul());

                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }



    }
}
