using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace UserControlEx
{
    public class UserButton : Button
    {
        // Older than a double-click gap at creation, whatever the tick count, so the first click is single.
        private int previousClick = Environment.TickCount - SystemInformation.DoubleClickTime - 1;

        public event EventHandler DoubleClick;

        protected override void OnClick(EventArgs e)
        {
            // Int subtraction is unchecked, so the gap stays right when Environment.TickCount
            // wraps.
            int currentTime = Environment.TickCount;

            // check if mouse was double clicked
            if (currentTime - previousClick <= SystemInformation.DoubleClickTime)
            {
                if (this.DoubleClick != null)
                    this.DoubleClick(this, EventArgs.Empty);
            }

            // Updated on every click, so three quick clicks raise DoubleClick twice.
            this.previousClick = currentTime;

            base.OnClick(e);
        }

        protected virtual void OnDoubleClick(EventArgs e)
        {
            if (this.DoubleClick != null)
                this.DoubleClick(this, e); 
        }

        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }
    }
}
