/*
 * Lets the user edit a blood mixer configuration held as a string. The string is loaded into a
 * typed DataSet, edited there through the controls and child dialogs, and rebuilt from the DataSet
 * on OK. The constructor localizes the texts, shows or hides controls for the given BloodMixer
 * variant and fills the DataSet with default content. The Shown handler then parses the incoming
 * string over those defaults and copies the BioMixer row into the text boxes. The bound grid,
 * FormBarCodeQuestion and FormEBV all share dataSetBm1. Config returns the string passed in until
 * OK builds a non-empty replacement.
 */
using System;
using net.gartaren.BmCom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace BmCom
{
    public partial class FormConfigurationTool : Form
    {
        /// <summary>
        /// Holds the constructor argument until btnOK_Click replaces it with the string built from
        /// the DataSet.
        /// </summary>
        private string _config;
        /// <summary>
        /// Mixer variant. It decides which controls are shown and how the password is edited and
        /// displayed, and it is passed to DSHandler both when creating defaults and when parsing.
        /// </summary>
        private BloodMixer _BloodMixer;

        /// <summary>
        /// The config string is only stored here. It is parsed later in
        /// FormConfigurationTool_Shown, after CreateDefaultTableContent has filled dataSetBm1, so
        /// parsing works on a DataSet that already holds default content.
        /// </summary>
        public FormConfigurationTool(string configStr, BloodMixer bm)
        {
            InitializeComponent();
            _BloodMixer = bm;

            labelBioMixerProperties.Text = CurrentCulture._Sentences.FormConfigurationTool_labelBioMixerProperties;
            labelIdentity.Text = CurrentCulture._Sentences.FormConfigurationTool_labelIdentity;
            // This text is overwritten with the stored identity when the form is shown.
            tbMixerIdentity.Text = CurrentCulture._Sentences.FormConfigurationTool_tbMixerIdentity;
            labelPassword.Text = CurrentCulture._Sentences.FormConfigurationTool_labelPassword;
            labelWildCard.Text = CurrentCulture._Sentences.FormConfigurationTool_labelWildCard;
            labelBarCodeRewind.Text = CurrentCulture._Sentences.FormConfigurationTool_labelBarCodeRewind;

            cbEBV.Text = CurrentCulture._Sentences.FormConfigurationTool_cbEBV;            
            btnEditPassword.Text = CurrentCulture._Sentences.FormConfigurationTool_btnEditPassword;
            btnEditEBV.Text = CurrentCulture._Sentences.FormConfigurationTool_btnEditEBV;
            labelBarcodeQuestions.Text = CurrentCulture._Sentences.FormConfigurationTool_labelBarcodeQuestions;
            btnAddNew.Text = CurrentCulture._Sentences.FormConfigurationTool_btnAddNew;
            btnEdit.Text = CurrentCulture._Sentences.FormConfigurationTool_btnEdit;
            btnRemove.Text = CurrentCulture._Sentences.FormConfigurationTool_btnRemove;
            this.Text = CurrentCulture._Sentences.FormConfigurationTool_ThisText;
            btnOK.Text = CurrentCulture._Sentences.General_OK;
            btnClose.Text = CurrentCulture._Sentences.General_Close;
    

            // BM550 takes its password typed in plain text in this box and checks it in
            // btnOK_Click. Other variants keep the box read-only and edit the password through
            // FormPassword behind btnEditPassword.
            if (_BloodMixer == BloodMixer.BM550)
            {
                tbMixerPassword.ReadOnly = false;
                btnEditPassword.Visible = false;
            }
            else
            {
                tbMixerPassword.ReadOnly = true;
                btnEditPassword.Visible = true;
            }

            // The barcode rewind string is offered only for BM550.
            if (_BloodMixer == BloodMixer.BM550)
            {
                labelBarCodeRewind.Visible = true;
                tbBarCodeRewind.Visible = true;
                
            }
            else
            {
                labelBarCodeRewind.Visible = false;
                tbBarCodeRewind.Visible = false;
            }

            // EBV controls appear only for BM330_1. btnEditEBV starts disabled and is enabled by
            // cbEBV_CheckedChanged.
            if (_BloodMixer == BloodMixer.BM330_1)
            {
                cbEBV.Visible = true;
                btnEditEBV.Visible = true;
            }
            else
            {
                //Hide EBV
                cbEBV.Visible = false;
                btnEditEBV.Visible = false;
            }            
            

            _config = configStr;

            DSHandler dsh = new DSHandler(dataSetBm1);
            dsh.CreateDefaultTableContent(_BloodMixer);
            
        }

        public string Config
        {
            get { return _config; }
        }
        
        /// <summary>
        /// Copies the first BioMixer row into the controls. It relies on that table holding a row:
        /// FirstOrDefault would otherwise return null, and the first property read would throw.
        /// </summary>
        private void DisplayBioMixerProperties()
        {
            // Get the password...
            FormPassword pw = new FormPassword();
            DataSetBm.BioMixerRow row = this.dataSetBm1.BioMixer.FirstOrDefault();            
            // This FormPassword is never shown. It only converts the stored password into
            // PasswordTranslated for the non-BM550 display.
            pw.Password = row.MixerPassword;

            //Mixer Identity
            tbMixerIdentity.Text = row.MixerIdentity;

            // The text...
            if (_BloodMixer == BloodMixer.BM550)
            {
                // BM550 shows the raw password because the user edits it in this box directly.
                tbMixerPassword.Text = row.MixerPassword;
            }
            else
            {
                tbMixerPassword.Text = pw.PasswordTranslated;
            }

            this.tbWildcard.Text = this.dataSetBm1.BioMixer.FirstOrDefault().MixerWildCard;


            //EBV
            if (row.UseEBV)
            {
                cbEBV.CheckState = System.Windows.Forms.CheckState.Checked;
            }
            else
            {
                cbEBV.CheckState = System.Windows.Forms.CheckState.Unchecked;
            }


            tbBarCodeRewind.Text = row.BarCodeRewind;

        }

        /// <summary>
        /// Edit an existing Question...
        /// </summary>
        private void EditQuestion()
        {
            // MultiSelect is off, so at most one row can be selected; with no selection nothing
            // happens.
            if (this.dgvQuestions.SelectedRows.Count == 1)
            {
                // The bound DataRowView yields the typed BarCodeQuestionRow, which the dialog
                // edits in place inside the shared DataSet.
                FormBarCodeQuestion frmBcQuestion = new FormBarCodeQuestion(this.dataSetBm1, ((DataRowView)this.dgvQuestions.SelectedRows[0].DataBoundItem).Row as DataSetBm.BarCodeQuestionRow);
                frmBcQuestion.ShowDialog();
                frmBcQuestion.Dispose();
            }
        }

        /// <summary>
        /// Remove an existing Question...
        /// </summary>
        private void RemoveQuestion()
        {
            if (this.dgvQuestions.SelectedRows.Count == 1)
            {
                DataSetBm.BarCodeQuestionRow dr = ((DataRowView)this.dgvQuestions.SelectedRows[0].DataBoundItem).Row as DataSetBm.BarCodeQuestionRow;
                if (MessageBox.Show(CurrentCulture._Sentences.FormConfigurationTool_MessageBox_Text1_1,
                    CurrentCulture._Sentences.FormConfigurationTool_MessageBox_Text1_2, 
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The question's dependent RelativeRef and AbsoluteRef rows are removed before
                    // the question itself. ToList copies the matches first, because removing rows
                    // while enumerating the same table would change the collection under the loop.
                    foreach (DataSetBm.RelativeRefRow rr in this.dataSetBm1.RelativeRef.Where(m => m.BarCodeQuestionId == dr.Id).ToList())
                    {
                        this.dataSetBm1.RelativeRef.Rows.Remove(rr);
                    }

                    foreach (DataSetBm.AbsoluteRefRow ar in this.dataSetBm1.AbsoluteRef.Where(m => m.BarCodeQuestionId == dr.Id).ToList())
                    {
                        this.dataSetBm1.AbsoluteRef.Rows.Remove(ar);
                    }

                    // Rows.Remove drops the row from the table outright rather than marking it
                    // deleted.
                    this.dataSetBm1.BarCodeQuestion.Rows.Remove(dr);
                }
            }
        }

        private void btnAddNew_Click(object sender, EventArgs e)
        {
            // At most 18 questions are allowed. With 18 already present, Add shows a note instead
            // of opening the dialog.
            if (this.dataSetBm1.BarCodeQuestion.Count < 18)
            {
                // A null row makes FormBarCodeQuestion work on a new question in dataSetBm1.
                FormBarCodeQuestion frmBcQuestion = new FormBarCodeQuestion(this.dataSetBm1, null);
                frmBcQuestion.ShowDialog();
                frmBcQuestion.Dispose();
            }
            else
            {
                MessageBox.Show(CurrentCulture._Sentences.FormConfigurationTool_MessageBox_Text2_1, CurrentCulture._Sentences.General_Note);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EditQuestion();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveQuestion();
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (this.dgvQuestions.SelectedRows.Count == 1)
            {
                DataGridViewRow selRow0 = this.dgvQuestions.SelectedRows[0];                
                // The top row, at index 0, cannot move up.
                if (selRow0.Index > 0)
                {
                    DataGridViewRow selRow1 = this.dgvQuestions.Rows[selRow0.Index - 1];

                    // get the Id's...
                    int ind0s = Convert.ToInt32(selRow0.Cells["sortOrderDataGridViewTextBoxColumn"].Value);
                    // Sort order and Id are read from hidden columns; hidden cells still carry
                    // their bound values.
                    int ind1s = Convert.ToInt32(selRow1.Cells["sortOrderDataGridViewTextBoxColumn"].Value);
                    int ind0 = Convert.ToInt32(selRow0.Cells["idDataGridViewTextBoxColumn"].Value);
                    int ind1 = Convert.ToInt32(selRow1.Cells["idDataGridViewTextBoxColumn"].Value);

                    // change the SortOrder...
                    int id = ind0; var selRows = this.dataSetBm1.BarCodeQuestion.Where(m => m.Id == id).ToList();
                    // Example: a selected row with SortOrder 3 below a row with SortOrder 2 takes
                    // 2, and that row takes 3. If an Id is not found, the handler returns, and any
                    // change already made stays.
                    var dr = selRows.ToList().FirstOrDefault(); if (dr == null) return; dr.SortOrder = ind1s;
                    // The lambda captures the variable id, not its value. Each query is therefore
                    // run with ToList before id is reassigned for the next one.
                    id = ind1; selRows = this.dataSetBm1.BarCodeQuestion.Where(m => m.Id == id).ToList();
                    dr = selRows.ToList().FirstOrDefault(); if (dr == null) return; dr.SortOrder = ind0s;

                    // resort the table...
                    this.dgvQuestions.Sort(this.dgvQuestions.Columns["sortOrderDataGridViewTextBoxColumn"], ListSortDirection.Ascending);

                    // find the row and select it...
                    foreach (DataGridViewRow row in this.dgvQuestions.Rows)
                    {
                        // After sorting by SortOrder ascending, the moved row sits one place
                        // higher, so it is found by its Id and reselected. In the example above it
                        // moves from index 2 to index 1.
                        if (Convert.ToInt32(row.Cells["idDataGridViewTextBoxColumn"].Value) == ind0)
                        {
                            row.Selected = true;
                            break;
                        }
                    }
                }
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (this.dgvQuestions.SelectedRows.Count == 1)
            {
                DataGridViewRow selRow0 = this.dgvQuestions.SelectedRows[0];                
                // The last row cannot move down: with 5 rows, the selected index must be at most
                // 3.
                if (this.dgvQuestions.Rows.Count > selRow0.Index + 1)
                {
                    DataGridViewRow selRow1 = this.dgvQuestions.Rows[selRow0.Index + 1];

                    // get the Id's...
                    int ind0s = Convert.ToInt32(selRow0.Cells["sortOrderDataGridViewTextBoxColumn"].Value);
                    int ind1s = Convert.ToInt32(selRow1.Cells["sortOrderDataGridViewTextBoxColumn"].Value);
                    int ind0 = Convert.ToInt32(selRow0.Cells["idDataGridViewTextBoxColumn"].Value);
                    int ind1 = Convert.ToInt32(selRow1.Cells["idDataGridViewTextBoxColumn"].Value);

                    // change the SortOrder...
                    int id = ind0; var selRows = this.dataSetBm1.BarCodeQuestion.Where(m => m.Id == id).ToList();
                    // Mirrors btnMoveUp_Click: the selected row and the one below swap SortOrder
                    // values, then the grid is resorted and the moved row reselected by Id.
                    var dr = selRows.ToList().FirstOrDefault(); if (dr == null) return; dr.SortOrder = ind1s;
                    id = ind1; selRows = this.dataSetBm1.BarCodeQuestion.Where(m => m.Id == id).ToList();
                    dr = selRows.ToList().FirstOrDefault(); if (dr == null) return; dr.SortOrder = ind0s;

                    // resort the table...
                    this.dgvQuestions.Sort(this.dgvQuestions.Columns["sortOrderDataGridViewTextBoxColumn"], ListSortDirection.Ascending);
                    
                    // find the row and select it...
                    foreach (DataGridViewRow row in this.dgvQuestions.Rows)
                    {
                        if (Convert.ToInt32(row.Cells["idDataGridViewTextBoxColumn"].Value) == ind0)
                        {
                            row.Selected = true;
                            break;
                        }
                    }
                }   
            }
        }

        private void btnEditEBV_Click(object sender, EventArgs e)
        {
            // FormEBV opens only when at least one barcode question exists.
            if (this.dgvQuestions.Rows.Count > 0)
            {
                FormEBV frmBcQuestion = new FormEBV(this.dataSetBm1);
                frmBcQuestion.ShowDialog();
                frmBcQuestion.Dispose();
            }
            else
            {
                MessageBox.Show(CurrentCulture._Sentences.FormConfigurationTool_MessageBox_Text3_1, CurrentCulture._Sentences.General_Note);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // check if empty, regex
            Regex regExp = new Regex("^[a-zA-Z0-9_]*$");
            // Identity must be 1 to 8 letters, digits or underscores. The regex alone would accept
            // an empty string, so the length is checked separately.
            if ((tbMixerIdentity.Text.Length == 0)
                || (tbMixerIdentity.Text.Length > 8)
                || (!regExp.IsMatch(tbMixerIdentity.Text)))
            {
                MessageBox.Show(CurrentCulture._Sentences.FormConfigurationTool_MessageBox_Text4_1, CurrentCulture._Sentences.General_Note);
                return;
            }


            // The BioMixer row is updated from the controls here, because BuildConfig below reads
            // its values from the DataSet, not from the form.
            DataSetBm.BioMixerRow dr = this.dataSetBm1.BioMixer.FirstOrDefault();
            //Mixer-Kennung
            dr.MixerIdentity = tbMixerIdentity.Text;

            //WildCard
            dr.MixerWildCard = tbWildcard.Text;

            //UseEBV
            dr.UseEBV = cbEBV.CheckState == CheckState.Checked ? true : false;

            //Only BM550
            if (tbBarCodeRewind.Text.Length > 0)
            {
                // An empty box leaves the stored rewind string unchanged.
                dr.BarCodeRewind = tbBarCodeRewind.Text;
            }

            if (_BloodMixer == BloodMixer.BM550)
            {
                Regex regExp0 = new Regex("^[0-9]*$");
                if (tbMixerPassword.Text.Length > 0)
                {
                    // A BM550 password must be empty or exactly 4 digits. For example, "0420"
                    // passes, while "42" or "04a0" shows a note and keeps the form open.
                    if ((tbMixerPassword.Text.Length != 4) || (!regExp0.IsMatch(tbMixerPassword.Text)))
                    {
                        MessageBox.Show(CurrentCulture._Sentences.DSHandler_MessageBox_Text7_1, CurrentCulture._Sentences.General_Note);
                        return;
                    }
                }

                // For other variants the password is already stored by btnEditPassword_Click.
                dr.MixerPassword = tbMixerPassword.Text;
            }

            DSHandler dsh = new DSHandler(this.dataSetBm1);

            // generate config string...
            string configStr = dsh.BuildConfig();
            // Only a non-null, non-empty string closes the form with OK. Otherwise the form stays
            // open and _config keeps its previous value.
            if ((configStr != null) && (configStr.Length > 0))
            {
                _config = configStr;

                // close the form...
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnEditPassword_Click(object sender, EventArgs e)
        {
            FormPassword frmPw = new FormPassword();
            frmPw.Password = this.dataSetBm1.BioMixer.FirstOrDefault().MixerPassword;
            // The row takes the raw Password while the box shows PasswordTranslated, matching
            // DisplayBioMixerProperties. A cancelled dialog changes nothing.
            if (frmPw.ShowDialog() == DialogResult.OK)
            {
                this.tbMixerPassword.Text = frmPw.PasswordTranslated;
                this.dataSetBm1.BioMixer.FirstOrDefault().MixerPassword = frmPw.Password;
            }
            frmPw.Dispose();
        }

        private void cbEBV_CheckedChanged(object sender, EventArgs e)
        {
            // This only toggles the button and does not touch the DataSet; UseEBV is written from
            // the checkbox in btnOK_Click.
            btnEditEBV.Enabled = cbEBV.CheckState == CheckState.Checked ? true : false;
        }

        private void dgvQuestions_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditQuestion();
        }

        private void dgvQuestions_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Return and Keys.Enter are the same value, so either test matches the Enter key.
            // KeyValue 8 is Backspace, which removes a question just like Delete.
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Enter))
            {
                EditQuestion();
            }
            else if ((e.KeyCode == Keys.Delete) || (e.KeyValue == 8))
            {
                RemoveQuestion();
            }
        }

        private void FormConfigurationTool_Shown(object sender, EventArgs e)
        {
            DSHandler dsh = new DSHandler(this.dataSetBm1);
            // Parsing runs on Shown, after the constructor's defaults. DisplayBioMixerProperties
            // must follow it so the controls show the parsed values.
            dsh.ParseConfig(_config, _BloodMixer);
            this.DisplayBioMixerProperties();
        }
    }
}
