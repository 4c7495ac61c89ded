using System;
using net.gartaren.BmCom;
using System.Windows.Forms;

namespace BmCom
{
    /// <summary>
    /// Edits the mixer password for the mixers whose configuration tool shows it read-only (all
    /// but BM550). The caller sets Password before showing the dialog and reads Password and
    /// PasswordTranslated after OK.
    /// </summary>
    public partial class FormPassword : Form
    {
        private string _Password = "";

        public FormPassword()
        {
            InitializeComponent();

            this.Text = CurrentCulture._Sentences.FormPassword_ThisText;
            labelPassword.Text = CurrentCulture._Sentences.FormPassword_labelPassword;
            btnOK.Text = CurrentCulture._Sentences.General_OK;
            btnCancel.Text = CurrentCulture._Sentences.General_Cancel;
        }

        /// <summary>
        /// The stored password, as it is written to the configuration.
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set
            {
                _Password = (value == null) ? "" : value;
                tbPassword.Text = _Password;
            }
        }

        /// <summary>
        /// The password as the configuration tool shows it: one '*' for each character.
        /// </summary>
        public string PasswordTranslated
        {
            get { return new string('*', _Password.Length); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // ValidateUserInput shows the rule text itself; the dialog stays open on failure.
            if (!Handler_MixerPassword.ValidateUserInput(tbPassword.Text))
            {
                tbPassword.Focus();
                return;
            }

            _Password = tbPassword.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
