using System;
using System.Windows.Forms;
using Common;

namespace CYDARA
{
    /// <summary>
    /// 关于：显示软件版本
    /// </summary>
    public class SysAboutFrm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox btnClose;
        private Label lblVersion;

        public SysAboutFrm(string version)
        {
            InitializeComponent();
            this.BackgroundImage = System.Drawing.Image.FromFile(Program.path + "image\\SysAbout\\about.png");
            btnClose.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysAbout\\btnClose_1.png");
            lblVersion.Text = "版本：" + version;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.lblVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(300, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(21, 21);
            this.btnClose.TabIndex = 33;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Location = new System.Drawing.Point(31, 90);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(41, 12);
            this.lblVersion.TabIndex = 44;
            // 
            // SysAboutFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 196);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SysAboutFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysAboutFrm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 事件

        private void SysAboutFrm_MouseDown(object sender, MouseEventArgs e)
        {
            winHelper.MoveFrm(this.Handle);
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysAbout\\" + btn.Name + "_1.png");
            if (image != null) image.Dispose();
        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            System.Drawing.Image image = btn.Image;
            btn.Image = System.Drawing.Image.FromFile(Program.path + "image\\SysAbout\\" + btn.Name + "_2.png");
            if (image != null) image.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
