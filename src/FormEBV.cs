/*
 * Lets the user edit one settings row of the dataset passed in. The constructor translates the
 * labels, fills a list for each combobox from the question, formula and unit tables, and
 * preselects values from the first BioMixer row if one exists. btnOK_Click checks the three volume
 * boxes, the three question selections and the male and female texts, and marks each bad field
 * with its own ErrorProvider. Only when every check passes does it write all values into that
 * first BioMixer row, creating the row if needed, and close with DialogResult.OK.
 */
using System;
using net.gartaren.BmCom;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace BmCom
{
  public partial class FormEBV : Form
  {
    #region Private variables.

    /// <summary>
    /// Same object the caller passed in, so the row changes made in btnOK_Click are visible to the
    /// caller after the dialog closes.
    /// </summary>
    private DataSetBm dataSetBm1;

    private List<DataSetBm.BarCodeQuestionRow> _GenderQuestions = new List<DataSetBm.BarCodeQuestionRow>();
    private List<DataSetBm.BarCodeQuestionRow> _HeightQuestions = new List<DataSetBm.BarCodeQuestionRow>();
    private List<DataSetBm.BarCodeQuestionRow> _WeightQuestions = new List<DataSetBm.BarCodeQuestionRow>();
    private List<DataSetBm.WeightUnitRow> _WeightUnits = new List<DataSetBm.WeightUnitRow>();
    private List<DataSetBm.HeightUnitRow> _HeightUnits = new List<DataSetBm.HeightUnitRow>();
    private List<DataSetBm.FormulaRow> _Formulas = new List<DataSetBm.FormulaRow>();

    #endregion

    #region Constructor.

    public FormEBV(DataSetBm _dataSetBm1)
    {
      // Must run before everything below, because the following lines set properties on controls
      // that InitializeComponent creates.
      InitializeComponent();

      // Assign dataset to local variable.
      this.dataSetBm1 = _dataSetBm1;

      // Change culture sensitive text.
      // Form.
      this.Text = CurrentCulture._Sentences.FormEBV_thisText;

      this.labelGenderQuestion.Text = CurrentCulture._Sentences.FormEBV_labelGenderQuestion;
      this.labelWeightQuestion.Text = CurrentCulture._Sentences.FormEBV_labelWeightQuestion;
      this.labelWeightUnit.Text = CurrentCulture._Sentences.FormEBV_labelWeightUnit;
      this.labelHeightQuestion.Text = CurrentCulture._Sentences.FormEBV_labelHeightQuestion;
      this.labelHeightUnit.Text = CurrentCulture._Sentences.FormEBV_labelHeightUnit;
      this.labelFormula.Text = CurrentCulture._Sentences.FormEBV_labelFormula;
      this.labelSampleVolume.Text = CurrentCulture._Sentences.FormEBV_labelSampleVolume;
      this.labelprocent1.Text = CurrentCulture._Sentences.FormEBV_labelprocent1;
      this.labelprocent2.Text = CurrentCulture._Sentences.FormEBV_labelprocent2;
      this.labelMaleText.Text = CurrentCulture._Sentences.FormEBV_labelMaleText;
      this.labelFemaleText.Text = CurrentCulture._Sentences.FormEBV_labelFemaleText;
      // Buttons.
      this.btnOK.Text = CurrentCulture._Sentences.General_OK;
      this.btnClose.Text = CurrentCulture._Sentences.General_Close;

      // Fill lists of questions, formulas and units.
      _GenderQuestions = GetQuestions();
      // Each question combobox gets its own list instance. Comboboxes bound to the same source
      // object share one position through the form's BindingContext, so with a shared list,
      // choosing a gender question would also move the height and weight selections.
      _HeightQuestions = GetQuestions();
      _WeightQuestions = GetQuestions();
      _Formulas = GetFormulas();
      _HeightUnits = GetHeights();
      _WeightUnits = GetWeights();

      // Assign dataset to comboboxes.
      this.cbGenderQuestion.DataSource = _GenderQuestions;
      // DisplayMember and ValueMember name row properties, so SelectedValue later yields the row's
      // Id, which btnOK_Click casts to int.
      this.cbGenderQuestion.DisplayMember = "Explain";
      this.cbGenderQuestion.ValueMember = "Id";
      this.cbHeightQuestion.DataSource = _HeightQuestions;
      this.cbHeightQuestion.DisplayMember = "Explain";
      this.cbHeightQuestion.ValueMember = "Id";
      this.cbWeightQuestion.DataSource = _WeightQuestions;
      this.cbWeightQuestion.DisplayMember = "Explain";
      this.cbWeightQuestion.ValueMember = "Id";
      this.cbFormula.DataSource = _Formulas;
      this.cbFormula.DisplayMember = "Text";
      this.cbFormula.ValueMember = "Id";
      this.cbHeightUnit.DataSource = _HeightUnits;
      this.cbHeightUnit.DisplayMember = "Text";
      this.cbHeightUnit.ValueMember = "Id";
      this.cbWeightUnit.DataSource = _WeightUnits;
      this.cbWeightUnit.DisplayMember = "Text";
      this.cbWeightUnit.ValueMember = "Id";

      // Get current settings.
      DataSetBm.BioMixerRow currentBioMixerRow =
        dataSetBm1.BioMixer
        .Select(m => m)
        .ToList()
        .FirstOrDefault();

      // If settings exist select them in comboboxes.
      if (currentBioMixerRow != null)
      {
        // Only the first BioMixer row is read; btnOK_Click writes back to that same first row.
        this.cbFormula.SelectedValue = currentBioMixerRow.FormulaId;
        this.cbHeightUnit.SelectedValue = currentBioMixerRow.HeightUnitId;
        this.cbWeightUnit.SelectedValue = currentBioMixerRow.WeightUnitId;
        // Text to the Male bags.
        this.tbMaleText.Text = currentBioMixerRow.MaleText;
        // Text to the Female bags.
        this.tbFemaleText.Text = currentBioMixerRow.FemaleText;
        // Blood sample volume.
        this.tbSampleVolume.Text = currentBioMixerRow.SampleVolume.ToString();
        // Percentage of estimated blood volume.
        this.tbMinVolume.Text = currentBioMixerRow.MinVolume.ToString();
        // Percentage of bag volume.
        this.tbMaxVolume.Text = currentBioMixerRow.MaxVolume.ToString();
        // Any exception while these three are assigned is swallowed, and the assignments after the
        // one that threw are skipped. For example, if reading WeightQuestionId throws, the height
        // and gender comboboxes keep their default first entries.
        try
        {
          // The question that gives the weight.
          this.cbWeightQuestion.SelectedValue = currentBioMixerRow.WeightQuestionId;
          // The question that gives the height.
          this.cbHeightQuestion.SelectedValue = currentBioMixerRow.HeightQuestionId;
          // The question that gives the gender.
          this.cbGenderQuestion.SelectedValue = currentBioMixerRow.GenderQuestionId;
        }
        catch { }
      }
    }

    #endregion

    /// <summary>
    /// Each call builds a fresh list over the table's current rows; Select(m =&gt; m) passes every
    /// row through unchanged.
    /// </summary>
    private List<DataSetBm.BarCodeQuestionRow> GetQuestions()
    {
      return dataSetBm1.BarCodeQuestion
              .Select(m => m)
              .ToList();
    }

    private List<DataSetBm.FormulaRow> GetFormulas()
    {
      return dataSetBm1.Formula
              .Select(m => m)
              .ToList();
    }

    private List<DataSetBm.HeightUnitRow> GetHeights()
    {
      return dataSetBm1.HeightUnit
              .Select(m => m)
              .ToList();
    }

    private List<DataSetBm.WeightUnitRow> GetWeights()
    {
      return dataSetBm1.WeightUnit
              .Select(m => m)
              .ToList();
    }

    /// <summary>
    /// Returns the parsed value when the text is an integer in [min, max], otherwise -1, and sets
    /// or clears the error marker to match. Because -1 means failure, ranges passed in must not
    /// contain -1. With min 0 and max 99: "42" returns 42; "150", "abc" or an empty box returns -1
    /// and shows the two message parts with 0 and 99 between them.
    /// </summary>
    private int validateVolume(TextBox tb, ErrorProvider ep, int min, int max)
    {
      int tempInt = -1;
      try
      {
        int temp = Convert.ToInt32(tb.Text);
        if (temp >= min && temp <= max)
        {
          // Text is an integer within the range.
          tempInt = temp;
        }
      }
      catch { }

      if (tempInt == -1)
      {
        // Text is not an integer within the range.
        ep.SetError(tb, String.Format("{0} {1} {2} {3}", CurrentCulture._Sentences.FormEBV_MessageBox_Text1_1, min.ToString(), CurrentCulture._Sentences.FormEBV_MessageBox_Text1_2, max.ToString()));
      }
      else
      {
        ep.Clear();
      }

      return tempInt;
    }

    /// <summary>
    /// Returns true on failure, the opposite sense from a successful validateVolume result, so the
    /// caller can OR it into its fail flag. With min 1 and max 20, an empty box or a 21-character
    /// text fails, and the message shows only the maximum.
    /// </summary>
    private bool validateText(TextBox tb, ErrorProvider ep, int min, int max)
    {
      switch (tb.Text.Length >= min && tb.Text.Length <= max)
      {
        case true:
          ep.Clear();
          return false;
        case false:
        default:
          // Text length is not within the range.
          ep.SetError(tb, String.Format("{0} {1} {2}", CurrentCulture._Sentences.FormEBV_MessageBox_Text2_1, max.ToString(), CurrentCulture._Sentences.FormEBV_MessageBox_Text2_2));
          return true;
      }

    }

    /// <summary>
    /// Returns true on failure. SelectedValue is null when nothing is selected, for example when
    /// the BarCodeQuestion table has no rows and the list is empty.
    /// </summary>
    private bool validateQuestion(ComboBox cb, ErrorProvider ep)
    {
      if (cb.SelectedValue == null)
      {
        // No question selected.
        ep.SetError(cb, CurrentCulture._Sentences.FormEBV_MessageBox_Text3_1);
        return true;
      }
      else
      {
        ep.Clear();
        return false;
      }
    }

    /// <summary>
    /// Every check runs before the single test below, so all invalid fields get their error markers
    /// at once rather than only the first one found.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      int sampleVolume = validateVolume(this.tbSampleVolume, this.epSampleVolume, 0, 99);
      int minVolume = validateVolume(this.tbMinVolume, this.epMinVolume, 0, 99);
      int maxVolume = validateVolume(this.tbMaxVolume, this.epMaxVolume, 0, 99);
      bool fail = validateQuestion(this.cbGenderQuestion, this.epGenderQuestion);
      fail |= validateQuestion(this.cbWeightQuestion, this.epWeightQuestion);
      fail |= validateQuestion(this.cbHeightQuestion, this.epHeightQuestion);
      fail |= validateText(this.tbMaleText, this.epMaleText, 1, 20);
      fail |= validateText(this.tbFemaleText, this.epFemaleText, 1, 20);
      // Returning leaves the dialog open with the markers showing, and the dataset is not changed.
      if (fail || sampleVolume == -1 || minVolume == -1 || maxVolume == -1)
      {
        return;
      }
      else
      {
        // Get existing setting.
        DataSetBm.BioMixerRow biomixerrow =
          dataSetBm1.BioMixer
          .Select(m => m)
          .ToList()
          .FirstOrDefault();

        // If settings does not exist, add them.
        if (biomixerrow == null)
        {
          // NewBioMixerRow only creates a row matching the table's columns; Rows.Add attaches it,
          // so the next lookup finds it as the first row.
          biomixerrow = dataSetBm1.BioMixer.NewBioMixerRow();
          dataSetBm1.BioMixer.Rows.Add(biomixerrow);
        }

        // Assign the selected ones to dataset.
        biomixerrow.FormulaId = (int)cbFormula.SelectedValue;
        biomixerrow.HeightUnitId = (int)cbHeightUnit.SelectedValue;
        biomixerrow.WeightUnitId = (int)cbWeightUnit.SelectedValue;
        // Text to the Male bags.
        biomixerrow.MaleText = tbMaleText.Text;
        // Text to the Female bags.
        biomixerrow.FemaleText = tbFemaleText.Text;
        // Blood sample volume.
        biomixerrow.SampleVolume = sampleVolume;
        // Percentage of estimated blood volume.
        biomixerrow.MinVolume = minVolume;
        // Percentage of bag volume.
        biomixerrow.MaxVolume = maxVolume;
        // The question that gives the weight.
        biomixerrow.WeightQuestionId = (int)cbWeightQuestion.SelectedValue;
        // The question that gives the height.
        biomixerrow.HeightQuestionId = (int)cbHeightQuestion.SelectedValue;
        // The question that gives the gender.
        biomixerrow.GenderQuestionId = (int)cbGenderQuestion.SelectedValue;
        // Return OK to close the form.
        this.DialogResult = DialogResult.OK;
        // The DialogResult set just above is what the caller receives from the dialog.
        this.Close();
      }
    }
  }
}
