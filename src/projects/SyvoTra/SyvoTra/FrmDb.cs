using System;
using System.Windows.Forms;

namespace SyvoTra
    {
    public partial class FrmDb : Form
        {
        public FrmDb()
            {
            InitializeComponent();
            txtUname.Text = Properties.Settings.Default.uname;
            txtPword.Text = Properties.Settings.Default.pword;
            }

        private void btnSave_Click(object sender, EventArgs e)
            {
            Properties.Settings.Default.uname = txtUname.Text;
            Properties.Settings.Default.pword = txtPword.Text;
            Properties.Settings.Default.Save();
            Close();
            }
        }
    }
