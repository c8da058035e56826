namespace CYDARA
{
    partial class SysPermFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysPermFrm));
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnAgree = new System.Windows.Forms.PictureBox();
            this.pnlPact = new System.Windows.Forms.Panel();
            this.pnlload = new System.Windows.Forms.Panel();
            this.lblComplete = new System.Windows.Forms.Label();
            this.Downloadbar = new UserControlEx.UserSliderBar();
            this.lbltage = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.pnlDefine = new System.Windows.Forms.Panel();
            this.lblE = new System.Windows.Forms.Label();
            this.lblD = new System.Windows.Forms.Label();
            this.lblC = new System.Windows.Forms.Label();
            this.lblB = new System.Windows.Forms.Label();
            this.lblA = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAgree)).BeginInit();
            this.pnlload.SuspendLayout();
            this.pnlDefine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(691, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(36, 30);
            this.btnClose.TabIndex = 3;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(120)))), ((int)(((byte)(205)))));
            this.lblTitle.Location = new System.Drawing.Point(94, 61);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(516, 21);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "远帆（自动化）培训网站用户课程批量授权开通协议";
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // btnAgree
            // 
            this.btnAgree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAgree.Location = new System.Drawing.Point(244, 405);
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Size = new System.Drawing.Size(239, 43);
            this.btnAgree.TabIndex = 6;
            this.btnAgree.TabStop = false;
            this.btnAgree.Click += new System.EventHandler(this.btnAgree_Click);
            this.btnAgree.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnAgree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // pnlPact
            // 
            this.pnlPact.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.pnlPact.Location = new System.Drawing.Point(40, 113);
            this.pnlPact.Name = "pnlPact";
            this.pnlPact.Size = new System.Drawing.Size(647, 258);
            this.pnlPact.TabIndex = 7;
            this.pnlPact.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // pnlload
            // 
            this.pnlload.BackColor = System.Drawing.Color.Transparent;
            this.pnlload.Controls.Add(this.lblComplete);
            this.pnlload.Controls.Add(this.Downloadbar);
            this.pnlload.Controls.Add(this.lbltage);
            this.pnlload.Controls.Add(this.lblname);
            this.pnlload.Controls.Add(this.pnlDefine);
            this.pnlload.Controls.Add(this.btnSave);
            this.pnlload.Location = new System.Drawing.Point(12, 36);
            this.pnlload.Name = "pnlload";
            this.pnlload.Size = new System.Drawing.Size(705, 468);
            this.pnlload.TabIndex = 8;
            this.pnlload.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // lblComplete
            // 
            this.lblComplete.AutoSize = true;
            this.lblComplete.ForeColor = System.Drawing.Color.Red;
            this.lblComplete.Location = new System.Drawing.Point(230, 336);
            this.lblComplete.Name = "lblComplete";
            this.lblComplete.Size = new System.Drawing.Size(233, 12);
            this.lblComplete.TabIndex = 22;
            this.lblComplete.Text = "批量授权已经下载完成，请点击确认按钮。";
            this.lblComplete.Visible = false;
            // 
            // Downloadbar
            // 
            this.Downloadbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Downloadbar.BackgroundImage")));
            this.Downloadbar.CurrentValue = 0;
            this.Downloadbar.Location = new System.Drawing.Point(28, 367);
            this.Downloadbar.Name = "Downloadbar";
            this.Downloadbar.Size = new System.Drawing.Size(620, 10);
            this.Downloadbar.SliderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Downloadbar.SlierImage = null;
            this.Downloadbar.TabIndex = 21;
            this.Downloadbar.Visible = false;
            // 
            // lbltage
            // 
            this.lbltage.AutoSize = true;
            this.lbltage.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lbltage.Location = new System.Drawing.Point(533, 336);
            this.lbltage.Name = "lbltage";
            this.lbltage.Size = new System.Drawing.Size(71, 12);
            this.lbltage.TabIndex = 19;
            this.lbltage.Text = "链接中...";
            this.lbltage.Visible = false;
            // 
            // lblname
            // 
            this.lblname.AutoSize = true;
            this.lblname.ForeColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblname.Location = new System.Drawing.Point(26, 336);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(131, 12);
            this.lblname.TabIndex = 19;
            this.lblname.Text = "正在链接服务器...";
            this.lblname.Visible = false;
            // 
            // pnlDefine
            // 
            this.pnlDefine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.pnlDefine.Controls.Add(this.lblE);
            this.pnlDefine.Controls.Add(this.lblD);
            this.pnlDefine.Controls.Add(this.lblC);
            this.pnlDefine.Controls.Add(this.lblB);
            this.pnlDefine.Controls.Add(this.lblA);
            this.pnlDefine.Location = new System.Drawing.Point(28, 34);
            this.pnlDefine.Name = "pnlDefine";
            this.pnlDefine.Size = new System.Drawing.Size(647, 258);
            this.pnlDefine.TabIndex = 15;
            this.pnlDefine.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // lblE
            // 
            this.lblE.AutoSize = true;
            this.lblE.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblE.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblE.Location = new System.Drawing.Point(65, 154);
            this.lblE.Name = "lblE";
            this.lblE.Size = new System.Drawing.Size(174, 12);
            this.lblE.TabIndex = 2;
            this.lblE.Text = "仍需要您联网才能正常观看。";
            this.lblE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // lblD
            // 
            this.lblD.AutoSize = true;
            this.lblD.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblD.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblD.Location = new System.Drawing.Point(176, 123);
            this.lblD.Name = "lblD";
            this.lblD.Size = new System.Drawing.Size(382, 12);
            this.lblD.TabIndex = 2;
            this.lblD.Text = "在首次批量授权服务开通之日后，新发布的课程，第一次观看学习";
            this.lblD.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // lblC
            // 
            this.lblC.AutoSize = true;
            this.lblC.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(173)))), ((int)(((byte)(5)))));
            this.lblC.Location = new System.Drawing.Point(117, 123);
            this.lblC.Name = "lblC";
            this.lblC.Size = new System.Drawing.Size(44, 12);
            this.lblC.TabIndex = 1;
            this.lblC.Text = "提示：";
            this.lblC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // lblB
            // 
            this.lblB.AutoSize = true;
            this.lblB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.lblB.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblB.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblB.Location = new System.Drawing.Point(65, 92);
            this.lblB.Name = "lblB";
            this.lblB.Size = new System.Drawing.Size(187, 12);
            this.lblB.TabIndex = 0;
            this.lblB.Text = "有已发布课程的离线观看授权。";
            this.lblB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // lblA
            // 
            this.lblA.AutoSize = true;
            this.lblA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.lblA.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblA.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblA.Location = new System.Drawing.Point(117, 63);
            this.lblA.Name = "lblA";
            this.lblA.Size = new System.Drawing.Size(434, 12);
            this.lblA.TabIndex = 0;
            this.lblA.Text = "课程批量离线观看授权服务已经开通，在点击“确定”后，您将下载远帆所";
            this.lblA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            // 
            // btnSave
            // 
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.Location = new System.Drawing.Point(314, 375);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 36);
            this.btnSave.TabIndex = 14;
            this.btnSave.TabStop = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // SysPermFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(729, 516);
            this.Controls.Add(this.pnlload);
            this.Controls.Add(this.pnlPact);
            this.Controls.Add(this.btnAgree);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SysPermFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "下载授权码";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysPermFrm_MouseDown);
            this.Load += new System.EventHandler(this.SysPermFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAgree)).EndInit();
            this.pnlload.ResumeLayout(false);
            this.pnlload.PerformLayout();
            this.pnlDefine.ResumeLayout(false);
            this.pnlDefine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox btnClose;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox btnAgree;
        private System.Windows.Forms.Panel pnlPact;
        private System.Windows.Forms.Panel pnlload;
        private System.Windows.Forms.Panel pnlDefine;
        private System.Windows.Forms.Label lblE;
        private System.Windows.Forms.Label lblD;
        private System.Windows.Forms.Label lblC;
        private System.Windows.Forms.Label lblB;
        private System.Windows.Forms.Label lblA;
        private System.Windows.Forms.PictureBox btnSave;
        private System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Label lbltage;
        private UserControlEx.UserSliderBar Downloadbar;
        private System.Windows.Forms.Label lblComplete;
    }
}
