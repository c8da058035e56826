namespace CYDARA.SocketFrm
{
    partial class PopNews
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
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
            this.lblcontent.AutoSize = false;
            this.lblcontent.BackColor = System.Drawing.Color.Transparent;
            this.lblcontent.Location = new System.Drawing.Point(21, 56);
            this.lblcontent.Name = "lblcontent";
            this.lblcontent.Size = new System.Drawing.Size(240, 100);
            this.lblcontent.TabIndex = 12;
            this.lblcontent.Text = "content";
            this.lblcontent.Click += new System.EventHandler(this.lblcontent_Click);
            this.lblcontent.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblcontent_MouseMove);
            this.lblcontent.MouseLeave += new System.EventHandler(this.lblcontent_MouseLeave);
            // 
            // lbltitle
            // 
            this.lbltitle.AutoSize = false;
            this.lbltitle.BackColor = System.Drawing.Color.Transparent;
            this.lbltitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbltitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbltitle.Location = new System.Drawing.Point(21, 31);
            this.lbltitle.Name = "lbltitle";
            this.lbltitle.Size = new System.Drawing.Size(240, 16);
            this.lbltitle.TabIndex = 11;
            this.lbltitle.Text = "title";
            this.lbltitle.Click += new System.EventHandler(this.lblcontent_Click);
            this.lbltitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblcontent_MouseMove);
            this.lbltitle.MouseLeave += new System.EventHandler(this.lblcontent_MouseLeave);
            // 
            // lblleft
            // 
            this.lblleft.AutoSize = true;
            this.lblleft.BackColor = System.Drawing.Color.Transparent;
            this.lblleft.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblleft.Location = new System.Drawing.Point(21, 159);
            this.lblleft.Name = "lblleft";
            this.lblleft.Size = new System.Drawing.Size(35, 12);
            this.lblleft.TabIndex = 10;
            this.lblleft.Text = "远帆培训网";
            this.lblleft.Click += new System.EventHandler(this.lblleft_Click);
            this.lblleft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblcontent_MouseMove);
            this.lblleft.MouseLeave += new System.EventHandler(this.lblcontent_MouseLeave);
            // 
            // PopNews
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(272, 180);
            this.Controls.Add(this.lblcontent);
            this.Controls.Add(this.lbltitle);
            this.Controls.Add(this.lblleft);
            this.Controls.Add(this.picClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PopNews";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "123";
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
