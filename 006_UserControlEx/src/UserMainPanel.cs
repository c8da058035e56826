/*
 * Turns a Panel into a skinned frame drawn from eight resource images: a title strip along the
 * top, left and right edges, and a bottom strip with two corners. OnPaint clears the panel to
 * BackColor and then draws the four strips over it. Each strip is built by a Draw helper that
 * copies the screen area it will cover, so pixels the images leave transparent keep what the
 * screen showed there. The panel also replaces DoubleClick with its own test in OnMouseDown. That
 * test fires when two presses land within the system double-click time at the same point.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UserControlEx
{
    public class UserMainPanel : Panel
    {
        /// <summary>
        /// Frame pieces set from Resource in the constructor. OnPaint and the Draw helpers read
        /// their sizes, so they must be set before the first paint.
        /// </summary>
        Image title_left;
        Image title_center;
        Image title_right;
        Image bottom_left;
        Image bottom_right;
        Image left;
        Image right;
        Image bottom;

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// Starting a double-click gap before creation makes the first press compare against an
        /// older tick count, so it is not taken as a double click, whatever the tick count.
        /// </summary>
        int previousClick = System.Environment.TickCount - SystemInformation.DoubleClickTime - 1;
        /// <summary>
        /// Backing delegate for the new DoubleClick event; it is null while nothing is subscribed.
        /// </summary>
        EventHandler doubleClickHandler;
        /// <summary>
        /// Client position of the last press, used with previousClick; both coordinates start at 0.
        /// </summary>
        int previousX;
        int previousY;
        public UserMainPanel()
        {
            InitializeComponent();
            title_left = Resource.title_left;
            title_center = Resource.title_center;
            title_right = Resource.title_right;
            bottom_left = Resource.bottom_left;
            bottom_right = Resource.bottom_right;
            left = Resource.left;
            right = Resource.right;
            bottom = Resource.bottom;
        }
        /// <summary>
        /// Each frame edge is built on its own bitmap and then drawn over the panel. The area
        /// inside the edges is only cleared to BackColor. Paint handlers run after the frame.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = this.CreateGraphics();
            g.Clear(this.BackColor);
            using (Image img = DrawTitle(this.PointToScreen(new Point(0, 0)), new Point(0, 0))) g.DrawImage(img, 0, 0, this.Width, title_center.Height);
            // The side strips start below the title, at y = title_center.Height.
            using (Image img = DrawLeft(this.PointToScreen(new Point(0, title_center.Height)), new Point(0, 0))) g.DrawImage(img, 0, title_center.Height, left.Width, this.Height);
            // The right strip's left edge is Width - right.Width; for example, Width 300 and a 5
            // pixel edge put it at x 295.
            using (Image img = DrawRight(this.PointToScreen(new Point(this.Width - right.Width, title_center.Height)), new Point(0, 0))) g.DrawImage(img, this.Width - right.Width, title_center.Height, right.Width, this.Height);
            using (Image img = DrawBottom(this.PointToScreen(new Point(0, this.Height - bottom_left.Height)), new Point(0, 0))) g.DrawImage(img, 0, this.Height - bottom_left.Height, this.Width, bottom_left.Height);
            g.Dispose();
            base.OnPaint(e);
        }
        private Image DrawTitle(Point source, Point destination)
        {
            Bitmap img = new Bitmap(this.Width, title_center.Height);
            Graphics g = Graphics.FromImage(img);
            // The screen pixels under the strip go in first so the skin images are drawn over
            // them.
            g.CopyFromScreen(source, destination, new Size(this.Width, title_center.Height));
            g.DrawImage(title_left, new Rectangle(0, 0, title_left.Width, title_left.Height), new Rectangle(0, 0, title_left.Width, title_left.Height), GraphicsUnit.Pixel);
            // Only the first pixel column of title_center is used, stretched from title_left.Width
            // to the right edge; for example, Width 400 and a 10 pixel left piece give a 390 pixel
            // span. title_right is then drawn over its end.
            g.DrawImage(title_center, new Rectangle(title_left.Width, 0, this.Width - title_left.Width, title_center.Height), new Rectangle(0, 0, 1, title_left.Height), GraphicsUnit.Pixel);
            g.DrawImage(title_right, new Rectangle(this.Width - title_right.Width, 0, title_right.Width, title_right.Height), new Rectangle(0, 0, title_right.Width, title_right.Height), GraphicsUnit.Pixel);
            g.Dispose();
            return img;
        }
        private Image DrawLeft(Point source, Point destination)
        {
            Bitmap img = new Bitmap(left.Width, this.Height);
            Graphics g = Graphics.FromImage(img);
            g.CopyFromScreen(source, destination, new Size(left.Width, this.Height));
            // The first pixel row of the left image is stretched over the whole panel height.
            g.DrawImage(left, new Rectangle(0, 0, left.Width, this.Height), new Rectangle(0, 0, left.Width, 1), GraphicsUnit.Pixel);
            g.DrawImage(left, new Rectangle(0, 0, left.Width, this.Height), new Rectangle(0, 0, left.Width, 1), GraphicsUnit.Pixel);
            g.Dispose();
            return img;
        }
        private Image DrawRight(Point source, Point destination)
        {
            Bitmap img = new Bitmap(right.Width, this.Height);
            Graphics g = Graphics.FromImage(img);
            g.CopyFromScreen(source, destination, new Size(right.Width, this.Height));
            // As on the left side, one pixel row of the right image is stretched over the full
            // height.
            g.DrawImage(right, new Rectangle(0, 0, right.Width, this.Height), new Rectangle(0, 0, right.Width, 1), GraphicsUnit.Pixel);
            g.Dispose();
            return img;
        }
        private Image DrawBottom(Point source, Point destination)
        {
            Bitmap img = new Bitmap(this.Width, bottom.Height);
            Graphics g = Graphics.FromImage(img);
            g.CopyFromScreen(source, destination, new Size(this.Width, bottom.Height));
            g.DrawImage(bottom_left, new Rectangle(0, 0, bottom_left.Width, bottom_left.Height), new Rectangle(0, 0, bottom_left.Width, bottom_left.Height), GraphicsUnit.Pixel);
            // The middle fill runs between the corners; for example, Width 400 with 8 pixel
            // corners gives 384 pixels starting at x 8.
            g.DrawImage(bottom, new Rectangle(bottom_left.Width, 0, this.Width - bottom_left.Width - bottom_right.Width, bottom.Height), new Rectangle(0, 0, 1, bottom.Height), GraphicsUnit.Pixel);
            g.DrawImage(bottom_right, new Rectangle(this.Width - bottom_right.Width, 0, bottom_right.Width, bottom_right.Height), new Rectangle(0, 0, bottom_right.Width, bottom_right.Height), GraphicsUnit.Pixel);
            g.Dispose();
            return img;
        }

        /// <summary>
        /// Declared with new, so it hides Control.DoubleClick. Subscribers land in
        /// doubleClickHandler and are raised only by this class's own code.
        /// </summary>
        public new event EventHandler DoubleClick
        {
            // Delegate.Combine with a null first argument returns the added handler, so the first
            // subscription needs no special case.
            add { doubleClickHandler = (EventHandler)System.Delegate.Combine(doubleClickHandler, value); }
            remove { doubleClickHandler = (EventHandler)System.Delegate.Remove(doubleClickHandler, value); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // TickCount is an int count of milliseconds. Subtraction in the default unchecked
            // context still gives the right gap when the count wraps.
            int newClick = System.Environment.TickCount;
            int x = e.X;
            int y = e.Y;

            // Example: DoubleClickTime 500, previous press at tick 1000 and this one at 1400 give
            // 400, within the limit, and fire if x and y are unchanged. Any one pixel move fails
            // the test. Any mouse button counts.
            if (newClick - previousClick <= System.Windows.Forms.SystemInformation.DoubleClickTime
                && (previousX - x == 0 && previousY - y == 0)
                && doubleClickHandler != null)
            {
                doubleClickHandler(this, System.EventArgs.Empty);
            }

            // Updated on every press, including one that fired, so a third quick press at the same
            // point fires again.
            previousClick = newClick;
            previousX = x;
            previousY = y;

            // The base call comes last, so MouseDown subscribers run after the double-click
            // handlers.
            base.OnMouseDown(e);
        }
        /// <summary>
        /// 双击事件,目前未创建窗体三边的事件无法引发
        /// </summary>
        protected virtual new void OnDoubleClick(EventArgs e)
        {
            // Because this method is declared new and does not override, calls made through a
            // Control reference reach Control.OnDoubleClick instead.
            if (doubleClickHandler != null)
            {
                doubleClickHandler(this, e);
            }            
        }
        protected override bool ShowFocusCues
        {
            get
            {
                // Returning false tells Windows Forms not to draw focus rectangles on the panel.
                return false;
            }
        }

    }    
}
