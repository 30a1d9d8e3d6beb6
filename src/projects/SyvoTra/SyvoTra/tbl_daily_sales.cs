/*
 * Reads and writes rows of the daily sales table through the one shared static connection, and
 * reports each outcome in a message box instead of returning it to the caller. Each write method
 * opens the connection, runs a parameterized command, and picks a success or error box from the
 * affected row count. It then closes the connection in finally, so every call leaves the
 * connection closed. Datagrid returns the whole table for display, and find loads a matching row
 * into the instance's properties.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;

namespace SyvoTra
    {
    /// <summary>
    /// Instances only carry the row that find loads; add, delete, update and Datagrid are static
    /// and work straight on the table.
    /// </summary>
    class tbl_daily_sales
        {
        /// <summary>
        /// Every column is held as a string; find fills these by column position 0 to 3, so the
        /// table's column order must be rec_no, rec_date, item_no, quantity.
        /// </summary>
        public string rec_no { get; set; }
        public string rec_date { get; set; }
        public string item_no { get; set; }
        public string quantity { get; set; }

        /// <summary>
        /// Inserts one row; rec_no is not in the column list, so this method never sets it. Any
        /// exception, including a failed open, is caught and shown in a box, never thrown to the
        /// caller.
        /// </summary>
        public static void add(string rec_date, string item_no, string quantity)
            {

            try
                {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand("INSERT INTO tbl_daily_sales(rec_date,item_no,quantity) values (@rec_date,@item_no,@quantity)", db_lorrotec_stock_connection.con))
                    {
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddWithValue("@rec_date", rec_date);
                    cmd.Parameters.AddWithValue("@item_no", item_no);
                    cmd.Parameters.AddWithValue("@quantity", quantity);

                    // ExecuteNonQuery returns the number of affected rows; a one-row insert gives
                    // 1, and any count not above 0 is reported as an error.
                    int res = cmd.ExecuteNonQuery();
                    if (res > 0)
                        {
                        MessageBox.Show(" tbl_daily_sales Record added successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                        }
                    else
                        {
                        MessageBox.Show(" tbl_daily_sales Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        }
                    }


                }
            catch (Exception exp)
                {
                MessageBox.Show(" tbl_daily_sales" + exp.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                // Runs after success, after the error box and after an exception alike, once using
                // has disposed the command, so the shared connection is closed whichever way the
                // method ends.
                db_lorrotec_stock_connection.close_connection();
                }

            }

        /// <summary>
        /// Removes the rows whose rec_no equals the argument. A rec_no that matches nothing, say
        /// "999" when no such row exists, makes res 0 and shows the error box rather than the
        /// success box.
        /// </summary>
        public static void delete(string rec_no)
            {

            try
                {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand("delete from tbl_daily_sales where rec_no= @rec_no", db_lorrotec_stock_connection.con))
                    {
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddWithValue("@rec_no", rec_no);

                    int res = cmd.ExecuteNonQuery();
                    if (res > 0)
                        {
                        MessageBox.Show(" tbl_daily_sales Record deleted successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                        }
                    else
                        {
                        MessageBox.Show(" tbl_daily_sales Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        }
                    }




                }
            catch (Exception exp)
                {
                MessageBox.Show(" tbl_daily_sales " + exp.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                db_lorrotec_stock_connection.close_connection();
                }

            }

        /// <summary>
        /// Overwrites all three data columns in every row where keyColumn equals keyValue.
        /// keyColumn is joined into the SQL text as a column name and only keyValue is bound, so
        /// keyColumn must be an exact column of tbl_daily_sales, such as rec_no; with a non-unique
        /// column, every matching row gets the same values.
        /// </summary>
        public static void update(string rec_date, string item_no, string quantity, string keyColumn, string keyValue)
            {

            try
                {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand("update tbl_daily_sales set rec_date= @rec_date,item_no= @item_no,quantity= @quantity where " + keyColumn + " = @keyValue;", db_lorrotec_stock_connection.con))
                    {
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddWithValue("@rec_date", rec_date);
                    cmd.Parameters.AddWithValue("@item_no", item_no);
                    cmd.Parameters.AddWithValue("@quantity", quantity);
                    cmd.Parameters.AddWithValue("@keyValue", keyValue);

                    int res = cmd.ExecuteNonQuery();
                    if (res > 0)
                        {
                        MessageBox.Show(" tbl_daily_sales Record updated successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                        }
                    else
                        {
                        MessageBox.Show(" tbl_daily_sales Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        }
                    }



                }
            catch (Exception exp)
                {
                MessageBox.Show(" tbl_daily_sales" + exp.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                db_lorrotec_stock_connection.close_connection();
                }

            }

        /// <summary>
        /// Returns every row and column of the table. It never calls open_connection, because Fill
        /// opens the closed connection itself and closes it again afterwards. Exceptions are not
        /// caught here, so they reach the caller.
        /// </summary>
        public static DataTable Datagrid()
            {
            MySqlCommand cmd = null;

            MySqlDataAdapter da = new MySqlDataAdapter();

            DataTable dt = new DataTable();

            cmd = new MySqlCommand("select*from tbl_daily_sales", db_lorrotec_stock_connection.con);
            da.SelectCommand = cmd;
            da.Fill(dt);

            return dt;
            }

        /// <summary>
        /// Loads this instance from the rows where columnName equals columnValue, where columnName
        /// is joined into the SQL and must be a real column name. With several matches the loop
        /// overwrites the properties each time and the last row read wins; with none, the
        /// properties keep their earlier values and a Not Found box appears.
        /// </summary>
        public void find(string columnName, string columnValue)
            {
            try
                {
                db_lorrotec_stock_connection.open_connection();

                string cmdText = "select * from tbl_daily_sales where " + columnName + "= @columnValue;";

                MySqlCommand cmd = new MySqlCommand(cmdText, db_lorrotec_stock_connection.con);
                cmd.Parameters.AddWithValue("@columnValue", columnValue);
                MySqlDataReader row = cmd.ExecuteReader();
                int count = 0;

                while (row.Read())
                    {
                    rec_no = row.GetString(0);
                    rec_date = row.GetString(1);
                    item_no = row.GetString(2);
                    quantity = row.GetString(3);
                    count++;

                    }

                if (count == 0)
                    {
                    MessageBox.Show(" tbl_daily_sales record Not Found", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            catch (Exception exp)
                {
                // Unlike the write methods, this shows the exception's full text, stack trace
                // included, with no table prefix or title.
                MessageBox.Show(exp.ToString());
                }
            finally
                {
                db_lorrotec_stock_connection.close_connection();
                }

            }
        }
    }
