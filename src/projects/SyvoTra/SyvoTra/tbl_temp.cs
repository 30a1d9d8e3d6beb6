/*
 * Keeps a working list of item lines in tbl_temp, each tied to a tbl_name group, and shows that
 * list in a grid with a running subtotal. The methods other than Datagrid open the shared
 * db_lorrotec_stock_connection.con, run one parameterised command and close the connection in
 * finally. They report success, failure and exceptions through message boxes, not through return
 * values or thrown exceptions. Datagrid and setSubTotalLabel read only lines whose status is 0.
 * tblConfirm sets status to 1 for a whole group, which removes those lines from both views. find
 * copies one matching row into the instance properties.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SyvoTra
{
    class tbl_temp
    {
        /// <summary>
        /// find fills these from the row by column position, in the order declared here, and holds
        /// every value as a string.
        /// </summary>
        public string rec_id { get; set; }
        public string tbl_name { get; set; }
        public string item_no { get; set; }
        public string unit_price { get; set; }
        public string qty { get; set; }
        public string total_price { get; set; }
        public string status { get; set; }

        /// <summary>
        /// Inserts one line with tbl_name, item_no, unit_price and qty. total_price and status are
        /// not in the column list, so they take whatever the table supplies. A successful insert
        /// shows nothing; only a zero row count or an exception brings up an error box.
        /// </summary>
        public static void add(string tbl_name, string item_no, string unit_price, string qty)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand($"INSERT INTO tbl_temp(tbl_name,item_no,unit_price,qty) values (@tbl_name,@item_no,@unit_price,@qty)", db_lorrotec_stock_connection.con))
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@tbl_name", tbl_name);
                    cmd.Parameters.AddWithValue("@item_no", item_no);
                    cmd.Parameters.AddWithValue("@unit_price", unit_price);
                    cmd.Parameters.AddWithValue("@qty", qty);
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                    }
                    else
                    {
                        MessageBox.Show($" tbl_temp Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show($" tbl_temp" + er.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Removes the line with the given rec_id. ExecuteNonQuery returns the number of rows
        /// affected, so an id that matches nothing gives 0 and the error box instead of the success
        /// one.
        /// </summary>
        public static void delete(string rec_id)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand($"delete from tbl_temp where rec_id= @rec_id", db_lorrotec_stock_connection.con))
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@rec_id", rec_id);
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        MessageBox.Show($" tbl_temp Record deleted successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($" tbl_temp Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show($" tbl_temp " + er.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Overwrites all six data columns of every row whose keyColumn equals keyValue, so a key
        /// matching several rows changes each of them. keyColumn is written into the SQL text
        /// because a parameter can carry only a value, not a column name; callers must pass an
        /// exact tbl_temp column name.
        /// </summary>
        public static void update(string tbl_name, string item_no, string unit_price, string qty,string total_price,string status, string keyColumn, string keyValue)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand($"update tbl_temp set tbl_name= @tbl_name,item_no= @item_no,unit_price= @unit_price,qty= @qty,total_price= @total_price,status= @status where {keyColumn} =  @keyValue;", db_lorrotec_stock_connection.con))
                {
                    cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@tbl_name", tbl_name);
                        cmd.Parameters.AddWithValue("@item_no", item_no);
                        cmd.Parameters.AddWithValue("@unit_price", unit_price);
                        cmd.Parameters.AddWithValue("@qty", qty);
                    cmd.Parameters.AddWithValue("@total_price", total_price);
                    cmd.Parameters.AddWithValue("@status", status);
                    // A null keyValue is sent as an empty string, so it matches rows whose key is
                    // '' and not rows whose key is NULL.
                    cmd.Parameters.AddWithValue("@keyValue", keyValue ?? "");
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        MessageBox.Show($" tbl_temp Record updated successfully ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($" tbl_temp Something went wrong please check for error ! ", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show($" tbl_temp" + er.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Builds the grid source for one group. The correlated subquery replaces each item_no with
        /// its description from tbl_items under the heading ITEM. With no tbl_items match, ITEM is
        /// NULL; with more than one match, MySQL rejects the subquery. The connection is not opened
        /// here, because DbDataAdapter.Fill opens a closed connection for the read and closes it
        /// again.
        /// </summary>
        public static DataTable Datagrid(string tbl)
        {
            MySqlCommand data = null;
            MySqlDataAdapter sda = new MySqlDataAdapter();
            DataTable dt = new DataTable();
            data = new MySqlCommand("SELECT (SELECT `description` FROM tbl_items WHERE tbl_temp.item_no = tbl_items.item_no) as ITEM,`unit_price`,`qty`,`total_price` FROM `tbl_temp` WHERE `tbl_name` =@tbl and `status` = 0; ", db_lorrotec_stock_connection.con);
            data.Parameters.AddWithValue("@tbl", tbl ?? "");
            sda.SelectCommand = data;
            sda.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Loads a matching row into this instance by column position 0 to 6, so the table's column
        /// order must stay rec_id, tbl_name, item_no, unit_price, qty, total_price, status. When
        /// several rows match, each one overwrites the previous values and the last row read stays.
        /// i counts rows only so that zero can trigger the not-found box.
        /// </summary>
        public void find(string columnName, string columnValue)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                // columnName names a column, so it goes into the query text rather than into a
                // parameter.
                string query = $"select * from tbl_temp where {columnName}= @columnValue;";
                MySqlCommand cmd = new MySqlCommand(query, db_lorrotec_stock_connection.con);
                cmd.Parameters.AddWithValue("@columnValue", columnValue + " ");
                MySqlDataReader reader = cmd.ExecuteReader();
                int i = 0;

                while (reader.Read())
                {
                    // GetString throws on a NULL column. That jumps to the catch and leaves the
                    // properties only partly filled.
                    this.rec_id = reader.GetString(0);
                    this.tbl_name = reader.GetString(1);
                    this.item_no = reader.GetString(2);
                    this.unit_price = reader.GetString(3);
                    this.qty = reader.GetString(4);
                    this.total_price = reader.GetString(5);
                    this.status = reader.GetString(6);
                    i = i + 1;
                }
                if (i == 0)
                {
                    MessageBox.Show($" tbl_temp record Not Found", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        /// Writes the sum of total_price for the group's status 0 lines into lbl. The label is set
        /// to 0.00 first because SUM over no matching rows still returns one row, holding NULL.
        /// GetString then throws, the empty catch swallows the exception, and the label keeps 0.00.
        /// Example: open lines with total_price 150 and 49.5 give one row whose value, 199.5,
        /// becomes the label text in the form the column type produces.
        /// </summary>
        public static void setSubTotalLabel(Label lbl,string tbl)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                string query = "SELECT sum(`total_price`) FROM `tbl_temp` WHERE `tbl_name` =@tbl and `status` =0";
                MySqlCommand cmd = new MySqlCommand(query, db_lorrotec_stock_connection.con);
                cmd.Parameters.AddWithValue("@tbl", tbl ?? "");
                MySqlDataReader reader = cmd.ExecuteReader();
                int i = 0;
                lbl.Text ="0.00";
                while (reader.Read())
                {
                    lbl.Text = reader.GetString(0);
                    i = i + 1;
                }
                if (i == 0)
                {
                    MessageBox.Show($" tbl_temp record Not Found", " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Sets status to 1 on every line of the group, which removes them from Datagrid and
        /// setSubTotalLabel because both read only status 0. A group with no rows gives a count of
        /// 0 and the empty-table warning. Success shows nothing.
        /// </summary>
        public static void tblConfirm(string tbl_name)
        {
            try
            {
                db_lorrotec_stock_connection.open_connection();

                using (MySqlCommand cmd = new MySqlCommand($"update tbl_temp set status= 1 where  tbl_name = @tbl_name ;", db_lorrotec_stock_connection.con))
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@tbl_name", tbl_name);
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                    }
                    else
                    {
                        MessageBox.Show($" You can't confirm empty Table or  Something went wrong ! ", " SyvoTra confirm Tbl", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show($" tbl_temp" + er.Message, " SyvoTra", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

    }
}
