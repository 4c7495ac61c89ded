namespace BmCom
{
    partial class FormBarCodeQuestion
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBarCodeQuestion));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbExpectedCharacterCount = new System.Windows.Forms.ComboBox();
            this.tbStopText = new System.Windows.Forms.TextBox();
            this.labelStopText = new System.Windows.Forms.Label();
            this.cbRepeatCount = new System.Windows.Forms.ComboBox();
            this.cbInformationCode = new System.Windows.Forms.CheckBox();
            this.tbInformationCode = new System.Windows.Forms.TextBox();
            this.btnRemoveRelative = new System.Windows.Forms.Button();
            this.btnRemoveAbsolute = new System.Windows.Forms.Button();
            this.labelAllRelativeValidators = new System.Windows.Forms.Label();
            this.dgvAllRelativeValidators = new System.Windows.Forms.DataGridView();
            this.btnCreateRelative = new System.Windows.Forms.Button();
            this.btnRemoveRelativeValidator = new System.Windows.Forms.Button();
            this.btnAddRelativeValidator = new System.Windows.Forms.Button();
            this.labelRelativeValidators = new System.Windows.Forms.Label();
            this.dgvRelativeValidators = new System.Windows.Forms.DataGridView();
            this.labelAllAbsoluteValidators = new System.Windows.Forms.Label();
            this.dgvAllAbsoluteValidators = new System.Windows.Forms.DataGridView();
            this.btnCreateAbsolute = new System.Windows.Forms.Button();
            this.btnRemoveAbsoluteValidator = new System.Windows.Forms.Button();
            this.btnAddAbsoluteValidator = new System.Windows.Forms.Button();
            this.labelAbsoluteValidators = new System.Windows.Forms.Label();
            this.dgvAbsoluteValidators = new System.Windows.Forms.DataGridView();
            this.cbPointOfTime = new System.Windows.Forms.ComboBox();
            this.tbQuestionText = new System.Windows.Forms.TextBox();
            this.labelQuestionText = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.epInformationCode = new System.Windows.Forms.ErrorProvider(this.components);
            this.epQuestionText = new System.Windows.Forms.ErrorProvider(this.components);
            this.epStopText = new System.Windows.Forms.ErrorProvider(this.components);
            this.epRepeatCount = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllRelativeValidators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRelativeValidators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllAbsoluteValidators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAbsoluteValidators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epInformationCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epQuestionText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epStopText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epRepeatCount)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbExpectedCharacterCount);
            this.panel1.Controls.Add(this.tbStopText);
            this.panel1.Controls.Add(this.labelStopText);
            this.panel1.Controls.Add(this.cbRepeatCount);
            this.panel1.Controls.Add(this.cbInformationCode);
            this.panel1.Controls.Add(this.tbInformationCode);
            this.panel1.Controls.Add(this.btnRemoveRelative);
            this.panel1.Controls.Add(this.btnRemoveAbsolute);
            this.panel1.Controls.Add(this.labelAllRelativeValidators);
            this.panel1.Controls.Add(this.dgvAllRelativeValidators);
            this.panel1.Controls.Add(this.btnCreateRelative);
            this.panel1.Controls.Add(this.btnRemoveRelativeValidator);
            this.panel1.Controls.Add(this.btnAddRelativeValidator);
            this.panel1.Controls.Add(this.labelRelativeValidators);
            this.panel1.Controls.Add(this.dgvRelativeValidators);
            this.panel1.Controls.Add(this.labelAllAbsoluteValidators);
            this.panel1.Controls.Add(this.dgvAllAbsoluteValidators);
            this.panel1.Controls.Add(this.btnCreateAbsolute);
            this.panel1.Controls.Add(this.btnRemoveAbsoluteValidator);
            this.panel1.Controls.Add(this.btnAddAbsoluteValidator);
            this.panel1.Controls.Add(this.labelAbsoluteValidators);
            this.panel1.Controls.Add(this.dgvAbsoluteValidators);
            this.panel1.Controls.Add(this.cbPointOfTime);
            this.panel1.Controls.Add(this.tbQuestionText);
            this.panel1.Controls.Add(this.labelQuestionText);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(404, 512);
            this.panel1.TabIndex = 1;
            // 
            // cbExpectedCharacterCount
            // 
            this.cbExpectedCharacterCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExpectedCharacterCount.FormattingEnabled = true;
            this.cbExpectedCharacterCount.Location = new System.Drawing.Point(184, 90);
            this.cbExpectedCharacterCount.Name = "cbExpectedCharacterCount";
            this.cbExpectedCharacterCount.Size = new System.Drawing.Size(201, 21);
            this.cbExpectedCharacterCount.TabIndex = 43;
            // 
            // tbStopText
            // 
            this.tbStopText.Enabled = false;
            this.tbStopText.Location = new System.Drawing.Point(184, 144);
            this.tbStopText.MaxLength = 20;
            this.tbStopText.Name = "tbStopText";
            this.tbStopText.Size = new System.Drawing.Size(201, 20);
            this.tbStopText.TabIndex = 41;
            // 
            // labelStopText
            // 
            this.labelStopText.AutoSize = true;
            this.labelStopText.Location = new System.Drawing.Point(10, 147);
            this.labelStopText.Name = "labelStopText";
            this.labelStopText.Size = new System.Drawing.Size(157, 13);
            this.labelStopText.TabIndex = 42;
            this.labelStopText.Text = "Stop Text (If Repeted Question)";
            // 
            // cbRepeatCount
            // 
            this.cbRepeatCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRepeatCount.FormattingEnabled = true;
            this.cbRepeatCount.Location = new System.Drawing.Point(184, 117);
            this.cbRepeatCount.Name = "cbRepeatCount";
            this.cbRepeatCount.Size = new System.Drawing.Size(201, 21);
            this.cbRepeatCount.TabIndex = 40;
            this.cbRepeatCount.SelectedIndexChanged += new System.EventHandler(this.cbRepeatCount_SelectedIndexChanged_1);
            // 
            // cbInformationCode
            // 
            this.cbInformationCode.AutoSize = true;
            this.cbInformationCode.Checked = true;
            this.cbInformationCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbInformationCode.Location = new System.Drawing.Point(13, 13);
            this.cbInformationCode.Name = "cbInformationCode";
            this.cbInformationCode.Size = new System.Drawing.Size(144, 17);
            this.cbInformationCode.TabIndex = 1;
            this.cbInformationCode.Text = "Include Information Code";
            this.cbInformationCode.UseVisualStyleBackColor = true;
            this.cbInformationCode.CheckedChanged += new System.EventHandler(this.cbInformationCode_CheckedChanged);
            // 
            // tbInformationCode
            // 
            this.tbInformationCode.Location = new System.Drawing.Point(184, 11);
            this.tbInformationCode.MaxLength = 2;
            this.tbInformationCode.Name = "tbInformationCode";
            this.tbInformationCode.Size = new System.Drawing.Size(201, 20);
            this.tbInformationCode.TabIndex = 2;
            this.tbInformationCode.Text = "20";
            // 
            // btnRemoveRelative
            // 
            this.btnRemoveRelative.Location = new System.Drawing.Point(305, 464);
            this.btnRemoveRelative.Name = "btnRemoveRelative";
            this.btnRemoveRelative.Size = new System.Drawing.Size(80, 27);
            this.btnRemoveRelative.TabIndex = 19;
            this.btnRemoveRelative.Text = "Remove";
            this.btnRemoveRelative.UseVisualStyleBackColor = true;
            this.btnRemoveRelative.Click += new System.EventHandler(this.btnRemoveRelative_Click);
            // 
            // btnRemoveAbsolute
            // 
            this.btnRemoveAbsolute.Location = new System.Drawing.Point(305, 316);
            this.btnRemoveAbsolute.Name = "btnRemoveAbsolute";
            this.btnRemoveAbsolute.Size = new System.Drawing.Size(80, 27);
            this.btnRemoveAbsolute.TabIndex = 13;
            this.btnRemoveAbsolute.Text = "Remove";
            this.btnRemoveAbsolute.UseVisualStyleBackColor = true;
            this.btnRemoveAbsolute.Click += new System.EventHandler(this.btnRemoveAbsolute_Click);
            // 
            // labelAllRelativeValidators
            // 
            this.labelAllRelativeValidators.AutoSize = true;
            this.labelAllRelativeValidators.Location = new System.Drawing.Point(216, 349);
            this.labelAllRelativeValidators.Name = "labelAllRelativeValidators";
            this.labelAllRelativeValidators.Size = new System.Drawing.Size(109, 13);
            this.labelAllRelativeValidators.TabIndex = 33;
            this.labelAllRelativeValidators.Text = "All Relative Validators";
            // 
            // dgvAllRelativeValidators
            // 
            this.dgvAllRelativeValidators.AllowUserToAddRows = false;
            this.dgvAllRelativeValidators.AllowUserToDeleteRows = false;
            this.dgvAllRelativeValidators.AllowUserToResizeColumns = false;
            this.dgvAllRelativeValidators.AllowUserToResizeRows = false;
            this.dgvAllRelativeValidators.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAllRelativeValidators.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgvAllRelativeValidators.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAllRelativeValidators.ColumnHeadersVisible = false;
            this.dgvAllRelativeValidators.Location = new System.Drawing.Point(219, 365);
            this.dgvAllRelativeValidators.MultiSelect = false;
            this.dgvAllRelativeValidators.Name = "dgvAllRelativeValidators";
            this.dgvAllRelativeValidators.ReadOnly = true;
            this.dgvAllRelativeValidators.RowHeadersVisible = false;
            this.dgvAllRelativeValidators.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAllRelativeValidators.Size = new System.Drawing.Size(166, 93);
            this.dgvAllRelativeValidators.TabIndex = 17;
            // 
            // btnCreateRelative
            // 
            this.btnCreateRelative.Location = new System.Drawing.Point(219, 464);
            this.btnCreateRelative.Name = "btnCreateRelative";
            this.btnCreateRelative.Size = new System.Drawing.Size(80, 27);
            this.btnCreateRelative.TabIndex = 18;
            this.btnCreateRelative.Text = "Create New";
            this.btnCreateRelative.UseVisualStyleBackColor = true;
            this.btnCreateRelative.Click += new System.EventHandler(this.btnCreateRelative_Click);
            // 
            // btnRemoveRelativeValidator
            // 
            this.btnRemoveRelativeValidator.Font = new System.Drawing.Font("Wingdings 3", 11.25F, System.Drawing.FontStyle.Bold);
            this.btnRemoveRelativeValidator.Location = new System.Drawing.Point(184, 398);
            this.btnRemoveRelativeValidator.Name = "btnRemoveRelativeValidator";
            this.btnRemoveRelativeValidator.Size = new System.Drawing.Size(29, 27);
            this.btnRemoveRelativeValidator.TabIndex = 16;
            this.btnRemoveRelativeValidator.Text = "g";
            this.btnRemoveRelativeValidator.UseVisualStyleBackColor = true;
            this.btnRemoveRelativeValidator.Click += new System.EventHandler(this.btnRemoveRelativeValidator_Click);
            // 
            // btnAddRelativeValidator
            // 
            this.btnAddRelativeValidator.Font = new System.Drawing.Font("Wingdings 3", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnAddRelativeValidator.Location = new System.Drawing.Point(184, 365);
            this.btnAddRelativeValidator.Name = "btnAddRelativeValidator";
            this.btnAddRelativeValidator.Size = new System.Drawing.Size(29, 27);
            this.btnAddRelativeValidator.TabIndex = 15;
            this.btnAddRelativeValidator.Text = "f";
            this.btnAddRelativeValidator.UseVisualStyleBackColor = true;
            this.btnAddRelativeValidator.Click += new System.EventHandler(this.btnAddRelativeValidator_Click);
            // 
            // labelRelativeValidators
            // 
            this.labelRelativeValidators.AutoSize = true;
            this.labelRelativeValidators.Location = new System.Drawing.Point(10, 349);
            this.labelRelativeValidators.Name = "labelRelativeValidators";
            this.labelRelativeValidators.Size = new System.Drawing.Size(95, 13);
            this.labelRelativeValidators.TabIndex = 28;
            this.labelRelativeValidators.Text = "Relative Validators";
            // 
            // dgvRelativeValidators
            // 
            this.dgvRelativeValidators.AllowUserToAddRows = false;
            this.dgvRelativeValidators.AllowUserToDeleteRows = false;
            this.dgvRelativeValidators.AllowUserToResizeColumns = false;
            this.dgvRelativeValidators.AllowUserToResizeRows = false;
            this.dgvRelativeValidators.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRelativeValidators.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgvRelativeValidators.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRelativeValidators.ColumnHeadersVisible = false;
            this.dgvRelativeValidators.Location = new System.Drawing.Point(13, 365);
            this.dgvRelativeValidators.MultiSelect = false;
            this.dgvRelativeValidators.Name = "dgvRelativeValidators";
            this.dgvRelativeValidators.ReadOnly = true;
            this.dgvRelativeValidators.RowHeadersVisible = false;
            this.dgvRelativeValidators.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRelativeValidators.Size = new System.Drawing.Size(166, 93);
            this.dgvRelativeValidators.TabIndex = 14;
            // 
            // labelAllAbsoluteValidators
            // 
            this.labelAllAbsoluteValidators.AutoSize = true;
            this.labelAllAbsoluteValidators.Location = new System.Drawing.Point(216, 201);
            this.labelAllAbsoluteValidators.Name = "labelAllAbsoluteValidators";
            this.labelAllAbsoluteValidators.Size = new System.Drawing.Size(111, 13);
            this.labelAllAbsoluteValidators.TabIndex = 26;
            this.labelAllAbsoluteValidators.Text = "All Absolute Validators";
            // 
            // dgvAllAbsoluteValidators
            // 
            this.dgvAllAbsoluteValidators.AllowUserToAddRows = false;
            this.dgvAllAbsoluteValidators.AllowUserToDeleteRows = false;
            this.dgvAllAbsoluteValidators.AllowUserToResizeColumns = false;
            this.dgvAllAbsoluteValidators.AllowUserToResizeRows = false;
            this.dgvAllAbsoluteValidators.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAllAbsoluteValidators.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgvAllAbsoluteValidators.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAllAbsoluteValidators.ColumnHeadersVisible = false;
            this.dgvAllAbsoluteValidators.Location = new System.Drawing.Point(219, 217);
            this.dgvAllAbsoluteValidators.MultiSelect = false;
            this.dgvAllAbsoluteValidators.Name = "dgvAllAbsoluteValidators";
            this.dgvAllAbsoluteValidators.ReadOnly = true;
            this.dgvAllAbsoluteValidators.RowHeadersVisible = false;
            this.dgvAllAbsoluteValidators.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAllAbsoluteValidators.Size = new System.Drawing.Size(166, 93);
            this.dgvAllAbsoluteValidators.TabIndex = 11;
            // 
            // btnCreateAbsolute
            // 
            this.btnCreateAbsolute.Location = new System.Drawing.Point(219, 316);
            this.btnCreateAbsolute.Name = "btnCreateAbsolute";
            this.btnCreateAbsolute.Size = new System.Drawing.Size(80, 27);
            this.btnCreateAbsolute.TabIndex = 12;
            this.btnCreateAbsolute.Text = "Create New";
            this.btnCreateAbsolute.UseVisualStyleBackColor = true;
            this.btnCreateAbsolute.Click += new System.EventHandler(this.btnCreateAbsolute_Click);
            // 
            // btnRemoveAbsoluteValidator
            // 
            this.btnRemoveAbsoluteValidator.Font = new System.Drawing.Font("Wingdings 3", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnRemoveAbsoluteValidator.Location = new System.Drawing.Point(184, 250);
            this.btnRemoveAbsoluteValidator.Name = "btnRemoveAbsoluteValidator";
            this.btnRemoveAbsoluteValidator.Size = new System.Drawing.Size(29, 27);
            this.btnRemoveAbsoluteValidator.TabIndex = 10;
            this.btnRemoveAbsoluteValidator.Text = "g";
            this.btnRemoveAbsoluteValidator.UseVisualStyleBackColor = true;
            this.btnRemoveAbsoluteValidator.Click += new System.EventHandler(this.btnRemoveAbsoluteValidator_Click_1);
            // 
            // btnAddAbsoluteValidator
            // 
            this.btnAddAbsoluteValidator.Font = new System.Drawing.Font("Wingdings 3", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnAddAbsoluteValidator.Location = new System.Drawing.Point(184, 217);
            this.btnAddAbsoluteValidator.Name = "btnAddAbsoluteValidator";
            this.btnAddAbsoluteValidator.Size = new System.Drawing.Size(29, 27);
            this.btnAddAbsoluteValidator.TabIndex = 9;
            this.btnAddAbsoluteValidator.Text = "f";
            this.btnAddAbsoluteValidator.UseVisualStyleBackColor = true;
            this.btnAddAbsoluteValidator.Click += new System.EventHandler(this.btnAddAbsoluteValidator_Click);
            // 
            // labelAbsoluteValidators
            // 
            this.labelAbsoluteValidators.AutoSize = true;
            this.labelAbsoluteValidators.Location = new System.Drawing.Point(10, 201);
            this.labelAbsoluteValidators.Name = "labelAbsoluteValidators";
            this.labelAbsoluteValidators.Size = new System.Drawing.Size(97, 13);
            this.labelAbsoluteValidators.TabIndex = 20;
            this.labelAbsoluteValidators.Text = "Absolute Validators";
            // 
            // dgvAbsoluteValidators
            // 
            this.dgvAbsoluteValidators.AllowUserToAddRows = false;
            this.dgvAbsoluteValidators.AllowUserToDeleteRows = false;
            this.dgvAbsoluteValidators.AllowUserToResizeColumns = false;
            this.dgvAbsoluteValidators.AllowUserToResizeRows = false;
            this.dgvAbsoluteValidators.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAbsoluteValidators.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgvAbsoluteValidators.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAbsoluteValidators.ColumnHeadersVisible = false;
            this.dgvAbsoluteValidators.Location = new System.Drawing.Point(13, 217);
            this.dgvAbsoluteValidators.MultiSelect = false;
            this.dgvAbsoluteValidators.Name = "dgvAbsoluteValidators";
            this.dgvAbsoluteValidators.ReadOnly = true;
            this.dgvAbsoluteValidators.RowHeadersVisible = false;
            this.dgvAbsoluteValidators.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAbsoluteValidators.Size = new System.Drawing.Size(166, 93);
            this.dgvAbsoluteValidators.TabIndex = 8;
            // 
            // cbPointOfTime
            // 
            this.cbPointOfTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPointOfTime.FormattingEnabled = true;
            this.cbPointOfTime.Location = new System.Drawing.Point(184, 63);
            this.cbPointOfTime.Name = "cbPointOfTime";
            this.cbPointOfTime.Size = new System.Drawing.Size(201, 21);
            this.cbPointOfTime.TabIndex = 6;
            // 
            // tbQuestionText
            // 
            this.tbQuestionText.Location = new System.Drawing.Point(184, 37);
            this.tbQuestionText.MaxLength = 20;
            this.tbQuestionText.Name = "tbQuestionText";
            this.tbQuestionText.Size = new System.Drawing.Size(201, 20);
            this.tbQuestionText.TabIndex = 3;
            this.tbQuestionText.Text = "My Question";
            // 
            // labelQuestionText
            // 
            this.labelQuestionText.AutoSize = true;
            this.labelQuestionText.Location = new System.Drawing.Point(10, 40);
            this.labelQuestionText.Name = "labelQuestionText";
            this.labelQuestionText.Size = new System.Drawing.Size(73, 13);
            this.labelQuestionText.TabIndex = 10;
            this.labelQuestionText.Text = "Question Text";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(232, 530);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 27);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(318, 530);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 27);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // epInformationCode
            // 
            this.epInformationCode.ContainerControl = this;
            // 
            // epQuestionText
            // 
            this.epQuestionText.ContainerControl = this;
            // 
            // epStopText
            // 
            this.epStopText.ContainerControl = this;
            // 
            // epRepeatCount
            // 
            this.epRepeatCount.ContainerControl = this;
            // 
            // FormBarCodeQuestion
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 564);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBarCodeQuestion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Barcode Question";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllRelativeValidators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRelativeValidators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllAbsoluteValidators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAbsoluteValidators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epInformationCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epQuestionText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epStopText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epRepeatCount)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnRemoveAbsoluteValidator;
        private System.Windows.Forms.Button btnAddAbsoluteValidator;
        private System.Windows.Forms.Label labelAbsoluteValidators;
        private System.Windows.Forms.DataGridView dgvAbsoluteValidators;
        private System.Windows.Forms.ComboBox cbPointOfTime;
        private System.Windows.Forms.TextBox tbQuestionText;   
        private System.Windows.Forms.Label labelQuestionText;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label labelAllAbsoluteValidators;
        private System.Windows.Forms.DataGridView dgvAllAbsoluteValidators;
        private System.Windows.Forms.Button btnCreateAbsolute;
        private System.Windows.Forms.Label labelAllRelativeValidators;
        private System.Windows.Forms.DataGridView dgvAllRelativeValidators;
        private System.Windows.Forms.Button btnCreateRelative;
        private System.Windows.Forms.Button btnRemoveRelativeValidator;
        private System.Windows.Forms.Button btnAddRelativeValidator;
        private System.Windows.Forms.Label labelRelativeValidators;
        private System.Windows.Forms.DataGridView dgvRelativeValidators;
        private System.Windows.Forms.Button btnRemoveRelative;
        private System.Windows.Forms.Button btnRemoveAbsolute;
        private System.Windows.Forms.ErrorProvider epInformationCode;
        private System.Windows.Forms.ErrorProvider epQuestionText;
        private System.Windows.Forms.ErrorProvider epStopText;
        private System.Windows.Forms.ErrorProvider epRepeatCount;
        private System.Windows.Forms.CheckBox cbInformationCode;
        private System.Windows.Forms.TextBox tbInformationCode;
        private System.Windows.Forms.ComboBox cbExpectedCharacterCount;
        private System.Windows.Forms.TextBox tbStopText;
        private System.Windows.Forms.Label labelStopText;
        private System.Windows.Forms.ComboBox cbRepeatCount;
    }
}
