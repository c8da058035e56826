/*
 * Draws an optional image at the top-left with the ShowName text in yellow over it, on a
 * transparent background so the parent shows through. Mouse presses are compared by time and
 * position to raise a custom DoubleClick event. Moving the control toggles its visibility to
 * repaint it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace UserControlEx {
	public class UserPanel : System.Windows.Forms.UserControl{



		Image img;
		protected override void OnPaint(PaintEventArgs pe) {
			if(img != null){
				base.OnPaint(pe);
				pe.Graphics.DrawImage(img,0,0);//绘制背景Picture
				pe.Graphics.DrawString(showName,SystemFonts.DefaultFont,Brushes.Yellow,24,26); 
			}
			else
				pe.Graphics.DrawString (showName, SystemFonts.DefaultFont, Brushes.Yellow, 24, 26);

		}

		protected override bool ShowFocusCues{
			get{
			return false;
			}
		}

		public Image Image{
			set{img=value;}
			get{return img;}
		}
		private string showName;
		public string ShowName{
			set{showName = value;}
			get{return showName;}
		}
		private Image log;
		public Image Log{
			set{log = value;}
			get{return log;}
		}


		public event  EventHandler DoubleClick;

		/// <summary>
		/// Starts one millisecond past the double-click interval, so the first press can never
		/// count as a double click.
		/// </summary>
		int previousClick = System.Environment.TickCount - SystemInformation.DoubleClickTime - 1;
		protected override void OnMouseDown(MouseEventArgs e)
		{
			int newClick = System.Environment.TickCount; 
			int x = e.X;
			int y = e.Y;
			// Two presses count as a double click only within DoubleClickTime milliseconds and at
			// the same pixel; with 500 ms, presses 300 ms apart at (5,5) raise DoubleClick.
			if( ( newClick - previousClick <= SystemInformation.DoubleClickTime ) &&
				((previousX-x) == 0) &&
				((previousY-y) == 0 )) 
			{
				if(DoubleClick != null)
			DoubleClick(this, System.EventArgs.Empty);

			} 
			previousClick = newClick;
			previousX = x;
			previousY = y;   
			base.OnMouseDown(e);

		}


		protected virtual void OnDoubleClick(EventArgs e) {
			if(DoubleClick!=null)
				DoubleClick(this,e);   
		}
		int previousX;
		int previousY;
		 
		public UserPanel() {
			// Opaque stops the background from being painted, so OnPaint draws everything.
			this.SetStyle(ControlStyles.UserPaint|ControlStyles.Opaque|ControlStyles.SupportsTransparentBackColor|
				ControlStyles.AllPaintingInWmPaint,true);
			this.BackColor = Color.Transparent;
		} 
 
		protected override void OnLocationChanged(EventArgs e) {
			this.Visible = false;
			this.Visible = true; 
			base.OnLocationChanged(e);
		} 

		protected override CreateParams CreateParams { 
			get { 
				CreateParams cp = base.CreateParams; 
				cp.ExStyle |= 0x20; //invoke the WS_EX_TRANSPARENT flag
				return cp; 
			} 
		} 

		
		}
}
