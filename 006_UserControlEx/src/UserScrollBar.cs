using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UserControlEx
{
    /// <summary>
    /// 播放列表的竖直滚动条。The control is filled with ChannelColor, the arrows are drawn at the
    /// ends and the thumb from its five images. The thumb's travel stands for Minimum..Maximum and
    /// its height is LargeChange's share of that range. A left press on an arrow moves Value by
    /// SmallChange, on the channel by LargeChange towards the press, and dragging the thumb makes
    /// Value follow it; each raises Scroll. Setting Value from code raises nothing.
    /// </summary>
    public class UserScrollBar : UserControl
    {
        private int minimum = 0;
        private int maximum = 100;
        private int value = 0;
        private bool moving = false;   //正在拖动滑块
        private int downY;             //按下点到滑块顶端的距离

        [Description("滚动事件"), Browsable(true)]
        public new event EventHandler Scroll;

        public UserScrollBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public int Minimum { get { return minimum; } set { minimum = value; Value = this.value; } }
        public int Maximum { get { return maximum; } set { maximum = value; Value = this.value; } }
        /// <summary>
        /// 当前值, kept within Minimum..Maximum: 150 with Maximum 100 is stored as 100.
        /// </summary>
        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(minimum, Math.Min(maximum, value)); Invalidate(); }
        }
        public int SmallChange { get; set; } = 1;
        public int LargeChange { get; set; } = 10;
        [Description("滑道颜色"), Browsable(true)]
        public Color ChannelColor { get; set; } = Color.FromArgb(17, 17, 17);
        public Image UpArrowImage { get; set; }
        public Image DownArrowImage { get; set; }
        public Image ThumbTopImage { get; set; }
        public Image ThumbTopSpanImage { get; set; }
        public Image ThumbMiddleImage { get; set; }
        public Image ThumbBottomSpanImage { get; set; }
        public Image ThumbBottomImage { get; set; }

        private int UpHeight { get { return UpArrowImage == null ? 0 : UpArrowImage.Height; } }
        private int DownHeight { get { return DownArrowImage == null ? 0 : DownArrowImage.Height; } }
        private static int HeightOf(Image image) { return image == null ? 0 : image.Height; }

        /// <summary>
        /// 滑块高度: channel * LargeChange / (Maximum - Minimum), at least its three fixed images
        /// and at most the channel between the arrows.
        /// </summary>
        private int ThumbHeight()
        {
            int channel = Height - UpHeight - DownHeight;
            int range = maximum - minimum;
            int h = range > 0 ? (int)((long)channel * LargeChange / range) : channel;
            int least = HeightOf(ThumbTopImage) + HeightOf(ThumbMiddleImage) + HeightOf(ThumbBottomImage);
            return Math.Max(Math.Min(h, channel), Math.Min(least, channel));
        }
        private int Travel() { return Height - UpHeight - DownHeight - ThumbHeight(); }
        private int ThumbTop()
        {
            int range = maximum - minimum;
            return UpHeight + (range > 0 && Travel() > 0 ? (int)((long)Travel() * (value - minimum) / range) : 0);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(ChannelColor);
            DrawPiece(g, UpArrowImage, 0, UpHeight);
            DrawPiece(g, DownArrowImage, Height - DownHeight, DownHeight);
            // 滑块 from the top: cap, stretched span, middle, stretched span, cap.
            int y = ThumbTop(), h = ThumbHeight();
            int top = HeightOf(ThumbTopImage), middle = HeightOf(ThumbMiddleImage), bottom = HeightOf(ThumbBottomImage);
            int span = Math.Max(0, h - top - middle - bottom);
            DrawPiece(g, ThumbTopImage, y, top);
            DrawPiece(g, ThumbTopSpanImage, y + top, span / 2);
            DrawPiece(g, ThumbMiddleImage, y + top + span / 2, middle);
            DrawPiece(g, ThumbBottomSpanImage, y + top + span / 2 + middle, span - span / 2);
            DrawPiece(g, ThumbBottomImage, y + h - bottom, bottom);
            base.OnPaint(e);
        }
        private void DrawPiece(Graphics g, Image image, int y, int height)
        {
            if (image != null && height > 0)
                g.DrawImage(image, 0, y, Width, height);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            int top = ThumbTop();
            if (e.Y < UpHeight) Value -= SmallChange;
            else if (e.Y >= Height - DownHeight) Value += SmallChange;
            else if (e.Y < top) Value -= LargeChange;
            else if (e.Y >= top + ThumbHeight()) Value += LargeChange;
            else { moving = true; downY = e.Y - top; return; }
            OnScrollEvent();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!moving || Travel() <= 0) return;
            // The thumb top follows the mouse, and its place on the travel gives Value.
            Value = minimum + (int)((long)(e.Y - downY - UpHeight) * (maximum - minimum) / Travel());
            OnScrollEvent();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            moving = false;
        }
        protected virtual void OnScrollEvent()
        {
            if (Scroll != null)
            {
                Scroll(this, EventArgs.Empty);
            }
        }
    }
}
