namespace CYDARA
{
    partial class NewsFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrShow = new System.Windows.Forms.Timer(this.components);
            this.picClose = new System.Windows.Forms.PictureBox();
            this.lblcontent = new System.Windows.Forms.Label();
            this.lbltitle = new System.Windows.Forms.Label();
            this.lblleft = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // tmrShow
            // 
            this.tmrShow.Interval = 130;
            this.tmrShow.Tick += new System.EventHandler(this.tmrShow_Tick);
            // 
            // picClose
            // 
            this.picClose.Location = new System.Drawing.Point(248, 2);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(21, 20);
            this.picClose.TabIndex = 4;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            this.picClose.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.picClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // lblcontent
            // 
            this.lblcontent.AutoSize = true;
            this.lblcontent.BackColor = System.Drawing.Color.Transparent;
            this.lblcontent.Location = new System.Drawing.Point(12, 43);
            this.lblcontent.Name = "lblcontent";
            this.lblcontent.Size = new System.Drawing.Size(35, 12);
            this.lblcontent.TabIndex = 12;
            this.lblcontent.Text = "Label";
            // 
            // lbltitle
            // 
            this.lbltitle.AutoSize = true;
            this.lbltitle.BackColor = System.Drawing.Color.Transparent;
            this.lbltitle.Location = new System.Drawing.Point(92, 23);
            this.lbltitle.Name = "lbltitle";
            this.lbltitle.Size = new System.Drawing.Size(35, 12);
            this.lbltitle.TabIndex = 11;
            this.lbltitle.Text = "Label";
            // 
            // lblleft
            // 
            this.lblleft.AutoSize = true;
            this.lblleft.BackColor = System.Drawing.Color.Transparent;
            this.lblleft.Location = new System.Drawing.Point(12, 99);
            this.lblleft.Name = "lblleft";
            this.lblleft.Size = new System.Drawing.Size(35, 12);
            this.lblleft.TabIndex = 10;
            this.lblleft.Text = "Label";
            // 
            // NewsFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(271, 120);
            this.Controls.Add(this.lblcontent);
            this.Controls.Add(this.lbltitle);
            this.Controls.Add(this.lblleft);
            this.Controls.Add(this.picClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NewsFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "消息推送";
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Timer tmrShow;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.Label lblcontent;
        private System.Windows.Forms.Label lbltitle;
        private System.Windows.Forms.Label lblleft;
    }
}
