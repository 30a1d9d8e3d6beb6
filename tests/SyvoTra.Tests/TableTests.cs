/*
 * Integration tests that run the SyvoTra table classes against a live MySQL database through the
 * shared db_lorrotec_stock_connection. Each test begins with all six tables emptied. Boxes runs a
 * call while a WinForms timer closes every form it opens and records the form's text, so tests can
 * assert on the messages the classes show. Sql runs raw statements for setup the classes don't
 * offer. Parallel runs are turned off because every test shares the one static connection and the
 * same tables.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyvoTra.Tests
{
    // Runs each table class against the database loaded from db_lorrotec_stock.sql.
    public class TableTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this constructor clears the tables before
        /// every test.
        /// </summary>
        public TableTests()
        {
            foreach (string table in new[] { "tbl_items", "tbl_user", "tbl_temp", "tbl_waste", "tbl_daily_sales", "tbl_daily_stock" })
            {
                // Rows are deleted and the tables stay in place, so the schema loaded from the
                // script is kept.
                Sql($"delete from {table}");
            }
        }

        // Runs the action and answers each box it opens; returns what the boxes said (a form by its name).
        static List<string> Boxes(Action action)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            // This Windows Forms timer ticks only while the thread pumps messages, such as inside
            // a modal MessageBox, so a box shown by the action is closed from within its own loop.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // handled.Add returns false for a form already seen, so each form is recorded and
                // closed once. ToList takes a copy, so closing a form doesn't change the
                // collection being enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => handled.Add(f)).ToList())
                {
                    // A form with a private msgbox_text field is read as the classes' message box.
                    // Any other form, for example FrmDb, is recorded by its Name.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(text != null ? (string)text.GetValue(f) : f.Name);
                    f.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing in finally stops the timer even if the action throws, so it can't
                // close forms opened by a later test.
                timer.Dispose();
            }
            return seen;
        }

        static void Sql(string text)
        {
            // Uses the same static connection as the classes and opens and closes it around each
            // single statement.
            db_lorrotec_stock_connection.open_connection();
            try
            {
                new MySqlCommand(text, db_lorrotec_stock_connection.con).ExecuteNonQuery();
            }
            finally
            {
                db_lorrotec_stock_connection.close_connection();
            }
        }

        /// <summary>
        /// Reads the chosen column of the final row as text, which is how tests get the key of the
        /// record they just added. An empty table makes the index -1 and throws.
        /// </summary>
        static string Last(DataTable dt, string column) => dt.Rows[dt.Rows.Count - 1][column].ToString();

        [Fact]
        public void Items_are_added_updated_and_deleted()
        {
            // Adding an item shows no box, while adding to the other tables reports "Record
            // added".
            Assert.Empty(Boxes(() => tbl_items.add("I1", "Tea", "2.50")));
            Assert.Equal(new[] { " tbl_items Record updated successfully ! " }, Boxes(() => tbl_items.update("Green tea", "3.00", "item_no", "I1")));
            var item = new tbl_items();
            // find fills the instance's fields from the matching row and shows no box on success.
            Assert.Empty(Boxes(() => item.find("item_no", "I1")));
            Assert.Equal("Green tea", item.description);
            // The price comes back as a string, so it is parsed and compared as a decimal to stay
            // independent of formatting.
            Assert.Equal(3.00m, decimal.Parse(item.unit_price));
            Assert.Equal(new[] { " tbl_items Record deleted successfully ! " }, Boxes(() => tbl_items.delete("I1")));
            Assert.Equal(0, tbl_items.Datagrid().Rows.Count);
        }

        [Fact]
        public void Items_are_listed_and_found()
        {
            // Setup results are ignored; Boxes only serves here to dismiss any boxes that open.
            Boxes(() => { tbl_items.add("I1", "Tea", "2.50"); tbl_items.add("I2", "Cake", "4.00"); });
            DataTable dt = null;
            Assert.Empty(Boxes(() => dt = tbl_items.Datagrid()));
            // Rows are sorted by item_no because the test doesn't rely on the order Datagrid
            // returns.
            Assert.Equal(new[] { "Tea", "Cake" }, dt.Rows.Cast<DataRow>().OrderBy(r => r["item_no"]).Select(r => r["description"]));
            var item = new tbl_items();
            // The first argument names the column to search, here description rather than the key.
            Assert.Empty(Boxes(() => item.find("description", "Cake")));
            Assert.Equal("I2", item.item_no);
            Assert.Equal(4.00m, decimal.Parse(item.unit_price));
        }

        [Fact]
        public void Item_errors_are_reported()
        {
            Boxes(() => tbl_items.add("I1", "Tea", "2.50"));
            // A second add with the same item_no reports MySQL's duplicate-key error text in a
            // single box.
            Assert.Contains("Duplicate entry", Boxes(() => tbl_items.add("I1", "Tea", "2.50")).Single());
            // Deleting a key that isn't there gives the generic error message, not "deleted".
            Assert.Equal(new[] { " tbl_items Something went wrong please check for error ! " }, Boxes(() => tbl_items.delete("I9")));
            Assert.Equal(new[] { " tbl_items record Not Found" }, Boxes(() => new tbl_items().find("item_no", "I9")));
        }

        [Fact]
        public void Item_list_that_cannot_be_read_opens_the_database_settings()
        {
            MySqlConnection good = db_lorrotec_stock_connection.con;
            // The shared static connection is swapped for one with bad credentials and restored in
            // finally, so later tests get the good one back.
            db_lorrotec_stock_connection.con = new MySqlConnection("Server=localhost;userid=nobody;password=wrong;database=db_lorrotec_stock;");
            DataTable dt = null;
            List<string> boxes;
            try
            {
                boxes = Boxes(() => dt = tbl_items.Datagrid());
            }
            finally
            {
                db_lorrotec_stock_connection.con = good;
            }
            // The first box is the access-denied error and the second is FrmDb for fixing the
            // login. Datagrid still returns an empty table, not null.
            Assert.Equal(2, boxes.Count);
            Assert.Contains("Access denied", boxes[0]);
            Assert.Equal("FrmDb", boxes[1]);
            Assert.Equal(0, dt.Rows.Count);
        }

        [Fact]
        public void Only_items_marked_need_print_go_to_the_kitchen()
        {
            Boxes(() => { tbl_items.add("I1", "Soup", "5.00"); tbl_items.add("I2", "Water", "1.00"); });
            // need_print is set by raw SQL because add takes no such argument.
            Sql("update tbl_items set need_print = 1 where item_no = 'I1'");
            Assert.True(tbl_items.isPrintItem("I1"));
            Assert.False(tbl_items.isPrintItem("I2"));
        }

        [Fact]
        public void Users_are_added_listed_found_updated_and_deleted()
        {
            Assert.Equal(new[] { " tbl_user Record added successfully ! " }, Boxes(() => tbl_user.add("anna", "pw1")));
            // The arguments are new name, new password, then the key column and key value.
            Assert.Equal(new[] { " tbl_user Record updated successfully ! " }, Boxes(() => tbl_user.update("anna", "pw2", "user_name", "anna")));
            Assert.Equal("anna", Last(tbl_user.Datagrid(), "user_name"));
            var user = new tbl_user();
            Assert.Empty(Boxes(() => user.find("user_name", "anna")));
            Assert.Equal("pw2", user.password);
            Assert.Equal(new[] { " tbl_user Record deleted successfully ! " }, Boxes(() => tbl_user.delete("anna")));
            Assert.Equal(0, tbl_user.Datagrid().Rows.Count);
        }

        [Fact]
        public void Login_needs_the_matching_password()
        {
            Boxes(() => tbl_user.add("anna", "pw1"));
            Assert.True(tbl_user.login("anna", "pw1"));
            // The same user with a different password must fail.
            Assert.False(tbl_user.login("anna", "pw2"));
        }

        [Fact]
        public void Table_lines_are_added_listed_found_updated_and_deleted()
        {
            Boxes(() => { tbl_items.add("I1", "Tea", "2.50"); tbl_items.add("I2", "Cake", "4.00"); });
            // Adding table lines shows no box.
            Assert.Empty(Boxes(() => { tbl_temp.add("T1", "I1", "2.50", "3"); tbl_temp.add("T2", "I2", "4.00", "1"); }));
            DataTable dt = tbl_temp.Datagrid("T1");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("Tea", dt.Rows[0]["ITEM"]);
            // total_price is unit price × quantity: 2.50 × 3 = 7.50. It compares equal to 7.50m
            // directly, so the column comes back as a decimal.
            Assert.Equal(7.50m, dt.Rows[0]["total_price"]);
            var line = new tbl_temp();
            Assert.Empty(Boxes(() => line.find("tbl_name", "T1")));
            Assert.Equal("I1", line.item_no);
            Assert.Equal(7.50m, decimal.Parse(line.total_price));
            // A new line starts with status "0".
            Assert.Equal("0", line.status);
            // update takes the total as an argument: 2.50 × 4 = 10.00 is passed in here and is not
            // worked out by the call.
            Assert.Equal(new[] { " tbl_temp Record updated successfully ! " }, Boxes(() => tbl_temp.update("T1", "I1", "2.50", "4", "10.00", "0", "rec_id", line.rec_id)));
            Assert.Equal(10.00m, tbl_temp.Datagrid("T1").Rows[0]["total_price"]);
            Assert.Equal(new[] { " tbl_temp Record deleted successfully ! " }, Boxes(() => tbl_temp.delete(line.rec_id)));
            Assert.Equal(0, tbl_temp.Datagrid("T1").Rows.Count);
            // Deleting T1's line leaves T2's line in place.
            Assert.Equal(1, tbl_temp.Datagrid("T2").Rows.Count);
        }

        [Fact]
        public void Sub_total_is_the_sum_of_the_open_lines()
        {
            Boxes(() => { tbl_temp.add("T1", "I1", "2.50", "3"); tbl_temp.add("T1", "I2", "4.00", "2"); tbl_temp.add("T2", "I2", "4.00", "1"); });
            var lbl = new Label();
            Assert.Empty(Boxes(() => tbl_temp.setSubTotalLabel(lbl, "T1")));
            // 2.50 × 3 + 4.00 × 2 = 7.50 + 8.00 = 15.50. T2's line is not counted.
            Assert.Equal(15.50m, decimal.Parse(lbl.Text));
            Assert.Empty(Boxes(() => tbl_temp.setSubTotalLabel(lbl, "T3")));
            // A table with no lines gives "0.00", not an empty label.
            Assert.Equal("0.00", lbl.Text);
        }

        [Fact]
        public void Confirming_a_table_closes_its_lines()
        {
            Boxes(() => { tbl_temp.add("T1", "I1", "2.50", "3"); tbl_temp.add("T1", "I2", "4.00", "2"); });
            // A successful confirm shows no box, and afterwards T1 has no open lines and a sub
            // total of 0.00.
            Assert.Empty(Boxes(() => tbl_temp.tblConfirm("T1")));
            Assert.Equal(0, tbl_temp.Datagrid("T1").Rows.Count);
            var lbl = new Label();
            Boxes(() => tbl_temp.setSubTotalLabel(lbl, "T1"));
            Assert.Equal("0.00", lbl.Text);
            // T2 has no lines, so confirming it gives this message.
            Assert.Equal(new[] { " You can't confirm empty Table or  Something went wrong ! " }, Boxes(() => tbl_temp.tblConfirm("T2")));
        }

        [Fact]
        public void Waste_records_are_added_listed_found_updated_and_deleted()
        {
            Assert.Equal(new[] { " tbl_waste Record added successfully ! " }, Boxes(() => tbl_waste.add("2026-12-01 10:00:00", "I1", "2")));
            // add takes no id, so the rec_id is read from the last listed row.
            string id = Last(tbl_waste.Datagrid(), "rec_id");
            // A quantity of "1.5" checks that waste quantities may be fractional.
            Assert.Equal(new[] { " tbl_waste Record updated successfully ! " }, Boxes(() => tbl_waste.update("2026-12-02 11:30:00", "I2", "1.5", "rec_id", id)));
            var waste = new tbl_waste();
            Assert.Empty(Boxes(() => waste.find("rec_id", id)));
            // rec_time comes back as text, so it is parsed before comparing and not matched as a
            // string.
            Assert.Equal(new DateTime(2026, 12, 2, 11, 30, 0), DateTime.Parse(waste.rec_time));
            Assert.Equal("I2", waste.item_no);
            Assert.Equal(1.5m, decimal.Parse(waste.qty));
            Assert.Equal(new[] { " tbl_waste Record deleted successfully ! " }, Boxes(() => tbl_waste.delete(id)));
            Assert.Equal(0, tbl_waste.Datagrid().Rows.Count);
        }

        [Fact]
        public void Daily_sales_are_added_listed_found_updated_and_deleted()
        {
            Assert.Equal(new[] { " tbl_daily_sales Record added successfully ! " }, Boxes(() => tbl_daily_sales.add("2026-12-01", "I1", "12")));
            string no = Last(tbl_daily_sales.Datagrid(), "rec_no");
            Assert.Equal(new[] { " tbl_daily_sales Record updated successfully ! " }, Boxes(() => tbl_daily_sales.update("2026-12-02", "I2", "7", "rec_no", no)));
            var sales = new tbl_daily_sales();
            Assert.Empty(Boxes(() => sales.find("rec_no", no)));
            // rec_date holds only a date, so midnight is expected.
            Assert.Equal(new DateTime(2026, 12, 2), DateTime.Parse(sales.rec_date));
            Assert.Equal("I2", sales.item_no);
            Assert.Equal(7m, decimal.Parse(sales.quantity));
            Assert.Equal(new[] { " tbl_daily_sales Record deleted successfully ! " }, Boxes(() => tbl_daily_sales.delete(no)));
            Assert.Equal(0, tbl_daily_sales.Datagrid().Rows.Count);
        }

        [Fact]
        public void Daily_stock_is_added_listed_found_updated_and_deleted()
        {
            Assert.Equal(new[] { " tbl_daily_stock Record added successfully ! " }, Boxes(() => tbl_daily_stock.add("2026-12-01 08:00:00", "I1", "40")));
            string id = Last(tbl_daily_stock.Datagrid(), "rec_id");
            Assert.Equal(new[] { " tbl_daily_stock Record updated successfully ! " }, Boxes(() => tbl_daily_stock.update("2026-12-02 08:00:00", "I2", "35", "rec_id", id)));
            var stock = new tbl_daily_stock();
            Assert.Empty(Boxes(() => stock.find("rec_id", id)));
            Assert.Equal(new DateTime(2026, 12, 2, 8, 0, 0), DateTime.Parse(stock.rec_time));
            Assert.Equal("I2", stock.item_no);
            Assert.Equal(35m, decimal.Parse(stock.qty));
            Assert.Equal(new[] { " tbl_daily_stock Record deleted successfully ! " }, Boxes(() => tbl_daily_stock.delete(id)));
            Assert.Equal(0, tbl_daily_stock.Datagrid().Rows.Count);
        }

        [Fact]
        public void Database_settings_show_and_save_the_user()
        {
            // Default is one shared instance. The current values are kept in locals and written
            // back in finally, so the test leaves the stored login unchanged.
            Properties.Settings settings = Properties.Settings.Default;
            string uname = settings.uname, pword = settings.pword;
            var frm = new FrmDb();
            try
            {
                Assert.Equal(uname, frm.Controls["txtUname"].Text);
                Assert.Equal(pword, frm.Controls["txtPword"].Text);
                // The form is shown first so that Close in the click handler makes Visible false.
                frm.Show();
                frm.Controls["txtUname"].Text = "stock";
                frm.Controls["txtPword"].Text = "secret";
                ((Button)frm.Controls["btnSave"]).PerformClick();
                Assert.False(frm.Visible);
                // Reload rereads the persisted values, proving Save actually wrote them.
                settings.Reload();
                Assert.Equal("stock", settings.uname);
                // The stored text must not contain the plain password.
                Assert.DoesNotContain("secret", settings.pword);
                // A fresh form decrypts the stored value back to the typed password.
                Assert.Equal("secret", new FrmDb().Controls["txtPword"].Text);
            }
            finally
            {
                settings.uname = uname;
                settings.pword = pword;
                // Restores and persists the original login even if an assert above failed.
                settings.Save();
            }
        }
    }
}
