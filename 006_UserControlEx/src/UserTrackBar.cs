/*
 * Implements a horizontal slider: a thumb picture box rides over a thin panel whose part left of
 * the thumb is filled with the slider color. Left-button mouse events on the thumb or the control
 * map the pointer x to a value in minimum..maximum over a track of Width - 13 px, then move the
 * thumb, repaint the fill and raise Slider. Setting CurrentValue runs the inverse mapping in
 * DrawSilderBar unless a left press is active, and resizing redraws the same way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UserControlEx
{
	public class UserTrackBar : UserControl
	{
		private IContainer components;

		private PictureBox btnMobile;

		public int minimum;

		private Panel panelBorder;

		private int _cValue;

		//鼠标是否正在拖动
		private bool _moving = false;

		//是否正在按下PICUTRE
		private bool _downByPic = false;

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
			this.btnMobile = new System.Windows.Forms.PictureBox();
			this.panelBorder = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.btnMobile)).BeginInit();
			this.SuspendLayout();
			// 
			// btnMobile
			// 
			this.btnMobile.BackColor = System.Drawing.Color.FromArgb(54,54,54);
			this.btnMobile.Location = new System.Drawing.Point(3, 0);
			this.btnMobile.Name = "btnMobile";
			this.btnMobile.Size = new System.Drawing.Size(13, 13);
			this.btnMobile.TabIndex = 2;
			this.btnMobile.TabStop = false;
			this.btnMobile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
			this.btnMobile.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMoving);
			this.btnMobile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
			// 
			// panelBorder
			// 
			this.panelBorder.BackColor = System.Drawing.Color.FromArgb(54, 54, 54);
			this.panelBorder.Location = new System.Drawing.Point(0, 5);
			this.panelBorder.Name = "panelBorder";
			this.panelBorder.Size = new System.Drawing.Size(100, 4);
			this.panelBorder.TabIndex = 1;
			this.panelBorder.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBorder_Paint);
			this.panelBorder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
			this.panelBorder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
			// 
			// UserSilder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(16, 16, 16);
			this.Controls.Add(this.btnMobile);
			this.Controls.Add(this.panelBorder);
			this.Name = "UserSilder";
			this.Size = new System.Drawing.Size(106, 13);
			this.SizeChanged += new System.EventHandler(this.UserSilder_SizeChanged);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMoving);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);

			((System.ComponentModel.ISupportInitialize)(this.btnMobile)).EndInit();
			this.ResumeLayout(false);
		}

		[Browsable(true)]
		[Description("自定义事件")]
		public event SilderOnSilder Slider;

		//最大值用double超过double.MaxValue无意义
		public double maximum = 10;

		private Color sliderColor = Color.FromArgb(17, 86, 151);

		public UserTrackBar()
		{
			InitializeComponent();
		}

		private void MouseMoving(object sender, MouseEventArgs e)
		{
			//鼠标没有处于左键按下
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			//鼠标移动的时候设置当前页面滑动的长度
			int thisLeft;
			//如果是Pictrue中触发事件
			if (sender is PictureBox)
			{
				// Thumb events report X relative to the thumb, so its Left is added to get a
				// control-relative x.
				thisLeft = ((PictureBox)sender).Left + e.X;
			}
			else
			{
				//如果是整个UserControl触发事件
				thisLeft = e.X;
			}
			//判断如果小于或者大于UserControl的边界那么不处理
			if (thisLeft < 0)
			{
				return;
			}
			// The thumb must stay inside the control: at Width 106 with a 13 px thumb, any x above
			// 93 is ignored.
			if (thisLeft > this.Width - btnMobile.Width)
			{
				return;
			}
			//计算当前鼠标位置
			double tempLength =this.Width - 13;
			//比例尺
			double scale = (maximum - minimum) / tempLength;
			//相对最大值
			double aValue = minimum + scale * Convert.ToDouble(thisLeft);
			// Convert.ToInt32 rounds to nearest, halves to even. With Width 106 the track is 93
			// px, so at range 0..10 and thisLeft 46 the value is 4.946, stored as 5.
			_cValue = Convert.ToInt32(aValue);
			// The thumb follows the pixel, not the rounded value, so it does not snap to steps
			// while dragging.
			btnMobile.Left = thisLeft;

			//控制底部滑动条
			Graphics g = panelBorder.CreateGraphics();
			g.Clear(Color.FromArgb(54,54,54));
			SolidBrush rb = new SolidBrush(sliderColor); 
			g.FillRectangle(rb, 0, 0, thisLeft, panelBorder.Height);
			rb.Dispose();
			g.Dispose();
			//触发事件
			OnSilder(true);
		}

		private void DrawSilderBar()
		{
			// Uses the same fixed 13 px margin as MouseMoving so both mappings agree.
			double tempLength = this.Width - 13;
			//比例尺
			double scale =  (maximum - minimum) / tempLength;
			// This is the inverse of the drag mapping: value 5 of 0..10 on a 93 px track gives 46.5,
			// placed at 46 because halves round to even.
			double xLength = (_cValue - minimum) / scale;
			// Values at or below the minimum pin the thumb to the left edge.
			if (xLength > 0)
			{
				btnMobile.Left = Convert.ToInt32(xLength);
			}
			else
			{
				xLength = 0;
				btnMobile.Left = 0;
			}

			//控制底部滑动条
			Graphics g = panelBorder.CreateGraphics();
			g.Clear(Color.FromArgb(54, 54, 54));
			SolidBrush rb = new SolidBrush(sliderColor); 
			g.FillRectangle(rb, 0, 0, Convert.ToInt32(xLength), panelBorder.Height);
			rb.Dispose();
			g.Dispose();
		}

		[Browsable(true)]
		[Description("显示的滑动图片")]
		public Image SlierImage { 
			get{
				return btnMobile.Image;
			}
			set{
				btnMobile.Image=value;
				// A null image leaves the thumb's size and place unchanged; otherwise the thumb
				// takes the image's size and is centred vertically.
				if (value==null)return;
					btnMobile.Width = value.Width;
					btnMobile.Height = value.Height;
					btnMobile.Top = (this.Height - value.Height)/2;
					
				}
		}

		[Browsable(true)]
		[Description("背景颜色")]
		public Color SliderColor { 
			get{
				return sliderColor;
			}
			set{
				// No repaint is requested, so the new color shows only at the next drawing.
				sliderColor=value;
				}
		}

		public void CurrentSetRange(int minValue, double maxValue)
		{
			// Only the range is stored; set CurrentValue afterwards to move the thumb.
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
				_cValue = value;
				// While the left button is held the drag owns the thumb position, so only the
				// value is stored.
				if (!_moving)
				{
					DrawSilderBar();
				}
			}
		}

		private void button_MouseDown(object sender, MouseEventArgs e)
		{
			//鼠标左键按下才进行
			if (e.Button == MouseButtons.Left)
			{
				_moving = true;
			}
			_downByPic = !(sender == this);
		}

		private void button_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				_moving = false;
			}
			// Running the move handler on release applies the final pointer position and raises
			// Slider once more.
			MouseMoving(sender, e);
		}

		protected virtual void OnSilder(bool IsMouse)
		{
			if (Slider != null)
			{
				// This control raises Slider only from MouseMoving, always with true.
				Slider(this,new SilderEventArgs(IsMouse));
			}
		}

		private void UserSilder_SizeChanged(object sender, EventArgs e)
		{
			DrawSilderBar();
		}

		private void panelBorder_Paint(object sender, PaintEventArgs e)
		{
			//控制底部滑动条
			Graphics g = panelBorder.CreateGraphics();
			g.Clear(Color.FromArgb(54, 54, 54));
			SolidBrush rb = new SolidBrush(sliderColor);
			// The fill width comes from the thumb's current Left, so a repaint keeps the bar in
			// step with the thumb.
			g.FillRectangle(rb, 0, 0, btnMobile.Left, panelBorder.Height);
			rb.Dispose();
			g.Dispose();
		}
	}
}
