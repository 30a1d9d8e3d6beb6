/*
 * Edits the database login kept in the application settings. The constructor loads the user name
 * and decrypts the stored password into the boxes. Save encrypts the password again, persists both
 * settings and closes the form.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace SyvoTra
    {
    public partial class FrmDb : Form
        {
        public FrmDb()
            {
            InitializeComponent();
            txtUname.Text = Properties.Settings.Default.uname;
            txtPword.Text = Unprotect(Properties.Settings.Default.pword);
            }

        private void btnSave_Click(object sender, EventArgs e)
            {
            Properties.Settings.Default.uname = txtUname.Text;
            Properties.Settings.Default.pword = Protect(txtPword.Text);
            // Without Save the changes last only for this process; a new FrmDb reads the persisted
            // values.
            Properties.Settings.Default.Save();
            Close();
            }

        // The password is kept encrypted for the current Windows user; the default is empty.
        internal static string Protect(string text)
            {
            // No extra entropy is passed, so the CurrentUser scope alone decides who can decrypt
            // the Base64 text.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser));
            }

        internal static string Unprotect(string text)
            {
            // An empty stored value is returned as-is and never goes to FromBase64String or
            // Unprotect.
            return text == "" ? "" : Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser));
            }
        }
    }
