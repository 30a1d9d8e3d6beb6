/*
 * Manages the items table, where each row holds an item number, a description and a unit price. It
 * uses the shared static connection in the same open, run, report, close pattern as the other
 * table classes. add is silent on success, and update changes only the description and price of
 * rows picked by a key column. Datagrid lists the three columns and opens the FrmDb dialog when
 * the query fails. find loads an item into the instance, and isPrintItem checks the need_print
 * flag of one item number.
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
    /// Instance properties hold an item loaded by find; every other method is static.
    /// </summary>
    class tbl_items
        {
        public string item_no { get; set; }
        public string description { get; set; }
        public string unit_price { get; set; }

        /// <summary>
        /// itemCode is written to the item_no column. A successful insert returns with no message,
        /// so the user sees a box only for a zero count or an exception; if the table refuses a
        /// repeated item_no, that arrives as an exception and its message is shown.
        /// </summary>
        public static void add(string itemCode, string description, string unit_price)
            {

            try
                {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand("INSERT INTO tbl_items(item_no,description,unit_price) values (@itemCode,@description,@unit_price)", db_lorrotec_stock_connection.con))
                    {
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddWithValue("@itemCode", itemCode);
                    cmd.Parameters.AddWithValue("@description", description);
                    cmd.Parameters.AddWithValue("@unit_price", unit_price);

                    int res = cmd.ExecuteNonQuery();
                    if (res > 0)
                        {
                        return;
                        }
                    else
                        {
                        MessageBox.Show(" tbl_items Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        }
                    }


                }
            catch (Exception exp)
                {
                MessageBox.Show(" tbl_items" + exp.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                db_lorrotec_stock_connection.close_connection();
                }

            }

        /// <summary>
        /// Deletes by item_no; an item number that is not in the table gives 0 rows and the error
        /// box.
        /// </summary>
        public static void delete(string item_no)
            {

            try
                {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand("delete from tbl_items where item_no= @item_no", db_lorrotec_stock_connection.con))
                    {
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddWithValue("@item_no", item_no);

                    int res = cmd.ExecuteNonQuery();
                    if (res > 0)
                        {
                        MessageBox.Show(" tbl_items Record deleted successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                        }
                    else
                        {
                        MessageBox.Show(" tbl_items Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        }
                    }




                }
            catch (Exception exp)
                {
                MessageBox.Show(" tbl_items " + exp.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                db_lorrotec_stock_connection.close_connection();
                }

            }

        /// <summary>
        /// item_no is not among the columns set, so this method cannot renumber an item. Rows are
        /// chosen by keyColumn, which is placed in the SQL as raw text and must name a column of
        /// tbl_items; for example, keyColumn "item_no" with keyValue "A12" changes the description
        /// and price of that item only.
        /// </summary>
        public static void update(string description, string unit_price, string keyColumn, string keyValue)
            {

            try
                {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand("update tbl_items set description= @description,unit_price= @unit_price where " + keyColumn + " = @keyValue;", db_lorrotec_stock_connection.con))
                    {
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddWithValue("@description", description);
                    cmd.Parameters.AddWithValue("@unit_price", unit_price);
                    cmd.Parameters.AddWithValue("@keyValue", keyValue);

                    // A key that matches no row gives 0 and the error box instead of the success
                    // box.
                    int res = cmd.ExecuteNonQuery();
                    if (res > 0)
                        {
                        MessageBox.Show(" tbl_items Record updated successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                        }
                    else
                        {
                        MessageBox.Show(" tbl_items Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        }
                    }




                }
            catch (Exception exp)
                {
                MessageBox.Show(" tbl_items" + exp.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                db_lorrotec_stock_connection.close_connection();
                }

            }

        /// <summary>
        /// Selects only item_no, description and unit_price, so other columns such as need_print
        /// stay out of the result. Fill opens and closes the shared connection by itself. The table
        /// is created before try so the catch path can still return it.
        /// </summary>
        public static DataTable Datagrid()
            {
            DataTable dt = new DataTable();
            try
                {

                MySqlCommand cmd = null;

                MySqlDataAdapter da = new MySqlDataAdapter();

                cmd = new MySqlCommand("SELECT `item_no`, `description`, `unit_price` FROM `tbl_items`", db_lorrotec_stock_connection.con);
                da.SelectCommand = cmd;
                da.Fill(dt);

                return dt;
                }
            catch (Exception ex)
                {

                // On failure the message is shown and FrmDb is opened as a modal dialog;
                // ShowDialog blocks until that window closes, and the table returned afterwards is
                // empty or holds whatever Fill loaded before the error, never re-queried.
                MessageBox.Show(ex.Message, "LORROTEC POS");
                new FrmDb().ShowDialog();

                return dt;
                }
            }

        /// <summary>
        /// Copies columns 0 to 2 into item_no, description and unit_price from rows where
        /// columnName equals columnValue; columnName is joined into the SQL and must be a column of
        /// tbl_items. With several matches the last row wins; with none, the old values stay and a
        /// Not Found box appears.
        /// </summary>
        public void find(string columnName, string columnValue)
            {
            try
                {
                db_lorrotec_stock_connection.open_connection();

                string cmdText = "select * from tbl_items where " + columnName + "= @columnValue;";

                MySqlCommand cmd = new MySqlCommand(cmdText, db_lorrotec_stock_connection.con);
                cmd.Parameters.AddWithValue("@columnValue", columnValue);
                MySqlDataReader row = cmd.ExecuteReader();
                int count = 0;

                while (row.Read())
                    {
                    item_no = row.GetString(0);
                    description = row.GetString(1);
                    unit_price = row.GetString(2);
                    count++;

                    }

                if (count == 0)
                    {
                    MessageBox.Show(" tbl_items record Not Found", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            catch (Exception exp)
                {
                MessageBox.Show(exp.ToString());
                }
            finally
                {
                db_lorrotec_stock_connection.close_connection();
                }

            }

        /// <summary>
        /// Returns true when a row exists with this item_no and need_print equal to 1. For example,
        /// item "A12" with need_print 0 yields no row, so result stays false. Any exception also
        /// sets result to true and shows the exception text, so a failed lookup is treated as an
        /// item to print.
        /// </summary>
        public static bool isPrintItem(string itm)
            {
            bool result = false;
            try
                {
                db_lorrotec_stock_connection.open_connection();

                string cmdText = "SELECT `item_no` FROM `tbl_items` WHERE `need_print` =1 and `item_no` = @itm;";

                MySqlCommand cmd = new MySqlCommand(cmdText, db_lorrotec_stock_connection.con);
                cmd.Parameters.AddWithValue("@itm", itm);
                MySqlDataReader row = cmd.ExecuteReader();

                // Any row read is enough to set the flag; result is returned only after finally
                // has closed the connection.
                while (row.Read())
                    {
                    result = true;

                    }
                }
            catch (Exception exp)
                {
                result = true;
                MessageBox.Show(exp.ToString());
                }
            finally
                {
                db_lorrotec_stock_connection.close_connection();
                }
            return result;
            }

        }
    }
