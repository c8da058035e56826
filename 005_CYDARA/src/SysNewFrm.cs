/*
 * Lists every saved News item, read by NewsXml.GetNewsList from Program.path, in a read-only rich
 * text box inside a borderless window. Each item adds four lines: a heading chosen by Type, then
 * account, comment and date, each indented by three spaces. Hover handlers swap btnClose's image
 * by control name. A mouse-down on the form passes its handle to winHelper.MoveFrm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DBUtil;

namespace CYDARA
{
    public partial class SysNewFrm : Form
    {
        #region construction
        public SysNewFrm()
        {
            InitializeComponent();

            Icon = Icon.ExtractAssociatedIcon(Program.path + "image\\icon.ico");
            this.BackgroundImage = Image.FromFile(Program.path + "image\\SysNew\\sysnew.png");
            btnClose.Image = Image.FromFile(Program.path + "image\\SysNew\\btnClose_1.png");


            List<News> ns = NewsXml.GetNewsList(Program.path);
            foreach (News m in ns)
            {
                // Types "6" and "1" get their own headings. Any other type gets a line holding a
                // single space, so every entry keeps the same four-line shape.
                if (m.Type == "6")
                {
                    richTextBox1.Text += "留言回复\n";
                    richTextBox1.SelectionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                }
                else if (m.Type == "1")
                {
                    richTextBox1.Text += "视频回复\n";
                    richTextBox1.SelectionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                }
                else
                {
                    richTextBox1.Text += " \n";
                    richTextBox1.SelectionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                }

                // Example: a Type "6" item yields the 留言回复 heading, then "   " plus the account, "
                // " plus the comment and "   " plus the date, each ending in a newline.
                richTextBox1.Text += "   " + m.Account+ "\n";
                richTextBox1.Text += "   " + m.Comment + "\n";
                richTextBox1.Text += "   " + m.CreateDate + "\n";
            }
        }
        #endregion

        #region events
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SysNewFrm_MouseDown(object sender, MouseEventArgs e)
        {
            Common.winHelper.MoveFrm(this.Handle);
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            Image image = btn.Image;
            // The path is built from the control Name, so btnClose needs btnClose_1.png and
            // btnClose_2.png under image\SysNew. The previous image is disposed only after the new
            // one is set.
            btn.Image = Image.FromFile(Program.path + "image\\SysNew\\" + btn.Name + "_1.png");
            if (image != null) image.Dispose();
        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            Image image = btn.Image;
            btn.Image = Image.FromFile(Program.path + "image\\SysNew\\" + btn.Name + "_2.png");
            if (image != null) image.Dispose();
        }

        #endregion
    }
}
