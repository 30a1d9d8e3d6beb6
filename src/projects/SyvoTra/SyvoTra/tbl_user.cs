/*
 * Stores login accounts as user_name and password pairs in tbl_user and checks them. add, delete
 * and update each change accounts through one parameterised command on the shared connection. Each
 * opens that connection first, closes it in finally and reports the outcome in a message box.
 * Datagrid returns every account for display, find copies a matching row into the instance
 * properties, and login returns whether a given name and password pair exists.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SyvoTra
{
    class tbl_user
    {
        /// <summary>
        /// find sets these from the first two columns of the matched row.
        /// </summary>
        public string user_name { get; set; }
        public string password { get; set; }

        /// <summary>
        /// Inserts one account with the name and password exactly as given. Any server error, such
        /// as a duplicate on a unique key if the table defines one, reaches the catch and is shown
        /// after the table name.
        /// </summary>
        public static void add(string user_name, string password)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand($"INSERT INTO tbl_user(user_name,password) values (@user_name,@password)", db_lorrotec_stock_connection.con))
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@user_name", user_name);
                    cmd.Parameters.AddWithValue("@password", password);
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        MessageBox.Show($" tbl_user Record added successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($" tbl_user Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show($" tbl_user" + er.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Deletes by user_name, so every row with that name is removed. A name with no row gives 0
        /// affected rows and the error box.
        /// </summary>
        public static void delete(string user_name)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand($"delete from tbl_user where user_name= @user_name", db_lorrotec_stock_connection.con))
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@user_name", user_name);
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        MessageBox.Show($" tbl_user Record deleted successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($" tbl_user Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show($" tbl_user " + er.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Sets both name and password on each row where keyColumn equals keyValue. For example,
        /// keyColumn user_name with the old name as keyValue renames that account and replaces its
        /// password. keyColumn is inserted into the SQL text as a column name, so it must be a
        /// tbl_user column.
        /// </summary>
        public static void update(string user_name, string password, string keyColumn, string keyValue)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand($"update tbl_user set user_name= @user_name,password= @password where {keyColumn} =  @keyValue;", db_lorrotec_stock_connection.con))
                {
                    cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@user_name", user_name);
                        cmd.Parameters.AddWithValue("@password", password);
                    // A null keyValue becomes an empty string, which matches only rows whose key
                    // is ''.
                    cmd.Parameters.AddWithValue("@keyValue", keyValue ?? "");
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        MessageBox.Show($" tbl_user Record updated successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($" tbl_user Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show($" tbl_user" + er.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Returns all columns of all accounts. Fill opens the closed shared connection for the
        /// read and closes it afterwards.
        /// </summary>
        public static DataTable Datagrid()
        {
            MySqlCommand data = null;
            MySqlDataAdapter sda = new MySqlDataAdapter();
            DataTable dt = new DataTable();

            data = new MySqlCommand("select*from tbl_user", db_lorrotec_stock_connection.con);
            sda.SelectCommand = data;
            sda.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Copies columns 0 and 1 of the matching row into user_name and password, relying on that
        /// column order. With several matches, the last row read stays. A bad column name or any
        /// other error is shown as the full exception text.
        /// </summary>
        public void find(string columnName, string columnValue)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                string query = $"select * from tbl_user where {columnName}= @columnValue;";
                MySqlCommand cmd = new MySqlCommand(query, db_lorrotec_stock_connection.con);
                cmd.Parameters.AddWithValue("@columnValue", columnValue + " ");
                MySqlDataReader reader = cmd.ExecuteReader();
                int i = 0;

                while (reader.Read())
                {
                    this.user_name = reader.GetString(0);
                    this.password = reader.GetString(1);
                    i = i + 1;
                }
                if (i == 0)
                {
                    MessageBox.Show($" tbl_user record Not Found", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.ToString());
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Returns true when at least one row has this user_name and this password. Returns false
        /// when no row matches or when the query throws; in the second case the exception is also
        /// shown. Null arguments are sent as empty strings. Example: login("u1","p1") against a
        /// table holding u1/p1 reads one row, so i becomes 1 and goIn becomes true.
        /// </summary>
        public static bool login(string uName ,string pWord)
        {
            bool goIn = false;
            try
            {
                db_lorrotec_stock_connection.open_connection();

                string query = " SELECT * FROM  tbl_user  where user_name = @uName and password =@pWord;";
                MySqlCommand cmd = new MySqlCommand(query, db_lorrotec_stock_connection.con);
                cmd.Parameters.AddWithValue("@uName", uName ?? "");
                cmd.Parameters.AddWithValue("@pWord", pWord ?? "");
                MySqlDataReader reader = cmd.ExecuteReader();
                int i = 0;

                while (reader.Read())
                { 
                    i = i + 1;
                    goIn = true;
                }
                if (i == 0)
                {
                    goIn = false;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.ToString());
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
            return goIn;
        }

    }
}
