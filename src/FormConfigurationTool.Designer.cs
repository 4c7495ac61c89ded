namespace BmCom
{
    partial class FormConfigurationTool
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigurationTool));
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelBarCodeRewind = new System.Windows.Forms.Label();
            this.tbBarCodeRewind = new System.Windows.Forms.TextBox();
            this.labelBarcodeQuestions = new System.Windows.Forms.Label();
            this.btnAddNew = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.dgvQuestions = new System.Windows.Forms.DataGridView();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.characterCountIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pointOfTimeIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.repeatCountIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stopTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sortOrderDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.informationCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.explainDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataSetBm1 = new DataSetBm();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.labelBioMixerProperties = new System.Windows.Forms.Label();
            this.cbEBV = new System.Windows.Forms.CheckBox();
            this.btnEditPassword = new System.Windows.Forms.Button();
            this.btnEditEBV = new System.Windows.Forms.Button();
            this.tbMixerPassword = new System.Windows.Forms.TextBox();
            this.labelWildCard = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelIdentity = new System.Windows.Forms.Label();
            this.tbWildcard = new System.Windows.Forms.TextBox();
            this.tbMixerIdentity = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetBm1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelBarCodeRewind);
            this.panel1.Controls.Add(this.tbBarCodeRewind);
            this.panel1.Controls.Add(this.labelBarcodeQuestions);
            this.panel1.Controls.Add(this.btnAddNew);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Controls.Add(this.dgvQuestions);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnMoveUp);
            this.panel1.Controls.Add(this.btnMoveDown);
            this.panel1.Controls.Add(this.labelBioMixerProperties);
            this.panel1.Controls.Add(this.cbEBV);
            this.panel1.Controls.Add(this.btnEditPassword);
            this.panel1.Controls.Add(this.btnEditEBV);
            this.panel1.Controls.Add(this.tbMixerPassword);
            this.panel1.Controls.Add(this.labelWildCard);
            this.panel1.Controls.Add(this.labelPassword);
            this.panel1.Controls.Add(this.labelIdentity);
            this.panel1.Controls.Add(this.tbWildcard);
            this.panel1.Controls.Add(this.tbMixerIdentity);
            this.panel1.Location = new System.Drawing.Point(18, 18);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(689, 688);
            this.panel1.TabIndex = 0;
            // 
            // labelBarCodeRewind
            // 
            this.labelBarCodeRewind.AutoSize = true;
            this.labelBarCodeRewind.Location = new System.Drawing.Point(56, 187);
            this.labelBarCodeRewind.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBarCodeRewind.Name = "labelBarCodeRewind";
            this.labelBarCodeRewind.Size = new System.Drawing.Size(162, 20);
            this.labelBarCodeRewind.TabIndex = 35;
            this.labelBarCodeRewind.Text = "Barcode rewind string";
            // 
            // tbBarCodeRewind
            // 
            this.tbBarCodeRewind.Location = new System.Drawing.Point(266, 184);
            this.tbBarCodeRewind.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbBarCodeRewind.MaxLength = 8;
            this.tbBarCodeRewind.Name = "tbBarCodeRewind";
            this.tbBarCodeRewind.Size = new System.Drawing.Size(232, 26);
            this.tbBarCodeRewind.TabIndex = 34;
            // 
            // labelBarcodeQuestions
            // 
            this.labelBarcodeQuestions.AutoSize = true;
            this.labelBarcodeQuestions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBarcodeQuestions.Location = new System.Drawing.Point(56, 359);
            this.labelBarcodeQuestions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBarcodeQuestions.Name = "labelBarcodeQuestions";
            this.labelBarcodeQuestions.Size = new System.Drawing.Size(176, 20);
            this.labelBarcodeQuestions.TabIndex = 33;
            this.labelBarcodeQuestions.Text = "Barcode Questions:";
            // 
            // btnAddNew
            // 
            this.btnAddNew.Location = new System.Drawing.Point(507, 384);
            this.btnAddNew.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(120, 45);
            this.btnAddNew.TabIndex = 28;
            this.btnAddNew.Text = "Add New";
            this.btnAddNew.UseVisualStyleBackColor = true;
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(507, 491);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(120, 45);
            this.btnRemove.TabIndex = 30;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // dgvQuestions
            // 
            this.dgvQuestions.AllowUserToAddRows = false;
            this.dgvQuestions.AllowUserToDeleteRows = false;
            this.dgvQuestions.AllowUserToResizeColumns = false;
            this.dgvQuestions.AllowUserToResizeRows = false;
            this.dgvQuestions.AutoGenerateColumns = false;
            this.dgvQuestions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvQuestions.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgvQuestions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQuestions.ColumnHeadersVisible = false;
            this.dgvQuestions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.characterCountIdDataGridViewTextBoxColumn,
            this.pointOfTimeIdDataGridViewTextBoxColumn,
            this.repeatCountIdDataGridViewTextBoxColumn,
            this.startTextDataGridViewTextBoxColumn,
            this.stopTextDataGridViewTextBoxColumn,
            this.sortOrderDataGridViewTextBoxColumn,
            this.informationCodeDataGridViewTextBoxColumn,
            this.explainDataGridViewTextBoxColumn});
            this.dgvQuestions.DataMember = "BarCodeQuestion";
            this.dgvQuestions.DataSource = this.dataSetBm1;
            this.dgvQuestions.Location = new System.Drawing.Point(60, 384);
            this.dgvQuestions.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgvQuestions.MultiSelect = false;
            this.dgvQuestions.Name = "dgvQuestions";
            this.dgvQuestions.ReadOnly = true;
            this.dgvQuestions.RowHeadersVisible = false;
            this.dgvQuestions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvQuestions.Size = new System.Drawing.Size(438, 257);
            this.dgvQuestions.TabIndex = 27;
            this.dgvQuestions.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQuestions_CellDoubleClick);
            this.dgvQuestions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvQuestions_KeyDown);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.ReadOnly = true;
            this.idDataGridViewTextBoxColumn.Visible = false;
            // 
            // characterCountIdDataGridViewTextBoxColumn
            // 
            this.characterCountIdDataGridViewTextBoxColumn.DataPropertyName = "CharacterCountId";
            this.characterCountIdDataGridViewTextBoxColumn.HeaderText = "CharacterCountId";
            this.characterCountIdDataGridViewTextBoxColumn.Name = "characterCountIdDataGridViewTextBoxColumn";
            this.characterCountIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.characterCountIdDataGridViewTextBoxColumn.Visible = false;
            // 
            // pointOfTimeIdDataGridViewTextBoxColumn
            // 
            this.pointOfTimeIdDataGridViewTextBoxColumn.DataPropertyName = "PointOfTimeId";
            this.pointOfTimeIdDataGridViewTextBoxColumn.HeaderText = "PointOfTimeId";
            this.pointOfTimeIdDataGridViewTextBoxColumn.Name = "pointOfTimeIdDataGridViewTextBoxColumn";
            this.pointOfTimeIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.pointOfTimeIdDataGridViewTextBoxColumn.Visible = false;
            // 
            // repeatCountIdDataGridViewTextBoxColumn
            // 
            this.repeatCountIdDataGridViewTextBoxColumn.DataPropertyName = "RepeatCountId";
            this.repeatCountIdDataGridViewTextBoxColumn.HeaderText = "RepeatCountId";
            this.repeatCountIdDataGridViewTextBoxColumn.Name = "repeatCountIdDataGridViewTextBoxColumn";
            this.repeatCountIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.repeatCountIdDataGridViewTextBoxColumn.Visible = false;
            // 
            // startTextDataGridViewTextBoxColumn
            // 
            this.startTextDataGridViewTextBoxColumn.DataPropertyName = "StartText";
            this.startTextDataGridViewTextBoxColumn.HeaderText = "StartText";
            this.startTextDataGridViewTextBoxColumn.Name = "startTextDataGridViewTextBoxColumn";
            this.startTextDataGridViewTextBoxColumn.ReadOnly = true;
            this.startTextDataGridViewTextBoxColumn.Visible = false;
            // 
            // stopTextDataGridViewTextBoxColumn
            // 
            this.stopTextDataGridViewTextBoxColumn.DataPropertyName = "StopText";
            this.stopTextDataGridViewTextBoxColumn.HeaderText = "StopText";
            this.stopTextDataGridViewTextBoxColumn.Name = "stopTextDataGridViewTextBoxColumn";
            this.stopTextDataGridViewTextBoxColumn.ReadOnly = true;
            this.stopTextDataGridViewTextBoxColumn.Visible = false;
            // 
            // sortOrderDataGridViewTextBoxColumn
            // 
            this.sortOrderDataGridViewTextBoxColumn.DataPropertyName = "SortOrder";
            this.sortOrderDataGridViewTextBoxColumn.HeaderText = "SortOrder";
            this.sortOrderDataGridViewTextBoxColumn.Name = "sortOrderDataGridViewTextBoxColumn";
            this.sortOrderDataGridViewTextBoxColumn.ReadOnly = true;
            this.sortOrderDataGridViewTextBoxColumn.Visible = false;
            // 
            // informationCodeDataGridViewTextBoxColumn
            // 
            this.informationCodeDataGridViewTextBoxColumn.DataPropertyName = "InformationCode";
            this.informationCodeDataGridViewTextBoxColumn.HeaderText = "InformationCode";
            this.informationCodeDataGridViewTextBoxColumn.Name = "informationCodeDataGridViewTextBoxColumn";
            this.informationCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.informationCodeDataGridViewTextBoxColumn.Visible = false;
            // 
            // explainDataGridViewTextBoxColumn
            // 
            this.explainDataGridViewTextBoxColumn.DataPropertyName = "Explain";
            this.explainDataGridViewTextBoxColumn.HeaderText = "Explain";
            this.explainDataGridViewTextBoxColumn.Name = "explainDataGridViewTextBoxColumn";
            this.explainDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dataSetBm1
            // 
            this.dataSetBm1.DataSetName = "DataSetBm";
            this.dataSetBm1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(507, 437);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(120, 45);
            this.btnEdit.TabIndex = 29;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Font = new System.Drawing.Font("Wingdings 3", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnMoveUp.Location = new System.Drawing.Point(507, 545);
            this.btnMoveUp.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(120, 42);
            this.btnMoveUp.TabIndex = 31;
            this.btnMoveUp.Text = "h";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Font = new System.Drawing.Font("Wingdings 3", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnMoveDown.Location = new System.Drawing.Point(507, 596);
            this.btnMoveDown.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(120, 45);
            this.btnMoveDown.TabIndex = 32;
            this.btnMoveDown.Text = "i";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // labelBioMixerProperties
            // 
            this.labelBioMixerProperties.AutoSize = true;
            this.labelBioMixerProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBioMixerProperties.Location = new System.Drawing.Point(56, 28);
            this.labelBioMixerProperties.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBioMixerProperties.Name = "labelBioMixerProperties";
            this.labelBioMixerProperties.Size = new System.Drawing.Size(182, 20);
            this.labelBioMixerProperties.TabIndex = 26;
            this.labelBioMixerProperties.Text = "BioMixer Properties:";
            // 
            // cbEBV
            // 
            this.cbEBV.AutoSize = true;
            this.cbEBV.Location = new System.Drawing.Point(60, 291);
            this.cbEBV.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbEBV.Name = "cbEBV";
            this.cbEBV.Size = new System.Drawing.Size(313, 24);
            this.cbEBV.TabIndex = 21;
            this.cbEBV.Text = "Include EBV (Estimated Blood Volume)";
            this.cbEBV.UseVisualStyleBackColor = true;
            this.cbEBV.CheckedChanged += new System.EventHandler(this.cbEBV_CheckedChanged);
            // 
            // btnEditPassword
            // 
            this.btnEditPassword.Location = new System.Drawing.Point(507, 94);
            this.btnEditPassword.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnEditPassword.Name = "btnEditPassword";
            this.btnEditPassword.Size = new System.Drawing.Size(120, 45);
            this.btnEditPassword.TabIndex = 19;
            this.btnEditPassword.Text = "Edit";
            this.btnEditPassword.UseVisualStyleBackColor = true;
            this.btnEditPassword.Click += new System.EventHandler(this.btnEditPassword_Click);
            // 
            // btnEditEBV
            // 
            this.btnEditEBV.Enabled = false;
            this.btnEditEBV.Location = new System.Drawing.Point(507, 281);
            this.btnEditEBV.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnEditEBV.Name = "btnEditEBV";
            this.btnEditEBV.Size = new System.Drawing.Size(120, 45);
            this.btnEditEBV.TabIndex = 22;
            this.btnEditEBV.Text = "Edit";
            this.btnEditEBV.UseVisualStyleBackColor = true;
            this.btnEditEBV.Click += new System.EventHandler(this.btnEditEBV_Click);
            // 
            // tbMixerPassword
            // 
            this.tbMixerPassword.Location = new System.Drawing.Point(264, 102);
            this.tbMixerPassword.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbMixerPassword.Name = "tbMixerPassword";
            this.tbMixerPassword.ReadOnly = true;
            this.tbMixerPassword.Size = new System.Drawing.Size(232, 26);
            this.tbMixerPassword.TabIndex = 18;
            // 
            // labelWildCard
            // 
            this.labelWildCard.AutoSize = true;
            this.labelWildCard.Location = new System.Drawing.Point(56, 148);
            this.labelWildCard.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWildCard.Name = "labelWildCard";
            this.labelWildCard.Size = new System.Drawing.Size(144, 20);
            this.labelWildCard.TabIndex = 25;
            this.labelWildCard.Text = "Wildcard Character";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(56, 106);
            this.labelPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(78, 20);
            this.labelPassword.TabIndex = 24;
            this.labelPassword.Text = "Password";
            // 
            // labelIdentity
            // 
            this.labelIdentity.AutoSize = true;
            this.labelIdentity.Location = new System.Drawing.Point(56, 65);
            this.labelIdentity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelIdentity.Name = "labelIdentity";
            this.labelIdentity.Size = new System.Drawing.Size(61, 20);
            this.labelIdentity.TabIndex = 23;
            this.labelIdentity.Text = "Identity";
            // 
            // tbWildcard
            // 
            this.tbWildcard.Location = new System.Drawing.Point(264, 143);
            this.tbWildcard.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbWildcard.MaxLength = 1;
            this.tbWildcard.Name = "tbWildcard";
            this.tbWildcard.Size = new System.Drawing.Size(232, 26);
            this.tbWildcard.TabIndex = 20;
            // 
            // tbMixerIdentity
            // 
            this.tbMixerIdentity.Location = new System.Drawing.Point(264, 60);
            this.tbMixerIdentity.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbMixerIdentity.MaxLength = 8;
            this.tbMixerIdentity.Name = "tbMixerIdentity";
            this.tbMixerIdentity.Size = new System.Drawing.Size(232, 26);
            this.tbMixerIdentity.TabIndex = 17;
            this.tbMixerIdentity.Text = "myMixer1";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(398, 734);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 45);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(526, 734);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 45);
            this.btnClose.TabIndex = 23;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // FormConfigurationTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 800);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfigurationTool";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration Tool";
            this.Shown += new System.EventHandler(this.FormConfigurationTool_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetBm1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelBarcodeQuestions;
        private System.Windows.Forms.Button btnAddNew;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.DataGridView dgvQuestions;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnMoveDown;
        private System.Windows.Forms.Label labelBioMixerProperties;
        private System.Windows.Forms.CheckBox cbEBV;
        private System.Windows.Forms.Button btnEditPassword;
        private System.Windows.Forms.Button btnEditEBV;
        private System.Windows.Forms.TextBox tbMixerPassword;
        private System.Windows.Forms.Label labelWildCard;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelIdentity;
        private System.Windows.Forms.TextBox tbWildcard;
        private System.Windows.Forms.TextBox tbMixerIdentity;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;
        private DataSetBm dataSetBm1;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn characterCountIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pointOfTimeIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn repeatCountIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTextDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn stopTextDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sortOrderDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn informationCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn explainDataGridViewTextBoxColumn;
        private System.Windows.Forms.Label labelBarCodeRewind;
        private System.Windows.Forms.TextBox tbBarCodeRewind;
    }
}
