/*
 * Runs one order through the SyvoTra table classes. It adds a demo user and tries its login, adds
 * two items, and puts two lines on table T1. It prints the item list and the lines through Print,
 * then reads T1's sub total before and after confirming the table.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SyvoTra.Example
{
    // Takes one order as the point-of-sale forms would; the boxes that SyvoTra shows wait for OK.
    class Program
    {
        [STAThread]
        static void Main()
        {
            tbl_user.add("demo", "demo");
            Console.WriteLine("login demo/demo: " + tbl_user.login("demo", "demo"));

            tbl_items.add("E1", "Espresso", "2.20");
            tbl_items.add("E2", "Croissant", "1.80");
            Print("items", tbl_items.Datagrid());

            tbl_temp.add("T1", "E1", "2.20", "2");
            tbl_temp.add("T1", "E2", "1.80", "1");
            Print("table T1", tbl_temp.Datagrid("T1"));

            var lblSubTotal = new Label();
            // The sub total comes back in the Label's Text and is not returned; here it should
            // read 6.20 (2 × 2.20 + 1 × 1.80).
            tbl_temp.setSubTotalLabel(lblSubTotal, "T1");
            Console.WriteLine("sub total T1: " + lblSubTotal.Text);

            // Once T1 is confirmed its lines leave the open list, so the second read gives 0.00.
            tbl_temp.tblConfirm("T1");
            tbl_temp.setSubTotalLabel(lblSubTotal, "T1");
            Console.WriteLine("sub total T1 after confirm: " + lblSubTotal.Text);
        }

        static void Print(string title, DataTable dt)
        {
            Console.WriteLine(title + ":");
            foreach (DataRow row in dt.Rows)
            {
                // ItemArray holds every column value of the row in order, joined here as "a | b |
                // c".
                Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
            }
        }
    }
}
