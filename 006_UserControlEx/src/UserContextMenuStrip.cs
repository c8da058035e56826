/*
 * A context menu that always paints with ToolStripEx, building a new renderer whenever its text or
 * arrow offset changes so the renderer's fixed values stay in step.
 */
using System.Windows.Forms;
using System.Drawing;

namespace UserControlEx
{
    [ToolboxBitmap(typeof(ContextMenuStrip))]
    public class UserContextMenuStrip : ContextMenuStrip
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Both default to 25 and reach the renderer in the constructor.
        /// </summary>
        private int textX = 25;
        private int arrowX = 25;

        public UserContextMenuStrip(System.ComponentModel.IContainer container)
            : base(container)
        {
            this.Renderer = new ToolStripEx(textX, arrowX);
        }

        #region UserContextMenuStrip Methods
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region ToolStripEx Properties

        public int TextX
        {
            get { return textX; }
            set
            {
                textX = value;
                // ToolStripEx takes its offsets only when constructed, so each setter assigns a
                // fresh renderer; ArrowX does the same.
                this.Renderer = new ToolStripEx(textX, arrowX);
            }
        }
        public int ArrowX
        {
            get { return arrowX; }
            set
            {
                arrowX = value;
                this.Renderer = new ToolStripEx(textX, arrowX);
            }
        }

        #endregion
    }
}
