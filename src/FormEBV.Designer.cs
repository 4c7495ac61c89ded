namespace BmCom
{
  partial class FormEBV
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEBV));
      this.panel1 = new System.Windows.Forms.Panel();
      this.cbWeightUnit = new System.Windows.Forms.ComboBox();
      this.cbHeightQuestion = new System.Windows.Forms.ComboBox();
      this.labelGenderQuestion = new System.Windows.Forms.Label();
      this.cbWeightQuestion = new System.Windows.Forms.ComboBox();
      this.cbGenderQuestion = new System.Windows.Forms.ComboBox();
      this.labelSampleVolume = new System.Windows.Forms.Label();
      this.tbSampleVolume = new System.Windows.Forms.TextBox();
      this.labelprocent2 = new System.Windows.Forms.Label();
      this.tbMaxVolume = new System.Windows.Forms.TextBox();
      this.labelprocent1 = new System.Windows.Forms.Label();
      this.labelWeightQuestion = new System.Windows.Forms.Label();
      this.tbMinVolume = new System.Windows.Forms.TextBox();
      this.labelHeightQuestion = new System.Windows.Forms.Label();
      this.labelFormula = new System.Windows.Forms.Label();
      this.labelWeightUnit = new System.Windows.Forms.Label();
      this.cbFormula = new System.Windows.Forms.ComboBox();
      this.cbHeightUnit = new System.Windows.Forms.ComboBox();
      this.labelHeightUnit = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.epSampleVolume = new System.Windows.Forms.ErrorProvider(this.components);
      this.epMinVolume = new System.Windows.Forms.ErrorProvider(this.components);
      this.epMaxVolume = new System.Windows.Forms.ErrorProvider(this.components);
      this.epMaleText = new System.Windows.Forms.ErrorProvider(this.components);
      this.epFemaleText = new System.Windows.Forms.ErrorProvider(this.components);
      this.epGenderQuestion = new System.Windows.Forms.ErrorProvider(this.components);
      this.epWeightQuestion = new System.Windows.Forms.ErrorProvider(this.components);
      this.epHeightQuestion = new System.Windows.Forms.ErrorProvider(this.components);
      this.tbMaleText = new System.Windows.Forms.TextBox();
      this.labelMaleText = new System.Windows.Forms.Label();
      this.tbFemaleText = new System.Windows.Forms.TextBox();
      this.labelFemaleText = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.epSampleVolume)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.epMinVolume)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.epMaxVolume)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.epMaleText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.epFemaleText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.epGenderQuestion)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.epWeightQuestion)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.epHeightQuestion)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.tbMaleText);
      this.panel1.Controls.Add(this.labelMaleText);
      this.panel1.Controls.Add(this.tbFemaleText);
      this.panel1.Controls.Add(this.labelFemaleText);
      this.panel1.Controls.Add(this.cbWeightUnit);
      this.panel1.Controls.Add(this.cbHeightQuestion);
      this.panel1.Controls.Add(this.labelGenderQuestion);
      this.panel1.Controls.Add(this.cbWeightQuestion);
      this.panel1.Controls.Add(this.cbGenderQuestion);
      this.panel1.Controls.Add(this.labelSampleVolume);
      this.panel1.Controls.Add(this.tbSampleVolume);
      this.panel1.Controls.Add(this.labelprocent2);
      this.panel1.Controls.Add(this.tbMaxVolume);
      this.panel1.Controls.Add(this.labelprocent1);
      this.panel1.Controls.Add(this.labelWeightQuestion);
      this.panel1.Controls.Add(this.tbMinVolume);
      this.panel1.Controls.Add(this.labelHeightQuestion);
      this.panel1.Controls.Add(this.labelFormula);
      this.panel1.Controls.Add(this.labelWeightUnit);
      this.panel1.Controls.Add(this.cbFormula);
      this.panel1.Controls.Add(this.cbHeightUnit);
      this.panel1.Controls.Add(this.labelHeightUnit);
      this.panel1.Location = new System.Drawing.Point(12, 12);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(492, 314);
      this.panel1.TabIndex = 0;
      // 
      // cbWeightUnit
      // 
      this.cbWeightUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbWeightUnit.FormattingEnabled = true;
      this.cbWeightUnit.Location = new System.Drawing.Point(278, 118);
      this.cbWeightUnit.Name = "cbWeightUnit";
      this.cbWeightUnit.Size = new System.Drawing.Size(194, 21);
      this.cbWeightUnit.TabIndex = 3;
      // 
      // cbHeightQuestion
      // 
      this.cbHeightQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbHeightQuestion.FormattingEnabled = true;
      this.cbHeightQuestion.Location = new System.Drawing.Point(278, 145);
      this.cbHeightQuestion.Name = "cbHeightQuestion";
      this.cbHeightQuestion.Size = new System.Drawing.Size(194, 21);
      this.cbHeightQuestion.TabIndex = 4;
      // 
      // labelGenderQuestion
      // 
      this.labelGenderQuestion.AutoSize = true;
      this.labelGenderQuestion.Location = new System.Drawing.Point(14, 14);
      this.labelGenderQuestion.Name = "labelGenderQuestion";
      this.labelGenderQuestion.Size = new System.Drawing.Size(87, 13);
      this.labelGenderQuestion.TabIndex = 20;
      this.labelGenderQuestion.Text = "Gender Question";
      // 
      // cbWeightQuestion
      // 
      this.cbWeightQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbWeightQuestion.FormattingEnabled = true;
      this.cbWeightQuestion.Location = new System.Drawing.Point(278, 90);
      this.cbWeightQuestion.Name = "cbWeightQuestion";
      this.cbWeightQuestion.Size = new System.Drawing.Size(194, 21);
      this.cbWeightQuestion.TabIndex = 2;
      // 
      // cbGenderQuestion
      // 
      this.cbGenderQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbGenderQuestion.FormattingEnabled = true;
      this.cbGenderQuestion.Location = new System.Drawing.Point(278, 11);
      this.cbGenderQuestion.Name = "cbGenderQuestion";
      this.cbGenderQuestion.Size = new System.Drawing.Size(194, 21);
      this.cbGenderQuestion.TabIndex = 1;
      // 
      // labelSampleVolume
      // 
      this.labelSampleVolume.AutoSize = true;
      this.labelSampleVolume.Location = new System.Drawing.Point(14, 229);
      this.labelSampleVolume.Name = "labelSampleVolume";
      this.labelSampleVolume.Size = new System.Drawing.Size(99, 13);
      this.labelSampleVolume.TabIndex = 40;
      this.labelSampleVolume.Text = "Sample Volume (ml)";
      // 
      // tbSampleVolume
      // 
      this.tbSampleVolume.Location = new System.Drawing.Point(278, 226);
      this.tbSampleVolume.Name = "tbSampleVolume";
      this.tbSampleVolume.Size = new System.Drawing.Size(194, 20);
      this.tbSampleVolume.TabIndex = 7;
      // 
      // labelprocent2
      // 
      this.labelprocent2.AutoSize = true;
      this.labelprocent2.Location = new System.Drawing.Point(14, 280);
      this.labelprocent2.Name = "labelprocent2";
      this.labelprocent2.Size = new System.Drawing.Size(132, 13);
      this.labelprocent2.TabIndex = 38;
      this.labelprocent2.Text = "Percentage of bag volume";
      // 
      // tbMaxVolume
      // 
      this.tbMaxVolume.Location = new System.Drawing.Point(278, 277);
      this.tbMaxVolume.Name = "tbMaxVolume";
      this.tbMaxVolume.Size = new System.Drawing.Size(194, 20);
      this.tbMaxVolume.TabIndex = 9;
      // 
      // labelprocent1
      // 
      this.labelprocent1.AutoSize = true;
      this.labelprocent1.Location = new System.Drawing.Point(14, 255);
      this.labelprocent1.Name = "labelprocent1";
      this.labelprocent1.Size = new System.Drawing.Size(188, 13);
      this.labelprocent1.TabIndex = 36;
      this.labelprocent1.Text = "Percentage of estimated blood volume";
      // 
      // labelWeightQuestion
      // 
      this.labelWeightQuestion.AutoSize = true;
      this.labelWeightQuestion.Location = new System.Drawing.Point(14, 94);
      this.labelWeightQuestion.Name = "labelWeightQuestion";
      this.labelWeightQuestion.Size = new System.Drawing.Size(86, 13);
      this.labelWeightQuestion.TabIndex = 26;
      this.labelWeightQuestion.Text = "Weight Question";
      // 
      // tbMinVolume
      // 
      this.tbMinVolume.Location = new System.Drawing.Point(278, 252);
      this.tbMinVolume.Name = "tbMinVolume";
      this.tbMinVolume.Size = new System.Drawing.Size(194, 20);
      this.tbMinVolume.TabIndex = 8;
      // 
      // labelHeightQuestion
      // 
      this.labelHeightQuestion.AutoSize = true;
      this.labelHeightQuestion.Location = new System.Drawing.Point(14, 148);
      this.labelHeightQuestion.Name = "labelHeightQuestion";
      this.labelHeightQuestion.Size = new System.Drawing.Size(83, 13);
      this.labelHeightQuestion.TabIndex = 28;
      this.labelHeightQuestion.Text = "Height Question";
      // 
      // labelFormula
      // 
      this.labelFormula.AutoSize = true;
      this.labelFormula.Location = new System.Drawing.Point(14, 202);
      this.labelFormula.Name = "labelFormula";
      this.labelFormula.Size = new System.Drawing.Size(44, 13);
      this.labelFormula.TabIndex = 34;
      this.labelFormula.Text = "Formula";
      // 
      // labelWeightUnit
      // 
      this.labelWeightUnit.AutoSize = true;
      this.labelWeightUnit.Location = new System.Drawing.Point(14, 121);
      this.labelWeightUnit.Name = "labelWeightUnit";
      this.labelWeightUnit.Size = new System.Drawing.Size(63, 13);
      this.labelWeightUnit.TabIndex = 30;
      this.labelWeightUnit.Text = "Weight Unit";
      // 
      // cbFormula
      // 
      this.cbFormula.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFormula.FormattingEnabled = true;
      this.cbFormula.Location = new System.Drawing.Point(278, 199);
      this.cbFormula.Name = "cbFormula";
      this.cbFormula.Size = new System.Drawing.Size(194, 21);
      this.cbFormula.TabIndex = 6;
      // 
      // cbHeightUnit
      // 
      this.cbHeightUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbHeightUnit.FormattingEnabled = true;
      this.cbHeightUnit.Location = new System.Drawing.Point(278, 172);
      this.cbHeightUnit.Name = "cbHeightUnit";
      this.cbHeightUnit.Size = new System.Drawing.Size(194, 21);
      this.cbHeightUnit.TabIndex = 5;
      // 
      // labelHeightUnit
      // 
      this.labelHeightUnit.AutoSize = true;
      this.labelHeightUnit.Location = new System.Drawing.Point(14, 175);
      this.labelHeightUnit.Name = "labelHeightUnit";
      this.labelHeightUnit.Size = new System.Drawing.Size(60, 13);
      this.labelHeightUnit.TabIndex = 32;
      this.labelHeightUnit.Text = "Height Unit";
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(329, 332);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 12;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnClose
      // 
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(410, 332);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 13;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      // 
      // epSampleVolume
      // 
      this.epSampleVolume.ContainerControl = this;
      // 
      // epMinVolume
      // 
      this.epMinVolume.ContainerControl = this;
      // 
      // epMaxVolume
      // 
      this.epMaxVolume.ContainerControl = this;
      // 
      // epMaleText
      // 
      this.epMaleText.ContainerControl = this;
      // 
      // epFemaleText
      // 
      this.epFemaleText.ContainerControl = this;
      // 
      // epGenderQuestion
      // 
      this.epGenderQuestion.ContainerControl = this;
      // 
      // epWeightQuestion
      // 
      this.epWeightQuestion.ContainerControl = this;
      // 
      // epHeightQuestion
      // 
      this.epHeightQuestion.ContainerControl = this;
      // 
      // tbMaleText
      // 
      this.tbMaleText.Location = new System.Drawing.Point(278, 38);
      this.tbMaleText.Name = "tbMaleText";
      this.tbMaleText.Size = new System.Drawing.Size(194, 20);
      this.tbMaleText.TabIndex = 41;
      // 
      // labelMaleText
      // 
      this.labelMaleText.AutoSize = true;
      this.labelMaleText.Location = new System.Drawing.Point(14, 41);
      this.labelMaleText.Name = "labelMaleText";
      this.labelMaleText.Size = new System.Drawing.Size(54, 13);
      this.labelMaleText.TabIndex = 43;
      this.labelMaleText.Text = "Male Text";
      // 
      // tbFemaleText
      // 
      this.tbFemaleText.Location = new System.Drawing.Point(278, 64);
      this.tbFemaleText.Name = "tbFemaleText";
      this.tbFemaleText.Size = new System.Drawing.Size(194, 20);
      this.tbFemaleText.TabIndex = 42;
      // 
      // labelFemaleText
      // 
      this.labelFemaleText.AutoSize = true;
      this.labelFemaleText.Location = new System.Drawing.Point(14, 67);
      this.labelFemaleText.Name = "labelFemaleText";
      this.labelFemaleText.Size = new System.Drawing.Size(65, 13);
      this.labelFemaleText.TabIndex = 44;
      this.labelFemaleText.Text = "Female Text";
      // 
      // FormEBV
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(516, 364);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormEBV";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Estimated Blood Volume";
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.epSampleVolume)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.epMinVolume)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.epMaxVolume)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.epMaleText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.epFemaleText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.epGenderQuestion)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.epWeightQuestion)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.epHeightQuestion)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ComboBox cbWeightUnit;
    private System.Windows.Forms.ComboBox cbHeightQuestion;
    private System.Windows.Forms.Label labelGenderQuestion;
    private System.Windows.Forms.ComboBox cbWeightQuestion;
    private System.Windows.Forms.ComboBox cbGenderQuestion;
    private System.Windows.Forms.Label labelSampleVolume;
    private System.Windows.Forms.TextBox tbSampleVolume;
    private System.Windows.Forms.Label labelprocent2;
    private System.Windows.Forms.TextBox tbMaxVolume;
    private System.Windows.Forms.Label labelprocent1;
    private System.Windows.Forms.Label labelWeightQuestion;
    private System.Windows.Forms.TextBox tbMinVolume;
    private System.Windows.Forms.Label labelHeightQuestion;
    private System.Windows.Forms.Label labelFormula;
    private System.Windows.Forms.Label labelWeightUnit;
    private System.Windows.Forms.ComboBox cbFormula;
    private System.Windows.Forms.ComboBox cbHeightUnit;
    private System.Windows.Forms.Label labelHeightUnit;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.ErrorProvider epSampleVolume;
    private System.Windows.Forms.ErrorProvider epMinVolume;
    private System.Windows.Forms.ErrorProvider epMaxVolume;
    private System.Windows.Forms.ErrorProvider epMaleText;
    private System.Windows.Forms.ErrorProvider epFemaleText;
    private System.Windows.Forms.ErrorProvider epGenderQuestion;
    private System.Windows.Forms.ErrorProvider epWeightQuestion;
    private System.Windows.Forms.ErrorProvider epHeightQuestion;
    private System.Windows.Forms.TextBox tbMaleText;
    private System.Windows.Forms.Label labelMaleText;
    private System.Windows.Forms.TextBox tbFemaleText;
    private System.Windows.Forms.Label labelFemaleText;
  }
}
