/*
 * Shows one News item as a borderless pop-up in the lower right of the screen's working area. It
 * fades in, holds, then fades out and closes. The constructor places and skins the window, fills
 * the three labels and starts tmrShow, and every tick then moves Opacity by 0.1. isStop splits the
 * cycle: it is false while fading in and true once fully shown, when beginTime is stamped.
 * Fade-out begins when Differ reports StayTime seconds since beginTime, or sooner once
 * picClose_Click sets isClose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DBUtil;


namespace CYDARA
{
    public partial class NewsFrm : Form
    {
        #region construction
        public NewsFrm(News news)
        {
            InitializeComponent();
            this.news = news;

            //右下角显示
            Rectangle workingArea;
            workingArea = new Rectangle();
            workingArea =  Screen.GetWorkingArea(this);
            // The right edge sits 4 px inside the working area. Top uses a fixed 140 rather than
            // the form's 120 px height, so about 20 px of space stays below the pop-up.
            Left = workingArea.Width - Width - 4; //窗口左边的位置
            Top =  workingArea.Height-140; //窗口上边的位置

            BackgroundImage = Image.FromFile(Program.path + "image\\News\\news.png");
            picClose.Image = Image.FromFile(Program.path + "image\\News\\close_2.png");
            //圆角
            Rectangle r = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height);

            Point pTemplate = new Point(4, 20);// 参照点
            Point pTemplateToScreen = this.PointToScreen(pTemplate);
            // Moves the clip rectangle by the offset of the reference point (4, 20) from the
            // window's own Left/Top. Whatever the shifted rectangle leaves uncovered is not drawn.
            r.Offset(pTemplateToScreen.X - Left, pTemplateToScreen.Y - Top);
            Region = new Region(r);

            // Starts invisible; at 0.1 per 130 ms tick, full opacity takes about ten ticks,
            // roughly 1.3 s.
            Opacity = 0;     //设置初始透明度为0.0
            tmrShow.Start(); //开启timer

            lblcontent.Text = news.Comment;
            lbltitle.Text = news.Account + "  回复：";
            lblleft.Text = "回复时间：" + news.CreateDate;   
        }
        #endregion

        #region private members

        //消息内容
        private News news;

        //开始时间
        private DateTime beginTime;
        // 停留时间
        private int StayTime = 30;
        // 是否已完全显示
        private bool isStop = false;

        private bool isClose = false;

        #endregion

        #region 方法

        /// <summary>
        /// 获取日期的相隔时间
        /// </summary>
        /// <param name="t1">日期1</param>
        /// <param name="t2">日期2</param>
        /// <returns>相隔秒数</returns>
        double Differ(DateTime t1, DateTime t2)
        {
            TimeSpan ts1 = new TimeSpan(t1.Ticks);  //t1日期;

            TimeSpan ts2 = new TimeSpan(t2.Ticks);  //t2日期;

            // Both dates become spans from tick zero, so Subtract plus Duration gives the absolute
            // gap, and argument order does not matter.
            TimeSpan ts = ts1.Subtract(ts2).Duration();  //t1距离t2相差的时间;

            return ts.TotalSeconds;  //返回相差总秒
        }

        #endregion

        #region events
        private void tmrShow_Tick(object sender, EventArgs e)
        {
            double interval = 0.1;

            if (isStop == false)//前半段，窗体淡入与停留
            {
                if (Opacity + interval >= 1)//到全部显示
                {
                    // Reaching full opacity stamps beginTime, which the else branch uses to count
                    // the stay time.
                    Opacity = 1; isStop = true; beginTime = DateTime.Now;
                }
                else
                {
                    Opacity += interval;   //前半段显示过程
                }
            }
            else//后半段，窗体淡出
            {
                // Until 30 s have passed with no close request, ticks change nothing and the
                // pop-up holds at full opacity. A close click during fade-in only acts once
                // fade-in ends, because this branch runs only after isStop is true.
                if ((Differ(DateTime.Now, beginTime) >= StayTime)||(isClose))
                {
                    // The last step clamps to 0 and closes, instead of pushing Opacity below zero.
                    if (Opacity - interval <= 0)
                    {
                        Opacity = 0; this.Close();//全部淡出且关闭
                    }
                    else
                    {
                        Opacity -= interval;
                    }
                }
            }
        }
            private void button_MouseMove(object sender, MouseEventArgs e)
        {
            Image image = picClose.Image;
            picClose.Image = Image.FromFile(Program.path + "image\\News\\close_1.png");
            // The old image is captured before the swap and disposed after, so picClose never
            // shows a disposed image.
            if (image != null) image.Dispose();
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            Image image = picClose.Image;
            picClose.Image = Image.FromFile(Program.path + "image\\News\\close_2.png");
            if (image != null) image.Dispose();
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            // Only sets the flag; the following ticks run the fade-out, so closing is gradual.
            isClose = true;
        }

        #endregion
    }
}
