namespace CYDARA
{
    partial class SysEvalFrm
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
            this.txtContent = new System.Windows.Forms.TextBox();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.rb_1 = new System.Windows.Forms.RadioButton();
            this.pic2 = new System.Windows.Forms.PictureBox();
            this.rb_2 = new System.Windows.Forms.RadioButton();
            this.pic3 = new System.Windows.Forms.PictureBox();
            this.rb_3 = new System.Windows.Forms.RadioButton();
            this.pic4 = new System.Windows.Forms.PictureBox();
            this.rb_4 = new System.Windows.Forms.RadioButton();
            this.pic5 = new System.Windows.Forms.PictureBox();
            this.rb_5 = new System.Windows.Forms.RadioButton();
            this.btnQuit = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // txtContent
            // 
            this.txtContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtContent.Location = new System.Drawing.Point(47, 177);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(458, 115);
            this.txtContent.TabIndex = 41;
            // 
            // lblTitle1
            // 
            this.lblTitle1.AutoSize = true;
            this.lblTitle1.BackColor = System.Drawing.Color.FromArgb(245, 247, 249);
            this.lblTitle1.Location = new System.Drawing.Point(45, 149);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(113, 12);
            this.lblTitle1.TabIndex = 39;
            this.lblTitle1.Text = "输入您的评价内容：";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(245, 247, 249);
            this.lblTitle.Location = new System.Drawing.Point(45, 86);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(41, 12);
            this.lblTitle.TabIndex = 40;
            this.lblTitle.Text = "评分：";
            // 
            // pic1
            // 
            this.pic1.Location = new System.Drawing.Point(489, 84);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(16, 17);
            this.pic1.TabIndex = 37;
            this.pic1.TabStop = false;
            // 
            // rb_1
            // 
            this.rb_1.AutoSize = true;
            this.rb_1.BackColor = System.Drawing.Color.Transparent;
            this.rb_1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_1.Location = new System.Drawing.Point(471, 86);
            this.rb_1.Name = "rb_1";
            this.rb_1.Size = new System.Drawing.Size(14, 13);
            this.rb_1.TabIndex = 35;
            this.rb_1.TabStop = true;
            this.rb_1.UseVisualStyleBackColor = false;
            // 
            // pic2
            // 
            this.pic2.Location = new System.Drawing.Point(417, 84);
            this.pic2.Name = "pic2";
            this.pic2.Size = new System.Drawing.Size(31, 17);
            this.pic2.TabIndex = 38;
            this.pic2.TabStop = false;
            // 
            // rb_2
            // 
            this.rb_2.AutoSize = true;
            this.rb_2.BackColor = System.Drawing.Color.Transparent;
            this.rb_2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_2.Location = new System.Drawing.Point(399, 86);
            this.rb_2.Name = "rb_2";
            this.rb_2.Size = new System.Drawing.Size(14, 13);
            this.rb_2.TabIndex = 36;
            this.rb_2.TabStop = true;
            this.rb_2.UseVisualStyleBackColor = false;
            // 
            // pic3
            // 
            this.pic3.Location = new System.Drawing.Point(330, 84);
            this.pic3.Name = "pic3";
            this.pic3.Size = new System.Drawing.Size(49, 17);
            this.pic3.TabIndex = 34;
            this.pic3.TabStop = false;
            // 
            // rb_3
            // 
            this.rb_3.AutoSize = true;
            this.rb_3.BackColor = System.Drawing.Color.Transparent;
            this.rb_3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_3.Location = new System.Drawing.Point(312, 86);
            this.rb_3.Name = "rb_3";
            this.rb_3.Size = new System.Drawing.Size(14, 13);
            this.rb_3.TabIndex = 33;
            this.rb_3.TabStop = true;
            this.rb_3.UseVisualStyleBackColor = false;
            // 
            // pic4
            // 
            this.pic4.Location = new System.Drawing.Point(226, 84);
            this.pic4.Name = "pic4";
            this.pic4.Size = new System.Drawing.Size(69, 17);
            this.pic4.TabIndex = 32;
            this.pic4.TabStop = false;
            // 
            // rb_4
            // 
            this.rb_4.AutoSize = true;
            this.rb_4.BackColor = System.Drawing.Color.Transparent;
            this.rb_4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_4.Location = new System.Drawing.Point(208, 86);
            this.rb_4.Name = "rb_4";
            this.rb_4.Size = new System.Drawing.Size(14, 13);
            this.rb_4.TabIndex = 31;
            this.rb_4.TabStop = true;
            this.rb_4.UseVisualStyleBackColor = false;
            // 
            // pic5
            // 
            this.pic5.Location = new System.Drawing.Point(104, 84);
            this.pic5.Name = "pic5";
            this.pic5.Size = new System.Drawing.Size(88, 17);
            this.pic5.TabIndex = 30;
            this.pic5.TabStop = false;
            // 
            // rb_5
            // 
            this.rb_5.AutoSize = true;
            this.rb_5.BackColor = System.Drawing.Color.Transparent;
            this.rb_5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rb_5.Location = new System.Drawing.Point(87, 86);
            this.rb_5.Name = "rb_5";
            this.rb_5.Size = new System.Drawing.Size(14, 13);
            this.rb_5.TabIndex = 29;
            this.rb_5.TabStop = true;
            this.rb_5.UseVisualStyleBackColor = false;
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(450, 344);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(81, 22);
            this.btnQuit.TabIndex = 28;
            this.btnQuit.TabStop = false;
            this.btnQuit.Click += new System.EventHandler(this.btnClose_Click);
            this.btnQuit.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnQuit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(363, 344);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(81, 22);
            this.btnSave.TabIndex = 27;
            this.btnSave.TabStop = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Location = new System.Drawing.Point(517, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(21, 21);
            this.btnClose.TabIndex = 26;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.btnClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_MouseMove);
            // 
            // SysEvalFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(546, 375);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.lblTitle1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pic1);
            this.Controls.Add(this.rb_1);
            this.Controls.Add(this.pic2);
            this.Controls.Add(this.rb_2);
            this.Controls.Add(this.pic3);
            this.Controls.Add(this.rb_3);
            this.Controls.Add(this.pic4);
            this.Controls.Add(this.rb_4);
            this.Controls.Add(this.pic5);
            this.Controls.Add(this.rb_5);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SysEvalFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户评论";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SysEvalFrm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtContent;
        private System.Windows.Forms.Label lblTitle1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.RadioButton rb_1;
        private System.Windows.Forms.PictureBox pic2;
        private System.Windows.Forms.RadioButton rb_2;
        private System.Windows.Forms.PictureBox pic3;
        private System.Windows.Forms.RadioButton rb_3;
        private System.Windows.Forms.PictureBox pic4;
        private System.Windows.Forms.RadioButton rb_4;
        private System.Windows.Forms.PictureBox pic5;
        private System.Windows.Forms.RadioButton rb_5;
        private System.Windows.Forms.PictureBox btnQuit;
        private System.Windows.Forms.PictureBox btnSave;
        private System.Windows.Forms.PictureBox btnClose;
    }
}
