/*
 * Collects a 1 to 5 rating and a free-text comment and sends them as a small XML message over the
 * SocketServer passed in. The constructor loads the skin images, and the hover handlers swap each
 * button's image by its control name. btnSave_Click builds the message, which also carries the MD5
 * that BaseHelper.FileMd5 returns for the constructor's path. The message is sent only when the
 * text is non-empty and its UTF-16 bytes stay under 1400, and a successful send closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Service;
using setup;
using Common;

namespace CYDARA
{
    public partial class SysEvalFrm : Form
    {
        #region construction
        public SysEvalFrm(SocketServer socketServer,string path)
        {
            InitializeComponent();
            this.socketServer = socketServer;
            this.path = path;

            this.BackgroundImage = Image.FromFile(Program.path + "image\\SysEval\\comment.png");
            btnClose.Image = Image.FromFile(Program.path + "image\\SysEval\\btnClose_1.png");
            btnSave.Image = Image.FromFile(Program.path + "image\\SysEval\\btnSave_1.png");
            btnQuit.Image = Image.FromFile(Program.path + "image\\SysEval\\btnQuit_1.png");

            pic5.Image = Image.FromFile(Program.path + "image\\SysEval\\cm_.png");
            pic4.Image = Image.FromFile(Program.path + "image\\SysEval\\cm_.png");
            pic3.Image = Image.FromFile(Program.path + "image\\SysEval\\cm_.png");
            pic2.Image = Image.FromFile(Program.path + "image\\SysEval\\cm_.png");
            pic1.Image = Image.FromFile(Program.path + "image\\SysEval\\cm_.png");
        }
        #endregion
        #region private members
        //連接
        private SocketServer socketServer;
        //缓存路径
        private string path;
        #endregion

        #region events
        private void SysEvalFrm_MouseDown(object sender, MouseEventArgs e)
        {
            winHelper.MoveFrm(this.Handle);
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            Image image = btn.Image;
            // The file name comes from the control's Name, so btnClose, btnSave and btnQuit each
            // need a matching _1 (normal) and _2 (hover) image. Renaming a control changes which
            // file is loaded.
            btn.Image = Image.FromFile(Program.path + "image\\SysEval\\" + btn.Name + "_1.png");
            if (image != null) image.Dispose();
        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox btn = (PictureBox)sender;
            Image image = btn.Image;
            btn.Image = Image.FromFile(Program.path + "image\\SysEval\\" + btn.Name + "_2.png");
            if (image != null) image.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string score;
            // Checks from the highest score down; if no button is checked, the score falls back to
            // 1.
            if (rb_5.Checked)
            {
                score = "5";
            }
            else if (rb_4.Checked)
            {
                score = "4";
            }
            else if (rb_3.Checked)
            {
                score = "3";
            }
            else if (rb_2.Checked)
            {
                score = "2";
            }
            else
            {
                score = "1";
            }

            int bytes;
            // Runs before the emptiness check, so the file is hashed even when the comment is then
            // rejected.
            string keys = BaseHelper.FileMd5(path, out bytes);

            // Only exactly empty text is rejected; text made only of spaces passes.
            if (txtContent.Text != "")
            {
                string ver = Config.Version();
                // Escapes <, >, &, quotes and apostrophes so user text stays inside the content
                // element. The version string is appended in parentheses in the same element.
                string content = System.Security.SecurityElement.Escape(txtContent.Text);
                string msg = "<?xml version=\"1.0\" encoding=\"utf-8\"?><body><content>" + content + "(" + ver + ")</content><score>" + score + "</score><keys>"+keys+"</keys></body>";
                byte[] mg = Encoding.Unicode.GetBytes(msg);
                // The limit covers the whole message, declaration and tags included. In UTF-16 at
                // two bytes per character for most text, that means the comment itself must stay
                // well under 700 characters.
                if (mg.Length < 1400)
                {
                    // The form closes only after a send; on either rejection it stays open so the
                    // user can edit.
                    this.socketServer.Send((byte)MessageType.Comment, 0, mg);
                    this.Close();
                }
                else
                {
                    MessageBox.Show(this, "内容太长不能提交！", "提示");
                }

            }
            else
            {
                MessageBox.Show(this, "内容不能为空！", "提示");
            }
        }
        #endregion

    }
}
