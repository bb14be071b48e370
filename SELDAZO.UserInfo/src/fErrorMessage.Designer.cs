namespace SELDAZO.UserInfo
{
    partial class fErrorMessage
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
            this.splitter = new System.Windows.Forms.SplitContainer();
            this.textError = new System.Windows.Forms.TextBox();
            this.pButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDetail = new System.Windows.Forms.Button();
            this.picError = new System.Windows.Forms.PictureBox();
            this.textDetail = new System.Windows.Forms.TextBox();
            this.splitter.Panel1.SuspendLayout();
            this.splitter.Panel2.SuspendLayout();
            this.splitter.SuspendLayout();
            this.pButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picError)).BeginInit();
            this.SuspendLayout();
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitter.IsSplitterFixed = true;
            this.splitter.Location = new System.Drawing.Point(0, 0);
            this.splitter.Name = "splitter";
            this.splitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitter.Panel1
            // 
            this.splitter.Panel1.Controls.Add(this.textError);
            this.splitter.Panel1.Controls.Add(this.pButtons);
            this.splitter.Panel1.Controls.Add(this.picError);
            // 
            // splitter.Panel2
            // 
            this.splitter.Panel2.Controls.Add(this.textDetail);
            this.splitter.Panel2Collapsed = true;
            this.splitter.Size = new System.Drawing.Size(442, 176);
            this.splitter.SplitterDistance = 151;
            this.splitter.TabIndex = 0;
            // 
            // textError
            // 
            this.textError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textError.Location = new System.Drawing.Point(81, 0);
            this.textError.Multiline = true;
            this.textError.Name = "textError";
            this.textError.ReadOnly = true;
            this.textError.Size = new System.Drawing.Size(361, 134);
            this.textError.TabIndex = 2;
            // 
            // pButtons
            // 
            this.pButtons.Controls.Add(this.btnOK);
            this.pButtons.Controls.Add(this.btnDetail);
            this.pButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pButtons.Location = new System.Drawing.Point(81, 134);
            this.pButtons.Name = "pButtons";
            this.pButtons.Size = new System.Drawing.Size(361, 42);
            this.pButtons.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(274, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnDetail
            // 
            this.btnDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDetail.Location = new System.Drawing.Point(6, 9);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(75, 23);
            this.btnDetail.TabIndex = 0;
            this.btnDetail.Text = "&Detail >>";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // picError
            // 
            this.picError.Dock = System.Windows.Forms.DockStyle.Left;
            this.picError.Image = Resource.error;
            this.picError.Location = new System.Drawing.Point(0, 0);
            this.picError.Name = "picError";
            this.picError.Size = new System.Drawing.Size(81, 176);
            this.picError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picError.TabIndex = 0;
            this.picError.TabStop = false;
            // 
            // textDetail
            // 
            this.textDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textDetail.Location = new System.Drawing.Point(0, 0);
            this.textDetail.Multiline = true;
            this.textDetail.Name = "textDetail";
            this.textDetail.ReadOnly = true;
            this.textDetail.Size = new System.Drawing.Size(150, 46);
            this.textDetail.TabIndex = 0;
            // 
            // fErrorMessage
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(442, 176);
            this.Controls.Add(this.splitter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(450, 200);
            this.Name = "fErrorMessage";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ErrorMessage";
            this.Load += new System.EventHandler(this.fErrorMessage_Load);
            this.splitter.Panel1.ResumeLayout(false);
            this.splitter.Panel1.PerformLayout();
            this.splitter.Panel2.ResumeLayout(false);
            this.splitter.Panel2.PerformLayout();
            this.splitter.ResumeLayout(false);
            this.pButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picError)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitter;
        private System.Windows.Forms.Panel pButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnDetail;
        private System.Windows.Forms.TextBox textError;
        private System.Windows.Forms.TextBox textDetail;
        public System.Windows.Forms.PictureBox picError;
    }
}
