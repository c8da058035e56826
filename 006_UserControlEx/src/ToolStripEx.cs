/*
 * Paints tool strips and their menus in a dark scheme: a filled background with a thin rounded
 * outline, a dark highlight behind the selected menu item, and text colors chosen from each item's
 * Tag. For menu items inside drop-downs it shifts text left and pins submenu arrows to one X, both
 * values fixed in the constructor. The remaining render steps defer to the base renderer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Win32;


namespace UserControlEx
{
    public class ToolStripEx : ToolStripRenderer
    {
        /// <summary>
        /// Pixels subtracted from a drop-down menu item's text X; there is no setter, so a new
        /// value needs a new renderer.
        /// </summary>
        private int textX;
        /// <summary>
        /// An absolute X for submenu arrows, not an offset.
        /// </summary>
        private int arrowX;

        public ToolStripEx(int textX, int arrowX)
        {
            this.textX = textX;
            this.arrowX = arrowX;
        }

        #region Methods

        /// <summary>
        /// Joins four quarter arcs, each in a box of cornerRadius * 2, with straight edges; the
        /// caller must dispose the returned path. With radius 1 the arcs are 2x2, so corners are
        /// barely rounded.
        /// </summary>
        internal static GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius)
        {
            GraphicsPath roundedRect = new GraphicsPath();
            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);
            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);
            roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height - cornerRadius * 2);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y + rect.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
            roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);
            roundedRect.AddArc(rect.X, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
            roundedRect.AddLine(rect.X, rect.Bottom - cornerRadius * 2, rect.X, rect.Y + cornerRadius * 2);
            roundedRect.CloseFigure();
            return roundedRect;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            ToolStrip toolStrip = e.ToolStrip;
            Graphics graphics = e.Graphics;

            SolidBrush backBrush = new SolidBrush(Color.FromArgb(46, 46, 46));
            Pen borderPen = new Pen(Color.FromArgb(28, 28, 28), 0);

            graphics.FillRectangle(backBrush, 0, 0, toolStrip.Width, toolStrip.Height);

            // Width and height minus 1 keep the right and bottom edges inside the strip: a 200x25
            // strip is outlined within (0,0)-(199,24).
            using (GraphicsPath path = CreateRoundedRectanglePath(new Rectangle(0, 0, toolStrip.Width - 1, toolStrip.Height - 1), 1))
                e.Graphics.DrawPath(borderPen, path);
            backBrush.Dispose();
            borderPen.Dispose();
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            base.OnRenderImageMargin(e);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBorder(e);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // ForeColor is reset on every paint, selected or not: a Tag converting to 0 gives dim
            // gray text, any other value or no Tag gives light text, and a Tag Convert.ToInt32
            // can't convert throws.
            if (e.Item.Selected == true)
            {
                if (e.Item.Tag != null)
                {
                    if (Convert.ToInt32(e.Item.Tag) == 0)
                        e.Item.ForeColor = Color.FromArgb(71, 71, 71);
                    else
                        e.Item.ForeColor = Color.FromArgb(228, 228, 228);
                }
                else
                    e.Item.ForeColor = Color.FromArgb(228, 228, 228);

                // Only selected items get a fill, inset 5 left, 3 right and 1 top and bottom: a
                // 120x22 item is filled at (5,1,112,20).
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(25, 25, 25)))
                    e.Graphics.FillRectangle(brush, new Rectangle(5, 1, e.Item.Width - 8, e.Item.Height - 2));
            }
            else
            {
                if (e.Item.Tag != null)
                {
                    if (Convert.ToInt32(e.Item.Tag) == 0)
                        e.Item.ForeColor = Color.FromArgb(71, 71, 71);
                    else
                        e.Item.ForeColor = Color.FromArgb(228, 228, 228);
                }
                else
                    e.Item.ForeColor = Color.FromArgb(228, 228, 228);
            }
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            ToolStrip toolStrip = e.ToolStrip;

            // Plain-strip items are untouched. With textX 25, a text rectangle starting at X 32 is
            // drawn from X 7.
            if (toolStrip is ToolStripDropDown && e.Item is ToolStripMenuItem)
            {
                // Proper text alignment when ShowImageMargin is set to false
                Rectangle r = e.TextRectangle;
                r.X -= this.textX;
                e.TextRectangle = r;
            }

            base.OnRenderItemText(e);
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // Disabled items keep the arrow color passed in.
            if (e.Item.Enabled == true)
                e.ArrowColor = Color.FromArgb(108, 108, 108);

            ToolStrip toolStrip = e.Item.Owner;

            if (toolStrip is ToolStripDropDown && e.Item is ToolStripMenuItem)
            {
                // Proper arrow alignment when ShowImageMargin is set to false
                Rectangle r = e.ArrowRectangle;
                // Replacing X rather than shifting it lines every submenu arrow up at arrowX.
                r.X = arrowX;
                e.ArrowRectangle = r;
            }

            base.OnRenderArrow(e);
        }

        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            base.OnRenderItemImage(e);
        }

        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            base.OnRenderItemCheck(e);
        }
        #endregion
    }
}
