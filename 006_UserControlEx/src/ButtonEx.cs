using System.Windows.Forms;

namespace UserControlEx {
	class ButtonEx : Button {
		// Older than a double-click gap at creation, whatever the tick count, so the first click is single.
		private int previousClick = System.Environment.TickCount - SystemInformation.DoubleClickTime - 1;
		public new event System.EventHandler DoubleClick;

		protected override void OnClick(System.EventArgs e) {
			int now = System.Environment.TickCount;
			// Each click is timed against the one before it, so three quick clicks raise two
			// double-clicks.
			if(now - previousClick <= SystemInformation.DoubleClickTime && DoubleClick != null) {
				// Raised before base.OnClick, so handlers see the double-click before Click.
				DoubleClick(this,System.EventArgs.Empty);
			}
			previousClick = now;
			base.OnClick(e);
		}
		protected virtual void OnDoubleClick(System.EventArgs e) {
			if(DoubleClick != null) {
				DoubleClick(this,e);
			}
		}

		protected override bool ShowFocusCues {
			get {
				return false;
			}
		}
	}
}
