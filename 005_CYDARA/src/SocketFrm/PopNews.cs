/*
 * Shows a borderless news popup near the right edge of the working area that fades in, stays, then
 * fades out and closes itself. The constructor loads the images, clips the window to a region,
 * fills the labels from the news item and starts tmrShow, whose ticks move Opacity by 0.1. The
 * tick handler shares isStop, beginTime and isClose with the click handlers: the close picture
 * sets isClose, while clicking the text or footer opens a link and clears it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Configuration;

namespace CYDARA.SocketFrm
{
    public partial class PopNews : Form
    {
        /// <summary>
        /// False while fading in; it turns true once Opacity reaches 1, and beginTime then marks
        /// the start of the stay.
        /// </summary>
        private bool isStop = false;
        private DateTime beginTime = new DateTime();
        private int StayTime = 30;
        private bool isClose = false;
        private DBUtil.popNews news;

        public PopNews(DBUtil.popNews news, int i)
        {
            InitializeComponent();
            this.news = news;

          
            // 【1】获取工作区大小 
            Rectangle r = new Rectangle(); 
            r = Screen.GetWorkingArea(this); 

            this.Left = r.Width - this.Width - 10;
            if (i > 1)
            {
                this.Top = r.Height - 200;
            }
            else
            {
                // With a working area 1040 pixels high and the 180-pixel form, slot 0 gets Top 840
                // and slot 1 gets 660; any i above 1 uses the same spot as 0.
                this.Top = r.Height-200-this.Height * i;
            }


            this.BackgroundImage = Image.FromFile(Program.path + @"image\News\news.png");
            picClose.Image = Image.FromFile(Program.path + @"image\News\close_2.png");

             Rectangle rect = this.ClientRectangle;
             Point point = (this.PointToScreen(new Point(4, 20)));
             // With no border the client origin is the window origin, so the offset is (4, 20), or
             // (8, 28) on OS major version 6, and the region hides that strip on the left and top.
             if (getVersion() == 6)
                 rect.Offset(point.X - this.Left+4, point.Y - this.Top+8);
             else
                 rect.Offset(point.X - this.Left, point.Y - this.Top);
             this.Region = new Region(rect);
             // Starting transparent lets the timer fade the popup in.
             Opacity = 0;

            tmrShow.Start();

            string content = news.News;
            // Longer texts keep only the first 110 characters plus "...", so 130 characters become
            // 113; exactly 120 is kept whole.
            if (content.Length > 120)
            {
                content = content.Substring(0, 110) + "...";
            }
            lblcontent.Text = "   " + content;
            lbltitle.Text = news.Title;
            lbltitle.TextAlign = ContentAlignment.MiddleCenter;
            

        }

        private double Differ(DateTime t1, DateTime t2)
        {
            TimeSpan ts1 = new TimeSpan(t1.Ticks);
            TimeSpan ts2 = new TimeSpan(t2.Ticks);
            TimeSpan ts = ts1.Subtract(ts2).Duration();
            return ts.TotalSeconds;
        }

        private void lblcontent_Click(object sender, EventArgs e)
        {
            Uri uri;
            // Only absolute http or https links are opened; a malformed or other NewsUrl is
            // ignored.
            if (Uri.TryCreate(news.NewsUrl, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
            isClose = false;
        }

        private int getVersion()
        {
            return System.Environment.OSVersion.Version.Major;
        }
        private void tmrShow_Tick(object sender, EventArgs e)
        {
            // At the 130 ms interval, ten steps take about 1.3 seconds each way.
            double step = 0.1;
            if (!isStop)
            {
                if(Opacity+step >=1)
                {
                    Opacity = 1;
                    isStop = true;
                    beginTime = DateTime.Now;
                }
                else
                {
                    Opacity += step;
                }

            }else{
                // Clearing isClose with a text click halts a fade-out started by the close picture
                // until StayTime has passed.
                if (Differ(DateTime.Now, beginTime) >= StayTime ||isClose)
                {
                    if (Opacity - step <= 0)
                    {
                        Opacity = 0;
                        this.Close();
                    }
                    else
                    {
                        Opacity -= step;
                    }
                }
 
            }

        }

        private void button_MouseMove(object sender, MouseEventArgs e)
        {
            // The old image is disposed only after the new one is assigned, so the PictureBox
            // never paints a disposed image.
            Image image = picClose.Image;
            picClose.Image = Image.FromFile(Program.path + @"image\News\close_1.png");
            if (image != null) image.Dispose();
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            Image image = picClose.Image;
            picClose.Image = Image.FromFile(Program.path + @"image\News\close_2.png");
            if (image != null) image.Dispose();
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            isClose = true;
        }

        private void lblcontent_MouseMove(object sender, MouseEventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.ForeColor = Color.DodgerBlue;
        }

        private void lblcontent_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.ForeColor = Color.Black;
        }

        private void lblleft_Click(object sender, EventArgs e)
        {
            Process.Start(ConfigurationManager.AppSettings["JCURL"]);
            isClose = false;
        }

       
    }
}
