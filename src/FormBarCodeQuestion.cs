/*
 * Creates or edits one barcode question row in a shared DataSetBm; a null row means a new
 * question. The constructor applies translated texts, suggests the next free information code,
 * binds the combo boxes and grids to dataset tables, and for an existing question copies its
 * fields and fills two pending validator lists from its ref rows. The arrow buttons only change
 * those pending lists, but Create New and Remove change the dataset's validator tables at once,
 * even if the dialog is then closed. The question's own fields and ref rows change only when OK
 * passes validation, and its ref rows are then rebuilt from the pending lists.
 */
using System;
using net.gartaren.BmCom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace BmCom
{
    public partial class FormBarCodeQuestion : Form
    {
        /// <summary>
        /// Dataset shared with the caller; every row read or written by this form belongs to its
        /// tables.
        /// </summary>
        DataSetBm DataSetBm1;
        /// <summary>
        /// Null while creating a new question; btnOK_Click replaces it with a fresh row, so after
        /// OK it always refers to the saved question.
        /// </summary>
        DataSetBm.BarCodeQuestionRow Question;

        /// <summary>
        /// Validators chosen for this question but not yet saved; the left-hand grid binds to this
        /// list, so its rows are AbsoluteValidatorRow objects rather than DataRowView wrappers.
        /// </summary>
        private BindingList<DataSetBm.AbsoluteValidatorRow> _AbsoluteValidatorRows = new BindingList<DataSetBm.AbsoluteValidatorRow>();
        /// <summary>
        /// Relative counterpart of _AbsoluteValidatorRows, shown in dgvRelativeValidators and
        /// turned into RelativeRef rows only on OK.
        /// </summary>
        private BindingList<DataSetBm.RelativeValidatorRow> _RelativeValidatorRows = new BindingList<DataSetBm.RelativeValidatorRow>();

        public FormBarCodeQuestion(DataSetBm _DataSetBm, DataSetBm.BarCodeQuestionRow _Question)
        {
            InitializeComponent();

            DataSetBm1 = _DataSetBm;
            Question = _Question;

            // TRANSLATE
            cbInformationCode.Text = CurrentCulture._Sentences.FormBarCodeQuestion_cbInformationCode;
            labelQuestionText.Text = CurrentCulture._Sentences.FormBarCodeQuestion_labelQuestionText;
            tbQuestionText.Text = CurrentCulture._Sentences.FormBarCodeQuestion_tbQuestionText;
            labelStopText.Text = CurrentCulture._Sentences.FormBarCodeQuestion_labelStopText;
            labelAbsoluteValidators.Text = CurrentCulture._Sentences.FormBarCodeQuestion_labelAbsoluteValidators;
            labelAllAbsoluteValidators.Text = CurrentCulture._Sentences.FormBarCodeQuestion_labelAllAbsoluteValidators;
            labelRelativeValidators.Text = CurrentCulture._Sentences.FormBarCodeQuestion_labelRelativeValidators; 
            labelAllRelativeValidators.Text = CurrentCulture._Sentences.FormBarCodeQuestion_labelAllRelativeValidators;
            btnCreateAbsolute.Text = CurrentCulture._Sentences.FormBarCodeQuestion_btnCreateAbsolute;
            btnRemoveAbsolute.Text = CurrentCulture._Sentences.FormBarCodeQuestion_btnRemoveAbsolute;
            btnCreateRelative.Text = CurrentCulture._Sentences.FormBarCodeQuestion_btnCreateRelative;
            btnRemoveRelative.Text = CurrentCulture._Sentences.FormBarCodeQuestion_btnRemoveRelative;
            this.Text = CurrentCulture._Sentences.FormBarCodeQuestion_ThisText;
            btnOK.Text = CurrentCulture._Sentences.General_OK;
            btnClose.Text = CurrentCulture._Sentences.General_Close;

            // Starts at 19 so the suggestion is at least "20", the bottom of the range
            // validateInformationCode accepts; codes below 20, such as "00", never raise it.
            int _InformationCode = 19;

            // Finds the highest numeric code in use. Example: codes "20" and "23" give 23, so "24"
            // is suggested. A code that fails Convert.ToInt32 throws, and the empty catch ends the
            // loop with the highest value seen so far.
            try
            {
                foreach (DataSetBm.BarCodeQuestionRow _DR in DataSetBm1.BarCodeQuestion)
                {
                    int _Test = Convert.ToInt32(_DR.InformationCode);
                    if (_Test > _InformationCode)
                    {
                        _InformationCode = _Test;
                    }
                }
            }
            catch { }

            // "D2" pads to two digits; this suggestion is overwritten below when an existing
            // question is edited.
            tbInformationCode.Text = (_InformationCode + 1).ToString("D2");


            // Columns are added before the DataSource is set; AddColumn turns off auto-generation,
            // so each grid shows only its single Explain column.
            AddColumn(dgvAbsoluteValidators);
            AddColumn(dgvAllAbsoluteValidators);
            AddColumn(dgvAllRelativeValidators);
            AddColumn(dgvRelativeValidators);

            dgvAbsoluteValidators.DataSource = this._AbsoluteValidatorRows;
            dgvRelativeValidators.DataSource = this._RelativeValidatorRows;

            // These two grids bind straight to dataset tables, so their DataBoundItem is a
            // DataRowView and handlers must take .Row to reach the typed row.
            dgvAllAbsoluteValidators.DataSource = DataSetBm1.AbsoluteValidator;
            dgvAllRelativeValidators.DataSource = DataSetBm1.RelativeValidator;


            this.cbPointOfTime.DataSource = DataSetBm1.PointOfTime;
            cbPointOfTime.DisplayMember = "Text";
            cbPointOfTime.ValueMember = "Id";

            cbRepeatCount.DataSource = DataSetBm1.RepeatCount;
            cbRepeatCount.DisplayMember = "Text";
            cbRepeatCount.ValueMember = "Id";

            cbExpectedCharacterCount.DataSource = DataSetBm1.CharacterCount;
            cbExpectedCharacterCount.DisplayMember = "Text";
            cbExpectedCharacterCount.ValueMember = "Id";

            // Editing path: load the stored values over the defaults and translated placeholder
            // text set above.
            if (Question != null)
            {
                // "00" is how btnOK_Click stores an unchecked information code, so it maps back to
                // an unchecked box; the CheckedChanged handler then disables the text box.
                if (Question.InformationCode == "00")
                {
                    cbInformationCode.CheckState = CheckState.Unchecked;
                }
                else
                {
                    cbInformationCode.CheckState = CheckState.Checked;
                }

                tbInformationCode.Text = Question.InformationCode;
                tbQuestionText.Text = Question.StartText;
                tbStopText.Text = Question.StopText;
                cbPointOfTime.SelectedValue = Question.PointOfTimeRow.Id;
                cbRepeatCount.SelectedValue = Question.RepeatCountRow.Id;
                cbExpectedCharacterCount.SelectedValue = Question.CharacterCountRow.Id;

                // ToList takes a snapshot of the question's ref rows; each is turned into its
                // validator row so the pending list holds validators, not refs.
                foreach (DataSetBm.AbsoluteRefRow _DR in DataSetBm1.AbsoluteRef.Where(m => m.BarCodeQuestionId == Question.Id).ToList())
                {
                    _AbsoluteValidatorRows.Add(_DR.AbsoluteValidatorRow);
                }

                foreach (DataSetBm.RelativeRefRow _DR in DataSetBm1.RelativeRef.Where(m => m.BarCodeQuestionId == Question.Id).ToList())
                {
                    _RelativeValidatorRows.Add(_DR.RelativeValidatorRow);
                }

            }

            // Focus is only attempted when the text box can take it at this point, so no focus
            // call is made otherwise.
            if (this.tbInformationCode.CanFocus)
                this.tbInformationCode.Focus();

        }

        /// <summary>
        /// Makes the grid show just the row property named Explain; every row type bound to these
        /// grids must expose that column.
        /// </summary>
        private void AddColumn(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = "Explain";

            dgv.Columns.Add(column);
        }

        private void btnAddValidator_Click(object sender, EventArgs e)
        {

        }

        private void btnEditValidator_Click(object sender, EventArgs e)
        {

        }

        private void btnRemoveValidator_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns true when there is an error, matching validateTextLength, so btnOK_Click can OR
        /// the results. Accepted values are 0 or 20 to 99; text that does not parse, such as "ab",
        /// throws, stays invalid and gets the error icon.
        /// </summary>
        private bool validateInformationCode()
        {
            bool _Valid = false;

            try
            {
                int _Test = Convert.ToInt32(tbInformationCode.Text);
                _Valid = (_Test >= 20 && _Test <= 99) || _Test == 0;
            }
            catch { }

            if (_Valid == false)
            {
                epInformationCode.SetError(tbInformationCode, CurrentCulture._Sentences.FormBarCodeQuestion_EnterValidInformationCode);
                return true;
            }

            // The duplicate check is skipped when an edited question keeps its own code, because
            // its own row would otherwise match. Comparison is by exact text, so another question
            // holding "25" blocks "25".
            if (Question == null || Question.InformationCode != tbInformationCode.Text)
            {
                List<DataSetBm.BarCodeQuestionRow> _List = DataSetBm1.BarCodeQuestion.Where(m => m.InformationCode == tbInformationCode.Text).ToList();

                if (_List.Count > 0)
                {
                    epInformationCode.SetError(tbInformationCode, CurrentCulture._Sentences.FormBarCodeQuestion_InformationCodeAlreadyInUse);
                    return true;
                }
            }

            // Clears any earlier icon so a corrected value stops showing as wrong.
            epInformationCode.Clear();
            return false;
        }

        /// <summary>
        /// Returns true when the length lies outside min..max, setting an error whose message
        /// includes max; on success it clears the provider's errors. Example: with min 1 and max 20
        /// an empty box fails and a 20-character text passes.
        /// </summary>
        private bool validateTextLength(TextBox tb, int min, int max, ErrorProvider ep)
        {
            if (tb.Text.Length >= min && tb.Text.Length <= max)
            {
                ep.Clear();
                return false;
            }

            ep.SetError(tb, string.Format("{0} {1} {2}", CurrentCulture._Sentences.FormBarCodeQuestion_ValidateText_1, max.ToString(), CurrentCulture._Sentences.FormBarCodeQuestion_ValidateText_2));
            return true;
        }

        /// <summary>
        /// The validator dialog is given the dataset with null for the row to edit; on OK the last
        /// row of the All grid is selected so it can be added straight away with the arrow button.
        /// </summary>
        private void btnCreateAbsolute_Click(object sender, EventArgs e)
        {
            FormConfigValidator form = new FormConfigValidator(true, null, DataSetBm1);

            if (form.ShowDialog() == DialogResult.OK)
            {
                if (dgvAllAbsoluteValidators.Rows.Count > 0)
                {
                    dgvAllAbsoluteValidators.Rows[dgvAllAbsoluteValidators.Rows.Count - 1].Selected = true;
                }
            }
            // Disposed explicitly because a form shown with ShowDialog is not disposed when it
            // closes.
            form.Dispose();
        }

        private void btnCreateRelative_Click(object sender, EventArgs e)
        {
            FormConfigValidator form = new FormConfigValidator(false, null, DataSetBm1);

            if (form.ShowDialog() == DialogResult.OK)
            {
                if (dgvAllRelativeValidators.Rows.Count > 0)
                {
                    dgvAllRelativeValidators.Rows[dgvAllRelativeValidators.Rows.Count - 1].Selected = true;
                }
            }
            form.Dispose();
        }

        /// <summary>
        /// Moves the validator selected in the dataset-wide grid into this question's pending list.
        /// The per-question limit is checked first and counts absolute and relative pending rows
        /// together, so at most four validators fit in total.
        /// </summary>
        private void btnAddAbsoluteValidator_Click(object sender, EventArgs e)
        {
            if (this.dgvAllAbsoluteValidators.SelectedRows.Count == 1)
            {
                DataSetBm.AbsoluteValidatorRow _DR = (DataSetBm.AbsoluteValidatorRow)((DataRowView)dgvAllAbsoluteValidators.SelectedRows[0].DataBoundItem).Row;

                if (!_AbsoluteValidatorRows.Contains(_DR))
                {
                    // Distinct absolute validators used by other questions plus this one's pending
                    // list, taken before the candidate is added. If 20 are already in use the add
                    // is refused, even when the candidate is one of them.
                    List<DataSetBm.AbsoluteValidatorRow> _List =  GetAbsoluteValidatorUse();

                    if ((this._AbsoluteValidatorRows.Count + _RelativeValidatorRows.Count) >= 4)
                    {
                        MessageBox.Show(CurrentCulture._Sentences.FormBarCodeQuestion_MessageBox_Text1_1, CurrentCulture._Sentences.General_Note);
                    }
                    else if (_List.Count  >= 20)
                    {
                        MessageBox.Show(CurrentCulture._Sentences.FormBarCodeQuestion_MessageBox_Text2_1, CurrentCulture._Sentences.General_Note);
                    }
                    else
                    {
                        this._AbsoluteValidatorRows.Add(_DR);
                    }
                }
                else
                {
                    MessageBox.Show(CurrentCulture._Sentences.FormBarCodeQuestion_MessageBox_Text3_1, CurrentCulture._Sentences.General_Note);
                }
            }
        }

        /// <summary>
        /// The pending grid is bound to the BindingList, so DataBoundItem is the typed row itself
        /// and needs no DataRowView cast; only the pending list changes, not the dataset.
        /// </summary>
        private void btnRemoveAbsoluteValidator_Click_1(object sender, EventArgs e)
        {
            if (this.dgvAbsoluteValidators.SelectedRows.Count == 1)
            {
                DataSetBm.AbsoluteValidatorRow _DR = (DataSetBm.AbsoluteValidatorRow)dgvAbsoluteValidators.SelectedRows[0].DataBoundItem;

                if (this._AbsoluteValidatorRows.Contains(_DR))
                {
                    this._AbsoluteValidatorRows.Remove(_DR);
                }
            }
        }

        private void btnRemoveRelativeValidator_Click(object sender, EventArgs e)
        {
            if (this.dgvRelativeValidators.SelectedRows.Count == 1)
            {
                DataSetBm.RelativeValidatorRow _DR = (DataSetBm.RelativeValidatorRow)dgvRelativeValidators.SelectedRows[0].DataBoundItem;

                if (this._RelativeValidatorRows.Contains(_DR))
                {
                    this._RelativeValidatorRows.Remove(_DR);
                }
            }
        }

        /// <summary>
        /// Counts which relative validators the whole dataset would use if this form saved now.
        /// Refs of the question being edited are left out because btnOK_Click rebuilds them from
        /// _RelativeValidatorRows, which is merged in instead. Example: other questions use A and
        /// B, the pending list holds B and C, result is A, B, C.
        /// </summary>
        private List <DataSetBm.RelativeValidatorRow> GetRelativeValidatorUse()
        {
            List<DataSetBm.RelativeValidatorRow> _List = new List<DataSetBm.RelativeValidatorRow>();

            List<DataSetBm.RelativeRefRow> _ListRef = new List<DataSetBm.RelativeRefRow>();

            if (this.Question == null)
            {
                _ListRef = (from m in DataSetBm1.RelativeRef select m).ToList();
            }
            else
            {
                _ListRef = (from m in DataSetBm1.RelativeRef where m.BarCodeQuestionId != this.Question.Id select m).ToList();
            }

            // Contains on the list keeps each validator only once, however many refs point at it.
            foreach (DataSetBm.RelativeRefRow _DR in _ListRef)
            {
                if (!_List.Contains(_DR.RelativeValidatorRow))
                {
                    _List.Add(_DR.RelativeValidatorRow);
                }
            }

            foreach (DataSetBm.RelativeValidatorRow _DR in this._RelativeValidatorRows)
            {
                if (!_List.Contains(_DR))
                {
                    _List.Add(_DR);
                }
            }

            return _List;
        }
        
        /// <summary>
        /// Same computation as GetRelativeValidatorUse for the absolute tables;
        /// btnAddAbsoluteValidator_Click compares its count against 20.
        /// </summary>
        private List<DataSetBm.AbsoluteValidatorRow> GetAbsoluteValidatorUse()
        {
            List<DataSetBm.AbsoluteValidatorRow> _List = new List<DataSetBm.AbsoluteValidatorRow>();

            List<DataSetBm.AbsoluteRefRow> _ListRef = new List<DataSetBm.AbsoluteRefRow>();

            if (this.Question == null)
            {
                _ListRef = (from m in DataSetBm1.AbsoluteRef select m).ToList();
            }
            else
            {
                _ListRef = (from m in DataSetBm1.AbsoluteRef where m.BarCodeQuestionId != this.Question.Id select m).ToList();
            }

            foreach (DataSetBm.AbsoluteRefRow _DR in _ListRef)
            {
                if (!_List.Contains(_DR.AbsoluteValidatorRow))
                {
                    _List.Add(_DR.AbsoluteValidatorRow);
                }
            }

            foreach (DataSetBm.AbsoluteValidatorRow _DR in this._AbsoluteValidatorRows)
            {
                if (!_List.Contains(_DR))
                {
                    _List.Add(_DR);
                }
            }

            return _List;
        }

        /// <summary>
        /// Relative twin of btnAddAbsoluteValidator_Click; the four-validator limit again counts
        /// both pending lists, while the 20 limit counts only relative validators.
        /// </summary>
        private void btnAddRelativeValidator_Click(object sender, EventArgs e)
        {
            if (this.dgvAllRelativeValidators.SelectedRows.Count == 1)
            {
                DataSetBm.RelativeValidatorRow _DR = (DataSetBm.RelativeValidatorRow)((DataRowView)dgvAllRelativeValidators.SelectedRows[0].DataBoundItem).Row;

                if (!this._RelativeValidatorRows.Contains(_DR))
                {
                    List<DataSetBm.RelativeValidatorRow> _List = GetRelativeValidatorUse();

                    if ((this._AbsoluteValidatorRows.Count + _RelativeValidatorRows.Count) >= 4)
                    {
                        MessageBox.Show(CurrentCulture._Sentences.FormBarCodeQuestion_MessageBox_Text1_1, CurrentCulture._Sentences.General_Note);
                    }
                    else if (_List.Count >= 20)
                    {
                        MessageBox.Show(CurrentCulture._Sentences.FormBarCodeQuestion_MessageBox_Text4_1, CurrentCulture._Sentences.General_Note);
                    }
                    else
                    {
                        // _List is a new local list, so adding to it here has no effect once the
                        // method returns.
                        if (!_List.Contains(_DR))
                        {
                            _List.Add(_DR);
                        }
                        this._RelativeValidatorRows.Add(_DR);
                    }
                }
                else
                {
                    MessageBox.Show(CurrentCulture._Sentences.FormBarCodeQuestion_MessageBox_Text3_1, CurrentCulture._Sentences.General_Note);
                }
            }

        }

        /// <summary>
        /// Deletes the selected validator from the dataset after a Yes answer, not just from this
        /// question. Its ref rows are removed first, across all questions, so no ref is left
        /// pointing at a missing validator; ToList snapshots them because the table is changed
        /// inside the loop.
        /// </summary>
        private void btnRemoveAbsolute_Click(object sender, EventArgs e)
        {
            if (this.dgvAllAbsoluteValidators.SelectedRows.Count == 1)
            {
                DataSetBm.AbsoluteValidatorRow _DR;

                _DR = (DataSetBm.AbsoluteValidatorRow)((DataRowView)dgvAllAbsoluteValidators.SelectedRows[0].DataBoundItem).Row;

                if (MessageBox.Show(CurrentCulture._Sentences.FormBarCodeQuestion_MessageBox_Text5_1, CurrentCulture._Sentences.FormBarCodeQuestion_MessageBox_Text5_2, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (DataSetBm.AbsoluteRefRow _DR2 in DataSetBm1.AbsoluteRef.Where(m => m.AbsoluteValidatorId == _DR.Id).ToList())
                    {
                        DataSetBm1.AbsoluteRef.Rows.Remove(_DR2);
                    }

                    DataSetBm1.AbsoluteValidator.Rows.Remove(_DR);

                    // The row may also sit in the pending list; taking it out keeps OK from
                    // writing a ref to a removed validator.
                    if (this._AbsoluteValidatorRows.Contains(_DR))
                    {
                        this._AbsoluteValidatorRows.Remove(_DR);
                    }
                }
            }
        }

        /// <summary>
        /// Same delete sequence as btnRemoveAbsolute_Click, applied to RelativeRef and
        /// RelativeValidator.
        /// </summary>
        private void btnRemoveRelative_Click(object sender, EventArgs e)
        {
            if (this.dgvAllRelativeValidators.SelectedRows.Count == 1)
            {
                DataSetBm.RelativeValidatorRow _DR;

                _DR = (DataSetBm.RelativeValidatorRow)((DataRowView)dgvAllRelativeValidators.SelectedRows[0].DataBoundItem).Row;

                if (MessageBox.Show(CurrentCulture._Sentences.FormBarCodeQuestion_MessageBox_Text5_1, CurrentCulture._Sentences.FormBarCodeQuestion_MessageBox_Text5_2, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                foreach (DataSetBm.RelativeRefRow _DR2 in DataSetBm1.RelativeRef.Where(m => m.RelativeValidatorId == _DR.Id).ToList())
                   {
                    DataSetBm1.RelativeRef.Rows.Remove(_DR2);
                }

                DataSetBm1.RelativeValidator.Rows.Remove(_DR);

                if (this._RelativeValidatorRows.Contains(_DR))
                {
                    this._RelativeValidatorRows.Remove(_DR);
                }
}
            }
        }

        /// <summary>
        /// Enables stop text for any entry but the first; the designer wires
        /// cbRepeatCount_SelectedIndexChanged_1 to the combo box.
        /// </summary>
        private void cbRepeatCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbStopText.Enabled = cbRepeatCount.SelectedIndex != 0;
        }

        /// <summary>
        /// Wired to the check box; an unchecked box leaves the code text box disabled and OK then
        /// stores "00".
        /// </summary>
        private void cbInformationCode_CheckedChanged(object sender, EventArgs e)
        {
            tbInformationCode.Enabled = cbInformationCode.CheckState == CheckState.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each validator runs before the OR, so every field shows its own error icon in one
            // pass instead of stopping at the first failure.
            bool _Error = false;
            

            if (cbInformationCode.CheckState == CheckState.Checked)
            {
                _Error = this.validateInformationCode();
            }

            _Error = this.validateTextLength(tbQuestionText, 1, 20, epQuestionText) || _Error;

            // Index 0 means no repeat; any other entry requires a stop text and two extra rules
            // about repeating.
            if (cbRepeatCount.SelectedIndex > 0)
            {
                _Error = this.validateTextLength(tbStopText, 1, 20, epStopText) || _Error;

                // Repeating is refused when the point-of-time list has its third or fourth entry
                // selected.
                if (cbPointOfTime.SelectedIndex == 2 ||
                    cbPointOfTime.SelectedIndex == 3)
                {
                    epRepeatCount.SetError(cbRepeatCount, CurrentCulture._Sentences.FormBarCodeQuestion_ValidateRepeat_1); 
                    MessageBox.Show(cbRepeatCount, CurrentCulture._Sentences.FormBarCodeQuestion_ValidateRepeat_1, CurrentCulture._Sentences.General_Note);
                    _Error =true;
                }
                else if (DataSetBm1.BarCodeQuestion.Where(m => m != Question && m.RepeatCountRow.CfgId != "0").ToList().Count >= 2)
                {
                    epRepeatCount.SetError(cbRepeatCount, CurrentCulture._Sentences.FormBarCodeQuestion_ValidateRepeat_2);
                    MessageBox.Show(CurrentCulture._Sentences.FormBarCodeQuestion_ValidateRepeat_2, CurrentCulture._Sentences.General_Note);
                    _Error =true;
                }
                else
                {
                    epRepeatCount.Clear();
                }
            }
            else
            {
                epRepeatCount.Clear();
                epStopText.Clear();
            }

            // On any error nothing has been written, and for a new question Question is still
            // null.
            if (_Error == true)
            {
                return;
            }

            

            bool _New = false;



            if (Question == null)
            {
                Question = DataSetBm1.BarCodeQuestion.NewBarCodeQuestionRow();
                _New = true;
            }
            else
            {
                foreach (DataSetBm.AbsoluteRefRow _DR in DataSetBm1.AbsoluteRef.Where(m => m.BarCodeQuestionId == Question.Id).ToList())
                {
                    DataSetBm1.AbsoluteRef.Rows.Remove(_DR);
                }

                foreach (DataSetBm.RelativeRefRow _DR in DataSetBm1.RelativeRef.Where(m => m.BarCodeQuestionId == Question.Id).ToList())
                {
                    DataSetBm1.RelativeRef.Rows.Remove(_DR);
                }
            }

            if (cbInformationCode.CheckState == CheckState.Checked)
            {
                Question.InformationCode = tbInformationCode.Text;
            }
            else
            {
                Question.InformationCode = "00";
            }

            Question.StopText = tbStopText.Text;
            Question.StartText = tbQuestionText.Text;
            // Combo boxes bound to DataTables return DataRowView items; .Row gives the typed row
            // assigned to the relation.
            Question.PointOfTimeRow = (DataSetBm.PointOfTimeRow)((DataRowView)cbPointOfTime.SelectedItem).Row;
            Question.RepeatCountRow = (DataSetBm.RepeatCountRow)((DataRowView)cbRepeatCount.SelectedItem).Row;
            Question.CharacterCountRow = (DataSetBm.CharacterCountRow)((DataRowView)cbExpectedCharacterCount.SelectedItem).Row;
            
            // Explain is what the validator grids and other lists display. Example: code "24" and
            // text "Scan box" give "24 - Scan box".
            Question.Explain = string.Format("{0} - {1}", Question.InformationCode, Question.StartText);

            // The new row is added to its table before refs are written that carry its Id.
            if (_New == true)
            {
                DataSetBm1.BarCodeQuestion.Rows.Add(Question);
            }

            foreach (DataSetBm.AbsoluteValidatorRow _DR in this._AbsoluteValidatorRows)
            {
                DataSetBm.AbsoluteRefRow _DR2 = DataSetBm1.AbsoluteRef.NewAbsoluteRefRow();

                _DR2.BarCodeQuestionId = Question.Id;
                _DR2.AbsoluteValidatorId = _DR.Id;

                DataSetBm1.AbsoluteRef.Rows.Add(_DR2);
            }

            foreach (DataSetBm.RelativeValidatorRow _DR in this._RelativeValidatorRows)
            {
                DataSetBm.RelativeRefRow _DR2 = DataSetBm1.RelativeRef.NewRelativeRefRow();

                _DR2.BarCodeQuestionId = Question.Id;
                _DR2.RelativeValidatorId = _DR.Id;

                DataSetBm1.RelativeRef.Rows.Add(_DR2);
            }


            // Setting DialogResult tells the caller to keep the changes; Close then ends
            // ShowDialog.
            DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// Handler the designer attaches; it also runs when data binding first selects an entry, so
        /// the stop-text box starts in the right state.
        /// </summary>
        private void cbRepeatCount_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            tbStopText.Enabled = cbRepeatCount.SelectedIndex > 0;
        }
    }
}
