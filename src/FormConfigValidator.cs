/*
 * Edits a single validator rule row in a DataSetBm, in either an absolute mode (start index plus a
 * short text it must contain) or a relative mode (start index plus a count). The constructor picks
 * the mode from the flag, localises the labels and, when given an existing row, loads its values
 * into the two text boxes. In absolute mode the combo box offers ready-made identifiers that are
 * copied into tbInput2. On OK, btnOK_Click checks ranges and duplicates, then either updates the
 * passed row or adds a new one to the matching table, and closes the dialog with DialogResult.OK.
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
    public partial class FormConfigValidator : Form
    {
        /// <summary>
        /// The row being edited, or null to create a new one; it must be an AbsoluteValidatorRow
        /// when AbsoluteValidator is true and a RelativeValidatorRow otherwise, or the casts below
        /// throw InvalidCastException.
        /// </summary>
        object EditObj;
        Boolean AbsoluteValidator;
        /// <summary>
        /// Items for cbEqual: each pairs the identifier written into tbInput2 with the text the
        /// list shows.
        /// </summary>
        BindingList < AssignObject > _DataIdentifiers = new BindingList<AssignObject>();
        DataSetBm DataSetBm1;

        /// <summary>
        /// Both inputs default to "1" so that a new rule starts from values that pass the range
        /// check in btnOK_Click.
        /// </summary>
        public FormConfigValidator(Boolean _AbsoluteValidator,object _EditObj, DataSetBm _DataSetBm1)
        {
            InitializeComponent();
            btnOK.Text = CurrentCulture._Sentences.General_OK;
            btnClose.Text = CurrentCulture._Sentences.General_Close;

            EditObj = _EditObj;
            AbsoluteValidator = _AbsoluteValidator;
            DataSetBm1 = _DataSetBm1;
            tbInput1.Text = "1";
            tbInput2.Text = "1";

            if (AbsoluteValidator)
            {
                this.Text = CurrentCulture._Sentences.FormConfigValidator_ThisTextAbsolute;
                labelExplain2.Text = CurrentCulture._Sentences.FormConfigValidator_labelExplain2Absolute;
                labelExplain1.Text = CurrentCulture._Sentences.FormConfigValidator_labelExplain1Absolute;

                _DataIdentifiers.Add(new AssignObject("=%", "=%   " + CurrentCulture._Sentences.FormConfigValidator_DataIdentifiers0));
                _DataIdentifiers.Add(new AssignObject("=>", "=>   " + CurrentCulture._Sentences.FormConfigValidator_DataIdentifiers1));
                _DataIdentifiers.Add(new AssignObject("&>", "&>   " + CurrentCulture._Sentences.FormConfigValidator_DataIdentifiers2));
                _DataIdentifiers.Add(new AssignObject("=*", "=*   " + CurrentCulture._Sentences.FormConfigValidator_DataIdentifiers3));
                _DataIdentifiers.Add(new AssignObject("&*", "&*   " + CurrentCulture._Sentences.FormConfigValidator_DataIdentifiers4));
                _DataIdentifiers.Add(new AssignObject("=<", "=<   " + CurrentCulture._Sentences.FormConfigValidator_DataIdentifiers5));
                _DataIdentifiers.Add(new AssignObject("=)", "=)   " + CurrentCulture._Sentences.FormConfigValidator_DataIdentifiers6));
                _DataIdentifiers.Add(new AssignObject("&)", "&)   " + CurrentCulture._Sentences.FormConfigValidator_DataIdentifiers7));
                _DataIdentifiers.Add(new AssignObject("=&", "=&   " + CurrentCulture._Sentences.FormConfigValidator_DataIdentifiers8));

                // Adds one entry per letter from 'A' (65) to 'Z' (90). For i = 65 the identifier
                // is "=A" and the shown text is "=A   " followed by the sentence and " A".
                for (int i = 65; i <= 90; i++)
                {
                    _DataIdentifiers.Add(new AssignObject("=" + ((char)i).ToString(), String.Format("={0}   {1} {0}", (char)i, CurrentCulture._Sentences.FormConfigValidator_DataIdentifiers9)));
                }
                // Then the ten digits 0 to 9 follow the same pattern, so the list holds 9 fixed
                // entries, 26 letters and 10 digits, 45 in all.
                for (int i = 0; i < 10; i++)
                {
                    _DataIdentifiers.Add(new AssignObject("=" + i.ToString(), String.Format("={0}   {1} {0}", i.ToString(), CurrentCulture._Sentences.FormConfigValidator_DataIdentifiers9)));
                }

                cbEqual.DataSource = _DataIdentifiers;
                cbEqual.DisplayMember = "Text";

                // The row's values are loaded after the combo is bound, so any text the combo's
                // selection has already written into tbInput2 is replaced by the row's own value.
                if (EditObj != null)
                {
                    DataSetBm.AbsoluteValidatorRow o1 = (DataSetBm.AbsoluteValidatorRow)EditObj;
                    tbInput2.Text = o1.MustContain;
                    tbInput1.Text = o1.StartIndex.ToString();
                }
            }
            else
            {
                // Relative rules take a number rather than an identifier, so the identifier picker
                // is hidden and tbInput2 is filled by typing only.
                cbEqual.Visible = false;
                this.Text = CurrentCulture._Sentences.FormConfigValidator_ThisTextRelative;
                labelExplain2.Text = CurrentCulture._Sentences.FormConfigValidator_labelExplain2Relative;
                labelExplain1.Text = CurrentCulture._Sentences.FormConfigValidator_labelExplain1Relative;

                if (EditObj != null)
                {
                    DataSetBm.RelativeValidatorRow o2 = (DataSetBm.RelativeValidatorRow)EditObj;
                    tbInput2.Text = o2.RelevantCount.ToString();
                    tbInput1.Text = o2.StartIndex.ToString();
                }
            }
            tbInput2.Focus();
        }

        /// <summary>
        /// Overwrites whatever is typed in tbInput2 with the chosen identifier; the null check
        /// covers the moment when the list has no selection.
        /// </summary>
        private void cbEqual_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbEqual.SelectedItem != null)
            {
                AssignObject o1 = (AssignObject)cbEqual.SelectedItem;
                tbInput2.Text = o1.identifer;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToInt32 throws on empty, non-numeric or out-of-range text; the catch at
                // the end reports that as the same invalid-input message.
                Int32 StartIndex = Convert.ToInt32(tbInput1.Text);
                if (AbsoluteValidator)
                {
                    String MustContain = tbInput2.Text;
                    // Rows with the same StartIndex and MustContain are gathered before the range
                    // check, so that both the new-row and edit paths can refuse duplicates.
                    List<DataSetBm.AbsoluteValidatorRow> _rows = DataSetBm1.AbsoluteValidator.Where(m => m.StartIndex == StartIndex && m.MustContain == MustContain).ToList();
                    // Accepts a StartIndex of 1 to 17 and a MustContain of 1 to 5 characters; for
                    // example StartIndex 3 with "=A" passes, while 0 or an empty text shows the
                    // invalid-input message and keeps the dialog open.
                    if (StartIndex > 0 && StartIndex < 18  && MustContain.Length > 0 && MustContain.Length < 6)
                    {
                        if (EditObj != null)
                        {
                            DataSetBm.AbsoluteValidatorRow o1 = (DataSetBm.AbsoluteValidatorRow)EditObj;
                            // A match is only a conflict when it belongs to a different row, so
                            // saving an edited row whose values are unchanged still succeeds.
                            if (_rows.Count > 0 && _rows.FirstOrDefault().Id != o1.Id)
                            {
                                MessageBox.Show(CurrentCulture._Sentences.FormConfigValidator_MessageBox_Text2_1,
                                       CurrentCulture._Sentences.General_Note);
                                return;
                            }
                            o1.StartIndex = StartIndex;
                            o1.MustContain = MustContain;
                            // Explain is rebuilt from the localised labels and the values, in the
                            // order label2, MustContain, label1, StartIndex, so it always follows
                            // the current edit.
                            o1.Explain = String.Format("{0} {1} {2} {3}", labelExplain2.Text, o1.MustContain, labelExplain1.Text, o1.StartIndex.ToString());
                        }
                        else
                        {
                            if (_rows.Count > 0)
                            {
                                MessageBox.Show(CurrentCulture._Sentences.FormConfigValidator_MessageBox_Text2_1,
                                    CurrentCulture._Sentences.General_Note);
                                return;
                            }
                            DataSetBm.AbsoluteValidatorRow o1 = DataSetBm1.AbsoluteValidator.NewAbsoluteValidatorRow();
                            // New rows get CfgId -1 here rather than a real configuration id.
                            o1.CfgId = -1;
                            o1.StartIndex = StartIndex;
                            o1.MustContain = MustContain;
                            o1.Explain = String.Format("{0} {1} {2} {3}", labelExplain2.Text, o1.MustContain, labelExplain1.Text, o1.StartIndex.ToString());
                            // The row only becomes part of the table once Rows.Add runs, after
                            // every check has passed; an early return leaves the table untouched.
                            DataSetBm1.AbsoluteValidator.Rows.Add(o1);
                        }
                        // Setting DialogResult before Close lets the caller tell a save apart from
                        // the Close button, which returns Cancel.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        MessageBox.Show(CurrentCulture._Sentences.FormConfigValidator_MessageBox_Text1_1,
                            CurrentCulture._Sentences.General_Note);
                    }
                }
                else
                {
                    Int32 RelevantCount  = Convert.ToInt32(tbInput2.Text);
                    // In relative mode a duplicate means the same StartIndex together with the
                    // same RelevantCount.
                    List<DataSetBm.RelativeValidatorRow> _rows = DataSetBm1.RelativeValidator.Where(m => m.StartIndex == StartIndex && m.RelevantCount == RelevantCount).ToList();
                    // Like the absolute branch, at least one character is required and values of
                    // 18 and above are refused.
                    if (StartIndex > 0 && StartIndex < 18 && RelevantCount > 0 && RelevantCount < 18)
                    {
                        if (EditObj != null)
                        {
                            DataSetBm.RelativeValidatorRow o1 = (DataSetBm.RelativeValidatorRow)EditObj;
                            // As in the absolute branch, a match that is the edited row itself is
                            // allowed.
                            if (_rows.Count > 0 && _rows.FirstOrDefault().Id != o1.Id)
                            {
                                MessageBox.Show(CurrentCulture._Sentences.FormConfigValidator_MessageBox_Text2_1,
                                       CurrentCulture._Sentences.General_Note);
                                return;
                            }
                            o1.StartIndex = StartIndex;
                            o1.RelevantCount = RelevantCount;
                            // Same Explain layout as the absolute branch, with RelevantCount in
                            // the place of MustContain.
                            o1.Explain = String.Format("{0} {1} {2} {3}", labelExplain2.Text, o1.RelevantCount.ToString(), labelExplain1.Text, o1.StartIndex.ToString());
                        }
                        else
                        {
                            if (_rows.Count > 0)
                            {
                                MessageBox.Show(CurrentCulture._Sentences.FormConfigValidator_MessageBox_Text2_1,
                                    CurrentCulture._Sentences.General_Note);
                                return;
                            }
                            DataSetBm.RelativeValidatorRow o1 = DataSetBm1.RelativeValidator.NewRelativeValidatorRow();
                            // As with new absolute rows, CfgId starts at -1.
                            o1.CfgId = -1;
                            o1.StartIndex = StartIndex;
                            o1.RelevantCount = RelevantCount;
                            o1.Explain = String.Format("{0} {1} {2} {3}", labelExplain2.Text, o1.RelevantCount.ToString(), labelExplain1.Text, o1.StartIndex.ToString());
                            DataSetBm1.RelativeValidator.Rows.Add(o1);
                        }
                        // Only reached after a successful update or add; every failure path shows
                        // a message and leaves the form open.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        MessageBox.Show(CurrentCulture._Sentences.FormConfigValidator_MessageBox_Text1_1,
                            CurrentCulture._Sentences.General_Note);
                    }
                }
            }
            catch
            {
                // Any exception in the handler, including a failed number conversion, shows the
                // invalid-input message and leaves the form open with the user's text unchanged.
                MessageBox.Show(CurrentCulture._Sentences.FormConfigValidator_MessageBox_Text1_1,
                    CurrentCulture._Sentences.General_Note);
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

    }
}
