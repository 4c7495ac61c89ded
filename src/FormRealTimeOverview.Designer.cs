namespace BmCom
{
	partial class FormRealTimeOverview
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

		private void InitializeComponent()
		{
			this.labelHint = new System.Windows.Forms.Label();
			this.panelViewers = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// labelHint
			// 
			this.labelHint.BackColor = System.Drawing.SystemColors.Info;
			this.labelHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelHint.Location = new System.Drawing.Point(0, 0);
			this.labelHint.Name = "labelHint";
			this.labelHint.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
			this.labelHint.Size = new System.Drawing.Size(896, 26);
			this.labelHint.TabIndex = 1;
			this.labelHint.Text = "Drag the viewers";
			this.labelHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelViewers
			// 
			this.panelViewers.AutoScroll = true;
			this.panelViewers.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.panelViewers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelViewers.Location = new System.Drawing.Point(0, 26);
			this.panelViewers.Name = "panelViewers";
			this.panelViewers.Size = new System.Drawing.Size(896, 574);
			this.panelViewers.TabIndex = 0;
			// 
			// FormRealTimeOverview
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(896, 600);
			this.Controls.Add(this.panelViewers);
			this.Controls.Add(this.labelHint);
			this.Name = "FormRealTimeOverview";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Real-time monitor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRealTimeOverview_FormClosing);
			this.Load += new System.EventHandler(this.FormRealTimeOverview_Load);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label labelHint;
		private System.Windows.Forms.Panel panelViewers;
	}
}
