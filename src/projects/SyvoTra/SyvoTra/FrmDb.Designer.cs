namespace SyvoTra
    {
    partial class FrmDb
        {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.lblUname = new System.Windows.Forms.Label();
            this.txtUname = new System.Windows.Forms.TextBox();
            this.lblPword = new System.Windows.Forms.Label();
            this.txtPword = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUname
            // 
            this.lblUname.AutoSize = true;
            this.lblUname.Location = new System.Drawing.Point(12, 15);
            this.lblUname.Name = "lblUname";
            this.lblUname.Size = new System.Drawing.Size(60, 13);
            this.lblUname.TabIndex = 0;
            this.lblUname.Text = "User name";
            // 
            // txtUname
            // 
            this.txtUname.Location = new System.Drawing.Point(90, 12);
            this.txtUname.Name = "txtUname";
            this.txtUname.Size = new System.Drawing.Size(180, 20);
            this.txtUname.TabIndex = 1;
            // 
            // lblPword
            // 
            this.lblPword.AutoSize = true;
            this.lblPword.Location = new System.Drawing.Point(12, 41);
            this.lblPword.Name = "lblPword";
            this.lblPword.Size = new System.Drawing.Size(53, 13);
            this.lblPword.TabIndex = 2;
            this.lblPword.Text = "Password";
            // 
            // txtPword
            // 
            this.txtPword.Location = new System.Drawing.Point(90, 38);
            this.txtPword.Name = "txtPword";
            this.txtPword.Size = new System.Drawing.Size(180, 20);
            this.txtPword.TabIndex = 3;
            this.txtPword.UseSystemPasswordChar = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(195, 70);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmDb
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 105);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtPword);
            this.Controls.Add(this.lblPword);
            this.Controls.Add(this.txtUname);
            this.Controls.Add(this.lblUname);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDb";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " SyvoTra database";
            this.ResumeLayout(false);
            this.PerformLayout();

            }

        #endregion

        private System.Windows.Forms.Label lblUname;
        private System.Windows.Forms.TextBox txtUname;
        private System.Windows.Forms.Label lblPword;
        private System.Windows.Forms.TextBox txtPword;
        private System.Windows.Forms.Button btnSave;
        }
    }
