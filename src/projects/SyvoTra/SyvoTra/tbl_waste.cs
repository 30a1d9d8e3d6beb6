/*
 * Keeps tbl_waste rows of rec_time, item_no and qty, with rec_id as the key that delete uses. add,
 * delete and update each open the shared connection, run one parameterised command, show success
 * or failure in a message box and close the connection in finally. Nothing is returned to the
 * caller. Datagrid lists every row, and find fills the instance properties from a matching row.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SyvoTra
{
    class tbl_waste
    {
        /// <summary>
        /// find assigns these from columns 0 to 3 in this order.
        /// </summary>
        public string rec_id { get; set; }
        public string rec_time { get; set; }
        public string item_no { get; set; }
        public string qty { get; set; }

        /// <summary>
        /// Inserts one row. rec_id is not supplied, so its value comes from the table. All three
        /// values are passed as strings, so their text must be something the columns accept;
        /// otherwise the server error is shown.
        /// </summary>
        public static void add(string rec_time, string item_no, string qty)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand($"INSERT INTO tbl_waste(rec_time,item_no,qty) values (@rec_time,@item_no,@qty)", db_lorrotec_stock_connection.con))
                {
                    cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@rec_time", rec_time);
                        cmd.Parameters.AddWithValue("@item_no", item_no);
                        cmd.Parameters.AddWithValue("@qty", qty);
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        MessageBox.Show($" tbl_waste Record added successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($" tbl_waste Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show($" tbl_waste" + er.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Deletes by rec_id. An id with no row yields 0 affected rows and the error box rather
        /// than the success box.
        /// </summary>
        public static void delete(string rec_id)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand($"delete from tbl_waste where rec_id= @rec_id", db_lorrotec_stock_connection.con))
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@rec_id", rec_id);
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        MessageBox.Show($" tbl_waste Record deleted successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($" tbl_waste Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show($" tbl_waste " + er.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Rewrites rec_time, item_no and qty on every row where keyColumn equals keyValue. With
        /// keyColumn item_no, all waste rows for that item get the same three values. keyColumn
        /// becomes part of the SQL text, so it must be an exact tbl_waste column name.
        /// </summary>
        public static void update(string rec_time, string item_no, string qty, string keyColumn, string keyValue)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand($"update tbl_waste set rec_time= @rec_time,item_no= @item_no,qty= @qty where {keyColumn} =  @keyValue;", db_lorrotec_stock_connection.con))
                {
                    cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@rec_time", rec_time);
                        cmd.Parameters.AddWithValue("@item_no", item_no);
                        cmd.Parameters.AddWithValue("@qty", qty);
                    // Null becomes an empty string, so only rows whose key is '' can match.
                    cmd.Parameters.AddWithValue("@keyValue", keyValue ?? "");
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        MessageBox.Show($" tbl_waste Record updated successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($" tbl_waste Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show($" tbl_waste" + er.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Returns every waste row with all columns. Fill opens the shared connection for the read
        /// and closes it when it finishes.
        /// </summary>
        public static DataTable Datagrid()
        {
            MySqlCommand data = null;
            MySqlDataAdapter sda = new MySqlDataAdapter();
            DataTable dt = new DataTable();

            data = new MySqlCommand("select*from tbl_waste", db_lorrotec_stock_connection.con);
            sda.SelectCommand = data;
            sda.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Loads a matching row by position: rec_id, rec_time, item_no and qty. If several rows
        /// match, the last one read remains in the properties. The counter only decides whether the
        /// not-found box appears.
        /// </summary>
        public void find(string columnName, string columnValue)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                string query = $"select * from tbl_waste where {columnName}= @columnValue;";
                MySqlCommand cmd = new MySqlCommand(query, db_lorrotec_stock_connection.con);
                cmd.Parameters.AddWithValue("@columnValue", columnValue + " ");
                MySqlDataReader reader = cmd.ExecuteReader();
                int i = 0;

                while (reader.Read())
                {
                    // A NULL in any of these columns makes GetString throw, which sends control to
                    // the catch with the properties only partly set.
                    this.rec_id = reader.GetString(0);
                    this.rec_time = reader.GetString(1);
                    this.item_no = reader.GetString(2);
                    this.qty = reader.GetString(3);
                    i = i + 1;
                }
                if (i == 0)
                {
                    MessageBox.Show($" tbl_waste record Not Found", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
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

    }
}
