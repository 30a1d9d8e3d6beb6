/*
 * Keeps the daily stock table in step with user actions through the shared static connection, and
 * shows every result in a message box instead of returning it. Each write opens the connection,
 * binds its values as parameters, and chooses a success or error box by how many rows changed. The
 * finally block then closes the connection again. Datagrid hands back the full table for a grid,
 * and find copies a matching row into the properties of the instance it is called on.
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
    /// The four properties describe one stock record and are only filled by find; the other methods
    /// are static and take their values as arguments.
    /// </summary>
    class tbl_daily_stock
        {
        /// <summary>
        /// Stored as strings; find assigns them from columns 0 to 3 in this order, so the table's
        /// column layout must match rec_id, rec_time, item_no, qty.
        /// </summary>
        public string rec_id { get; set; }
        public string rec_time { get; set; }
        public string item_no { get; set; }
        public string qty { get; set; }

        /// <summary>
        /// Adds one stock record from rec_time, item_no and qty; rec_id is left out of the insert.
        /// Quotes or other characters in the values need no escaping because they travel as
        /// parameters.
        /// </summary>
        public static void add(string rec_time, string item_no, string qty)
            {

            try
                {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand("INSERT INTO tbl_daily_stock(rec_time,item_no,qty) values (@rec_time,@item_no,@qty)", db_lorrotec_stock_connection.con))
                    {
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddWithValue("@rec_time", rec_time);
                    cmd.Parameters.AddWithValue("@item_no", item_no);
                    cmd.Parameters.AddWithValue("@qty", qty);

                    // A count of 1 means the row went in; a count of 0 falls to the error box, and
                    // an exception skips both boxes and goes to catch.
                    int res = cmd.ExecuteNonQuery();
                    if (res > 0)
                        {
                        MessageBox.Show(" tbl_daily_stock Record added successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The return leaves through using and then finally, so the command is
                        // disposed before the connection is closed.
                        return;
                        }
                    else
                        {
                        MessageBox.Show(" tbl_daily_stock Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        }
                    }


                }
            catch (Exception exp)
                {
                MessageBox.Show(" tbl_daily_stock" + exp.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                db_lorrotec_stock_connection.close_connection();
                }

            }

        /// <summary>
        /// Deletes every row whose rec_id equals the argument. If none matches, res is 0 and the
        /// user sees the generic error box, not a not-found message.
        /// </summary>
        public static void delete(string rec_id)
            {

            try
                {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand("delete from tbl_daily_stock where rec_id= @rec_id", db_lorrotec_stock_connection.con))
                    {
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddWithValue("@rec_id", rec_id);

                    int res = cmd.ExecuteNonQuery();
                    if (res > 0)
                        {
                        MessageBox.Show(" tbl_daily_stock Record deleted successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                        }
                    else
                        {
                        MessageBox.Show(" tbl_daily_stock Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        }
                    }




                }
            catch (Exception exp)
                {
                MessageBox.Show(" tbl_daily_stock " + exp.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                db_lorrotec_stock_connection.close_connection();
                }

            }

        /// <summary>
        /// Sets rec_time, item_no and qty on all rows matching keyColumn = keyValue. keyColumn
        /// becomes part of the SQL text while keyValue is bound as a parameter, so keyColumn must
        /// name a column of tbl_daily_stock; for example, "rec_id" with "7" changes just that
        /// record.
        /// </summary>
        public static void update(string rec_time, string item_no, string qty, string keyColumn, string keyValue)
            {

            try
                {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand("update tbl_daily_stock set rec_time= @rec_time,item_no= @item_no,qty= @qty where " + keyColumn + " = @keyValue;", db_lorrotec_stock_connection.con))
                    {
                    cmd.Parameters.Clear();

                    cmd.Parameters.AddWithValue("@rec_time", rec_time);
                    cmd.Parameters.AddWithValue("@item_no", item_no);
                    cmd.Parameters.AddWithValue("@qty", qty);
                    cmd.Parameters.AddWithValue("@keyValue", keyValue);

                    int res = cmd.ExecuteNonQuery();
                    if (res > 0)
                        {
                        MessageBox.Show(" tbl_daily_stock Record updated successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                        }
                    else
                        {
                        MessageBox.Show(" tbl_daily_stock Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                        }
                    }



                }
            catch (Exception exp)
                {
                MessageBox.Show(" tbl_daily_stock" + exp.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            finally
                {
                // Runs even when catch has shown an error, so no call returns with the connection
                // left open by this method.
                db_lorrotec_stock_connection.close_connection();
                }

            }

        /// <summary>
        /// Fetches the whole table into a new DataTable. Fill opens the shared connection when it
        /// finds it closed and restores it to closed afterwards, which is why no open or close call
        /// appears here. Errors propagate to the caller.
        /// </summary>
        public static DataTable Datagrid()
            {
            MySqlCommand cmd = null;

            MySqlDataAdapter da = new MySqlDataAdapter();

            DataTable dt = new DataTable();

            cmd = new MySqlCommand("select*from tbl_daily_stock", db_lorrotec_stock_connection.con);
            da.SelectCommand = cmd;
            da.Fill(dt);

            return dt;
            }

        /// <summary>
        /// Searches by any column name passed in, which is concatenated into the query, with the
        /// value bound as a parameter. The last matching row read ends up in the properties. Zero
        /// matches leave the properties unchanged and show the Not Found box, so callers must not
        /// trust the properties after a miss.
        /// </summary>
        public void find(string columnName, string columnValue)
            {
            try
                {
                db_lorrotec_stock_connection.open_connection();

                string cmdText = "select * from tbl_daily_stock where " + columnName + "= @columnValue;";

                MySqlCommand cmd = new MySqlCommand(cmdText, db_lorrotec_stock_connection.con);
                cmd.Parameters.AddWithValue("@columnValue", columnValue);
                MySqlDataReader row = cmd.ExecuteReader();
                int count = 0;

                while (row.Read())
                    {
                    rec_id = row.GetString(0);
                    rec_time = row.GetString(1);
                    item_no = row.GetString(2);
                    qty = row.GetString(3);
                    count++;

                    }

                if (count == 0)
                    {
                    MessageBox.Show(" tbl_daily_stock record Not Found", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            catch (Exception exp)
                {
                // Shows the complete exception string, stack trace included, in a plain box.
                MessageBox.Show(exp.ToString());
                }
            finally
                {
                db_lorrotec_stock_connection.close_connection();
                }

            }
        }
    }
