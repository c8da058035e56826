/*
 * Implements a horizontal slider whose integer value lies between a minimum and a maximum, mapped
 * over the control width less 13 pixels. A PictureBox serves as the handle; it stays hidden until
 * SlierImage assigns an image. Dragging goes through button_MouseDown, MouseMoving and
 * button_MouseUp, which turn the pointer x into _cValue and move the handle. Setting CurrentValue
 * goes the other way through DrawSilderBar, but only while no drag is marked in _moving. Resizing
 * and each Paint redraw the fill from the handle's current Left.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UserControlEx
{
    /// <summary>
    /// Slider whose value comes from the handle's left edge. The filled track is painted straight
    /// onto the control, from x=1 to three pixels before the handle, seven pixels high, over the
    /// background painted afresh.
    /// </summary>
    public class UserSliderBar : UserControl
    {
        /// <summary>
        /// Set together by CurrentSetRange. As public fields they can also be changed directly,
        /// which does not redraw anything.
        /// </summary>
        public int minimum = 0;
        public double maximum = 10;        
        /// <summary>
        /// Holds the value after Convert.ToInt32 rounding, which goes to the even neighbour on a
        /// tie, so 4.5 becomes 4.
        /// </summary>
        private int _cValue = 0;
        /// <summary>
        /// True between a left press and its release. While it is true, the CurrentValue setter
        /// stores the value without moving the handle.
        /// </summary>
        private bool _moving = false;
        private bool _downByPic=false;        
        private Color sliderColor = Color.FromArgb(181, 226, 245);
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The handle. Its Left is the position that the value and the fill width come from.
        /// </summary>
        private PictureBox btnMobile;
        public UserSliderBar()
        {
            InitializeComponent();
            btnMobile.Visible = false;
        }
        private void MouseMoving(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            int newLocation;
            // e.X from the PictureBox is relative to the handle, so adding its Left gives a
            // position in the slider's own coordinates.
            if (sender is PictureBox)
                newLocation = ((Control)sender).Left + e.X;
            else
                newLocation = e.X;
            // Positions outside 0 to Width - handle width are ignored rather than clamped, so the
            // handle stays where it last was.
            if (newLocation < 0)
                return;
            if (newLocation > this.Width - btnMobile.Width)
                return;
            // Example: Width 620 leaves 607 pixels, so with range 0..10 a position of 300 maps to
            // 10 / 607 * 300 = 4.94, rounded to 5.
            double size = this.Width - 13;
            double block = (maximum - minimum) / size;
            double changeValue = minimum + block * Convert.ToDouble(newLocation);
            _cValue = Convert.ToInt32(changeValue);            
            btnMobile.Left = newLocation;
            Graphics g = this.CreateGraphics();                        
            // The background image is repainted over the whole client area first, which erases the
            // previous fill.
            InvokePaintBackground(this, new PaintEventArgs(g, this.ClientRectangle));
            SolidBrush sb = new SolidBrush(sliderColor);            
            // The fill is newLocation - 3 wide; for example, a handle at 300 gives a fill 297 wide
            // starting at x 1.
            g.FillRectangle(sb, 1, 1, newLocation - 3, 7);
            g.DrawPath(new Pen(sliderColor), CreateRoundedRectanglePath(new Rectangle(1, 1, newLocation-3, 7), 3));
        }
        private void DrawSilderBar()
        {
            // This maps the value back to a position the way a drag does, over the width less 13.
            // Example: Width 620, range 0..10 and value 5 put the handle at 5 / (10 / 607) = 303.5,
            // placed at 304.
            double width = this.Width - 13;
            double block = (maximum - minimum) / width;
            double buttonLeft = (_cValue - minimum) / block;
            // A value at or below the minimum pins the handle at the left edge.
            if (buttonLeft > 0)
            {
                btnMobile.Left = Convert.ToInt32(buttonLeft);
            }
            else
            {
                buttonLeft =0;
                btnMobile.Left = 0;
            }
            Graphics g = this.CreateGraphics();            
            InvokePaintBackground(this, new PaintEventArgs(g, this.ClientRectangle));
            SolidBrush sb = new SolidBrush(sliderColor);            
            // The fill uses the same width rule as a drag, taken from the handle position found
            // above.
            g.FillRectangle(sb, 1, 1, Convert.ToInt32(buttonLeft) - 3, 7);
            g.DrawPath(new Pen(sliderColor), CreateRoundedRectanglePath(new Rectangle(1, 1, Convert.ToInt32(buttonLeft) - 3, 7), 3));
        }
        [Description("显示的滑动图片"), Browsable(true)]
        public Image SlierImage
        {
            get
            {
                return btnMobile.Image;
            }
            set
            {
                btnMobile.Image = value;                
                // A null image clears the picture but keeps the handle's last size, position and
                // visibility; an image shows the handle.
                if (value == null) return;
                btnMobile.Visible = true;
                btnMobile.Width = value.Width; 
                btnMobile.Height = value.Height;                               
                // Centres the handle vertically; for example, a 16 pixel image on the 10 pixel bar
                // gets Top -3.
                btnMobile.Top = (this.Height - value.Height) / 2;
            }
        }
        [Description("背景颜色"), Browsable(true)]
        public Color SliderColor
        {
            get
            {
                return sliderColor;
            }
            set
            {
                // Only stores the colour. It shows on the next paint, drag or value change.
                sliderColor = value;
            }
        }
        public void CurrentSetRange(int minValue, double maxValue)
        {            
            // Neither redraws nor adjusts _cValue to the new range.
            minimum = minValue;
            maximum = maxValue;
        }
        public int CurrentValue
        {
            get
            {
                return _cValue;
            }
            set
            {
                // The value is stored as given. Above the maximum, DrawSilderBar computes a Left
                // beyond Width - 13; for example, 12 in 0..10 at Width 620 gives about 728.
                _cValue = value;
                if (!_moving)
                    DrawSilderBar();
            }
        }
        private void button_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag.
            if (e.Button == MouseButtons.Left)
                _moving = true;
            this._downByPic = sender != this;
        }
        private void button_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                _moving = false;
            // MouseUp reports the released button, so a left release runs MouseMoving once more
            // and commits the final position.
            MouseMoving(sender, e);   
        }        
        private void UserSilder_SizeChanged(object sender, EventArgs e)
        {
            // Recomputes the handle position from the stored value for the new width.
            DrawSilderBar();
        }
        private void panelBorder_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.CreateGraphics();            
            SolidBrush sb = new SolidBrush(sliderColor);
            // Paints the fill over the background up to three pixels before the handle, using the
            // same rule as a drag.
            g.FillRectangle(sb, 1, 1, btnMobile.Left - 3, 7);
            g.DrawPath(new Pen(this.sliderColor), CreateRoundedRectanglePath(new Rectangle(1, 1, btnMobile.Left - 3, 7), 3));
        }
        #region 圆角矩形
        /// <summary>
        /// 创建一个默认的窗体圆角矩形区域
        /// </summary>
        internal static System.Drawing.Drawing2D.GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius)
        {
            System.Drawing.Drawing2D.GraphicsPath roundedRect = new System.Drawing.Drawing2D.GraphicsPath();
            // Corner arcs have a diameter of twice the radius, so the track's radius 3 gives 6 by
            // 6 arcs. The path runs clockwise from the top-left corner, with straight lines
            // joining the arcs.
            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);
            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);
            roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height - cornerRadius * 2);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y + rect.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);
            roundedRect.AddArc(rect.X, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            roundedRect.AddLine(rect.X, rect.Bottom - cornerRadius * 2, rect.X, rect.Y + cornerRadius * 2);
            // Joins the last line back to the first arc so the outline is closed.
            roundedRect.CloseFigure();
            return roundedRect;
        }

        #endregion        

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so here it stays null and only the
            // base call runs. The base call also disposes the handle, which sits in Controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the bar a default size of 620 by 10 and the background image the track is painted
        /// over. The handle starts at x 100 with zero width.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMobile = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // btnMobile
            // 
            this.btnMobile.Location = new System.Drawing.Point(100, 0);
            this.btnMobile.Name = "btnMobile";
            this.btnMobile.Size = new System.Drawing.Size(0, 10);
            this.btnMobile.TabIndex = 0;
            this.btnMobile.TabStop = false;
            // 
            // UserSliderBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Resource.user_bar_;
            this.Controls.Add(this.btnMobile);
            this.Name = "Userbar";
            this.Size = new System.Drawing.Size(620, 10);
            // The mouse handlers stay unattached: the batch licence dialog shows this bar as a
            // timed progress bar and ends only when the value reaches the maximum.
            this.SizeChanged += new System.EventHandler(this.UserSilder_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBorder_Paint);
            this.ResumeLayout(false);
        }
    }
}
