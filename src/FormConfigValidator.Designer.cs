namespace BmCom
{
    partial class FormConfigValidator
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigValidator));
            this.labelExplain1 = new System.Windows.Forms.Label();
            this.labelExplain2 = new System.Windows.Forms.Label();
            this.tbInput1 = new System.Windows.Forms.TextBox();
            this.tbInput2 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbEqual = new System.Windows.Forms.ComboBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelExplain1
            // 
            this.labelExplain1.AutoSize = true;
            this.labelExplain1.Location = new System.Drawing.Point(11, 65);
            this.labelExplain1.Name = "labelExplain1";
            this.labelExplain1.Size = new System.Drawing.Size(69, 13);
            this.labelExplain1.TabIndex = 1;
            this.labelExplain1.Text = "labelExplain1";
            // 
            // labelExplain2
            // 
            this.labelExplain2.AutoSize = true;
            this.labelExplain2.Location = new System.Drawing.Point(11, 15);
            this.labelExplain2.Name = "labelExplain2";
            this.labelExplain2.Size = new System.Drawing.Size(69, 13);
            this.labelExplain2.TabIndex = 2;
            this.labelExplain2.Text = "labelExplain2";
            // 
            // tbInput1
            // 
            this.tbInput1.Location = new System.Drawing.Point(11, 81);
            this.tbInput1.Name = "tbInput1";
            this.tbInput1.Size = new System.Drawing.Size(183, 20);
            this.tbInput1.TabIndex = 3;
            // 
            // tbInput2
            // 
            this.tbInput2.Location = new System.Drawing.Point(11, 31);
            this.tbInput2.Name = "tbInput2";
            this.tbInput2.Size = new System.Drawing.Size(181, 20);
            this.tbInput2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbEqual);
            this.panel1.Controls.Add(this.tbInput2);
            this.panel1.Controls.Add(this.labelExplain1);
            this.panel1.Controls.Add(this.tbInput1);
            this.panel1.Controls.Add(this.labelExplain2);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(229, 128);
            this.panel1.TabIndex = 6;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // cbEqual
            // 
            this.cbEqual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEqual.DropDownWidth = 280;
            this.cbEqual.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEqual.FormattingEnabled = true;
            this.cbEqual.Location = new System.Drawing.Point(198, 30);
            this.cbEqual.Name = "cbEqual";
            this.cbEqual.Size = new System.Drawing.Size(18, 21);
            this.cbEqual.TabIndex = 2;
            this.cbEqual.SelectedIndexChanged += new System.EventHandler(this.cbEqual_SelectedIndexChanged);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(166, 155);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(85, 155);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormConfigValidator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(257, 187);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfigValidator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Validator";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelExplain1;
        private System.Windows.Forms.Label labelExplain2;
        private System.Windows.Forms.TextBox tbInput1;
        private System.Windows.Forms.TextBox tbInput2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cbEqual;
    }
}
