/*
 * Keeps one static MySQL connection to a database on localhost. It is built once from the stored
 * user name setting and the stored password setting passed through FrmDb.Unprotect. Callers open
 * it only when it is closed and close it only when it is open.
 */
using MySql.Data.MySqlClient;

namespace SyvoTra
    {
    class db_lorrotec_stock_connection
        {
        static string uName = SyvoTra.Properties.Settings.Default.uname;
        static string pWord = FrmDb.Unprotect(SyvoTra.Properties.Settings.Default.pword);
        public static MySqlConnection con = new MySqlConnection("Server=localhost;userid=" + uName + ";password=" + pWord + ";database=db_lorrotec_stock;charSet=utf8;");

        public static void open_connection()
            {
            if (con.State == System.Data.ConnectionState.Closed)
                {
                con.Open();
                }
            }

        public static void close_connection()
            {
            if (con.State == System.Data.ConnectionState.Open)
                {
                con.Close();
                }
            }


        }
    }
