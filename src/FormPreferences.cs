/*
 * Runs a modal preferences dialog that copies the application's stored settings from the BmComApp
 * singleton into its controls, lets the user edit them, and writes them back only when OK passes
 * validation. Serial port choices are not edited in text boxes: each Change button opens
 * FormSelectComPort, and the result is kept in one of four SerialPortSetting working copies until
 * ApplySettings copies them out. ApplySettings checks paths, extensions, encodings and the UDP
 * port in order, returning false so the dialog stays open. On success it saves, then makes the
 * main form's handlers reload their settings and restarts UDP listening. Cancel leaves the stored
 * settings untouched.
 */
using System;
using net.gartaren.BmCom;
using System.Windows.Forms;
using System.IO;

namespace BmCom
{
	public class FormPreferences : System.Windows.Forms.Form
	{
		/// <summary>
		/// Main form passed in by the caller; only the real-time monitor button uses it, while
		/// ApplySettings reaches the main form through Program._mainForm instead.
		/// </summary>
		private FormMain _FormMain;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabDataCollection;
		private System.Windows.Forms.Button btnBrowseLogPath;
		private System.Windows.Forms.Label labelLogPath;
		private System.Windows.Forms.Label labelFileExtension;
		private System.Windows.Forms.Label labelSynchPath;
		private System.Windows.Forms.Button btnBrowseSynchPath;
		private System.Windows.Forms.TabPage tabConfiguration;
		private System.Windows.Forms.TabPage tabFirmware;
		public System.Windows.Forms.TextBox tbLogPath;
		public System.Windows.Forms.TextBox tbSynchPath;
		public System.Windows.Forms.TextBox tbFileExtension1;
		public System.Windows.Forms.TextBox tbDataPort;
		private System.Windows.Forms.Button btnChangeDataPort;
		private System.Windows.Forms.Label labelDataCollectionPort;
		public System.Windows.Forms.TextBox tbConfigPort;
		private System.Windows.Forms.Button btnChangeConfigPort;
		private System.Windows.Forms.Label labelConfigurationPort;
		public System.Windows.Forms.TextBox tbFirmwarePort;
		private System.Windows.Forms.Button btnChangeFirmwarePort;
		private System.Windows.Forms.Label labelFirmwarePort;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private System.Windows.Forms.TabPage tabAdvanced;
		private System.Windows.Forms.Label labelEditMapping;
		private System.Windows.Forms.Button btnEditMapping;
		private System.Windows.Forms.Button btnConfigRealTime;
		private System.Windows.Forms.Panel panelFirmware;
		private System.Windows.Forms.CheckBox cbFirmwareEnable;
		private System.Windows.Forms.ComboBox cbLanguage;
		private System.Windows.Forms.Label labelLanguage;
		private System.Windows.Forms.Label labelLanguageNote;
		private System.Windows.Forms.RadioButton rbtnNewNewLineStyle;
		private System.Windows.Forms.RadioButton rbtnOldNewLineStyle;
		public System.Windows.Forms.TextBox tbDataPort2;
		private System.Windows.Forms.Button btnChangeDataPort2;
		private System.Windows.Forms.Label labelDataCollectionPort2;
		private System.Windows.Forms.Label labelUDPserverPortNumber;
		public System.Windows.Forms.TextBox tbUDPserverPortNumber;
		private System.Windows.Forms.Label labelFileExtension2;
		public System.Windows.Forms.TextBox tbFileExtension2;
		private System.Windows.Forms.ComboBox cbFileEncoding2;
		private System.Windows.Forms.ComboBox cbFileEncoding1;
		private System.Windows.Forms.Label labelFileEncoding;

		/// <summary>
		/// Port name and baud rate pair, where a null PortName means no port is chosen and both
		/// display methods then return the localized "none" text instead of the name.
		/// </summary>
		public class SerialPortSetting
		{
			public string		PortName;
			public int			BaudRate;

			/// <summary>
			/// Leaves PortName null and BaudRate 0, which is the no-port state every working copy
			/// starts in.
			/// </summary>
			public SerialPortSetting()
			{
			}

			public SerialPortSetting(string portname, int baudrate)
			{
				PortName = portname;
				BaudRate = baudrate;
			}
			/// <summary>
			/// Name only, without baud rate; used for the firmware port box.
			/// </summary>
			public string getPortName()
			{
				if (PortName == null)
				{
					return CurrentCulture._Sentences.FormPreferences_SerialPortNone;
				}
				return PortName;
			}

			public override string ToString()
			{
				if (PortName == null)
				{
					return CurrentCulture._Sentences.FormPreferences_SerialPortNone;
				}
				else
				{
					// For PortName "COM3" and BaudRate 9600 this gives "COM3, 9600" followed by
					// the localized baud-rate suffix.
					return string.Format("{0}, {1}{2}", PortName, BaudRate.ToString(),
						CurrentCulture._Sentences.FormPreferences_SerialPortBaudRate);
				}
			}
		}

		/// <summary>
		/// Working copies edited by the Change buttons; a stored port that is null or empty leaves
		/// its copy with a null name, and ApplySettings writes that null back.
		/// </summary>
		private SerialPortSetting			_SerialPortSettingData = new SerialPortSetting();
		private SerialPortSetting			_SerialPortSettingData2 = new SerialPortSetting();
		private SerialPortSetting			_SerialPortSettingConfig = new SerialPortSetting();
		private SerialPortSetting			_SerialPortSettingFirmware = new SerialPortSetting();

		public FormPreferences(FormMain form)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_FormMain = form;
			// These lists must be filled before the SelectedItem assignments further down, which
			// only select when the stored encoding matches one of these strings exactly.
			cbFileEncoding1.Items.Add("iso-8859-1");
			cbFileEncoding1.Items.Add("utf-8");
			cbFileEncoding2.Items.Add("iso-8859-1");
			cbFileEncoding2.Items.Add("utf-8");
			//
			// Langueage dependant Controls
			//
			this.Text = CurrentCulture._Sentences.FormPreferences_thisText;

			labelDataCollectionPort.Text = CurrentCulture._Sentences.FormPreferences_labelDataCollectionPort;
			labelDataCollectionPort2.Text = CurrentCulture._Sentences.FormPreferences_labelDataCollectionPort2;
			labelLogPath.Text = CurrentCulture._Sentences.FormPreferences_labelLogPath;
			labelSynchPath.Text = CurrentCulture._Sentences.FormPreferences_labelSynchPath;
			labelFileEncoding.Text = CurrentCulture._Sentences.FormPreferences_labelFileEncoding;
			labelFileExtension.Text = CurrentCulture._Sentences.FormPreferences_labelFileExtension;
			labelFileExtension2.Text = CurrentCulture._Sentences.FormPreferences_labelFileExtension2;
			btnChangeDataPort.Text = CurrentCulture._Sentences.General_Change;
			btnChangeDataPort2.Text = CurrentCulture._Sentences.General_Change;

			btnBrowseLogPath.Text = CurrentCulture._Sentences.General_Browse;
			btnBrowseSynchPath.Text = CurrentCulture._Sentences.General_Browse;

			labelConfigurationPort.Text = CurrentCulture._Sentences.FormPreferences_labelConfigurationPort;
			btnChangeConfigPort.Text = CurrentCulture._Sentences.General_Change;

			cbFirmwareEnable.Text = CurrentCulture._Sentences.FormPreferences_cbFirmwareEnable;
			labelFirmwarePort.Text = CurrentCulture._Sentences.FormPreferences_labelFirmwarePort;
			btnChangeFirmwarePort.Text = CurrentCulture._Sentences.General_Change;

			labelEditMapping.Text = CurrentCulture._Sentences.FormPreferences_labelEditMapping;
			btnEditMapping.Text = CurrentCulture._Sentences.General_Edit;
			btnConfigRealTime.Text = CurrentCulture._Sentences.FormPreferences_btnConfigRealTime;

			tabDataCollection.Text = CurrentCulture._Sentences.FormPreferences_tabDataCollection;
			tabConfiguration.Text = CurrentCulture._Sentences.FormPreferences_tabConfiguration;
			tabFirmware.Text = CurrentCulture._Sentences.FormPreferences_tabFirmware;
			tabAdvanced.Text = CurrentCulture._Sentences.FormPreferences_tabAdvanced;

			labelLanguage.Text = CurrentCulture._Sentences.FormPreferences_labelLanguage;
			labelLanguageNote.Text = CurrentCulture._Sentences.FormPreferences_labelLanguageNote;

			labelUDPserverPortNumber.Text = CurrentCulture._Sentences.FormPreferences_labelUDPserverPortNumber;

			btnOK.Text = CurrentCulture._Sentences.General_OK;
			btnCancel.Text = CurrentCulture._Sentences.General_Cancel;

			rbtnNewNewLineStyle.Text = CurrentCulture._Sentences.FormPreferences_rbtnNewNewLineStyle;
			rbtnOldNewLineStyle.Text = CurrentCulture._Sentences.FormPreferences_rbtnOldNewLineStyle;
			//
			BmComApp current = BmComApp.Instance;
			tbUDPserverPortNumber.Text = current.udpServerPortNumber.ToString();
			// Null or empty stored port names skip the copy, so the text box shows the "none"
			// text.
			if ((current.DataCollectionPort != null) && (current.DataCollectionPort != ""))
			{
				_SerialPortSettingData.PortName = current.DataCollectionPort;
				_SerialPortSettingData.BaudRate = current.DataCollectionBaudRate;
			}
			if ((current.DataCollectionPort2 != null) && (current.DataCollectionPort2 != ""))
			{
				_SerialPortSettingData2.PortName = current.DataCollectionPort2;
				_SerialPortSettingData2.BaudRate = current.DataCollectionBaudRate2;
			}

			if ((current.ConfigPort != null) && (current.ConfigPort != ""))
			{
				_SerialPortSettingConfig.PortName = current.ConfigPort;
				_SerialPortSettingConfig.BaudRate = current.ConfigBaudRate;
			}

			if ((current.FirmwarePort != null) && (current.FirmwarePort != ""))
			{
				_SerialPortSettingFirmware.PortName = current.FirmwarePort;
				_SerialPortSettingFirmware.BaudRate = current.FirmwareBaudRate;
			}

			// Setting CheckState raises CheckedChanged only on a real change, and that handler
			// enables panelFirmware; unchecked keeps the panel disabled as the designer left it.
			if (current.FirmwareEnabled)
			{
				cbFirmwareEnable.CheckState = CheckState.Checked;
			}
			else
			{
				cbFirmwareEnable.CheckState = CheckState.Unchecked;
			}
			tbDataPort.Text = _SerialPortSettingData.ToString();
			tbDataPort2.Text = _SerialPortSettingData2.ToString();
			tbConfigPort.Text = _SerialPortSettingConfig.ToString();
			// The firmware port shows only its name, matching what btnChangeFirmwarePort_Click
			// displays.
			tbFirmwarePort.Text = _SerialPortSettingFirmware.getPortName();
			tbLogPath.Text = current.DataCollectionLogPath;
			tbSynchPath.Text = current.DataCollectionSynchPath;
			tbFileExtension1.Text = current.DataCollectionFileExtension;
			tbFileExtension2.Text = current.DataCollectionFileExtension2;
			cbFileEncoding1.SelectedItem = current.DataCollectionFileEncoding1;
			cbFileEncoding2.SelectedItem = current.DataCollectionFileEncoding2;

			// Both radio buttons are set explicitly so the stored flag wins over the designer's
			// default check.
			rbtnOldNewLineStyle.Checked = current.UseOldNewLineStyle;
			rbtnNewNewLineStyle.Checked = !current.UseOldNewLineStyle;
			//
			//	Language
			//
			try
			{
				// Each file in the culture folder becomes one entry, named by its file name
				// without extension; any exception, such as a missing folder, is swallowed and
				// leaves the list empty.
				foreach (string List in Directory.GetFiles(Program.CulturePath))
				{
					// List is the file of a single Culture
					cbLanguage.Items.Add(Path.GetFileNameWithoutExtension(List));
				}
				if (cbLanguage.Items.Count > 0)
				{
					// The first entry is the fallback, replaced by the entry equal to
					// Program.CultureNew if one exists; each SelectedIndex change also fires
					// cbLanguage_SelectedIndexChanged.
					cbLanguage.SelectedIndex = 0;

					for (int i = 0; i < cbLanguage.Items.Count; i++)
					{
						if (cbLanguage.Items[i].ToString() == Program.CultureNew)
						{
							cbLanguage.SelectedIndex = i;
							break;
						}
					}
				}
			}
			catch
			{
			}
			// The note shows only when a language is selected and it differs from the culture
			// currently in use, current.Culture.
			labelLanguageNote.Visible = ((cbLanguage.SelectedItem != null) &&
										(current.Culture != cbLanguage.Text));

			splitContainer1.Focus();
			splitContainer1.ActiveControl = btnChangeDataPort;
		}
		///
		/// Apply settings within Preferences Dialig
		/// Return 'true' if could apply, 'false' if not
		///
		private bool ApplySettings()
		{
			int temp;
			BmComApp current = BmComApp.Instance;
			// Only a warning: saving continues, and FirmwareEnabled is later stored as false
			// because no firmware port is set.
			if ((cbFirmwareEnable.CheckState == CheckState.Checked) &&
				(_SerialPortSettingFirmware.PortName == null))
			{
				MessageBox.Show(CurrentCulture._Sentences.FormPreferences_MessageBox_Text1_1,
					CurrentCulture._Sentences.General_Note);
			}
			if (!ValidateUserPathInput(tbLogPath))
			{
				return false;
			}
			// The sync path is not checked for existence; it only gets a trailing backslash, so
			// "C:\data" becomes "C:\data\".
			if ((tbSynchPath.Text != null) && (!tbSynchPath.Text.EndsWith("\\")))
			{
				tbSynchPath.Text += "\\";
			}
			if (!ValidateUserFileExtensionInput(tbFileExtension1))
			{
				return false;
			}
			if (!ValidateUserFileExtensionInput(tbFileExtension2))
			{
				return false;
			}
			string enc1 = cbFileEncoding1.SelectedItem.ToString();
			string enc2 = cbFileEncoding2.SelectedItem.ToString();
			// Equal extensions with different encodings are refused, for example ".bcd" with
			// iso-8859-1 for one and utf-8 for the other.
			if(tbFileExtension1.Text == tbFileExtension2.Text && enc1 != enc2)
			{
				MessageBox.Show(CurrentCulture._Sentences.FormPreferences_MessageBox_Text5_1,
						CurrentCulture._Sentences.General_Warning);
				return false;
			}
			// Any encoding change needs a Yes; MessageBoxDefaultButton.Button2 makes No the
			// default answer.
			if(enc1 != current.DataCollectionFileEncoding1 || enc2 != current.DataCollectionFileEncoding2)
			{
				if(MessageBox.Show(CurrentCulture._Sentences.FormPreferences_MessageBox_Text6_1,
						CurrentCulture._Sentences.General_Warning, 
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button2) 
					!= DialogResult.Yes)
				{
					return false;
				}
			}
			// Switching the second encoding to iso-8859-1 asks again after the general question
			// above, so that change takes two confirmations.
			if(enc2 != current.DataCollectionFileEncoding2 && enc2 == "iso-8859-1")
			{
				if(MessageBox.Show(CurrentCulture._Sentences.FormPreferences_MessageBox_Text7_1,
						CurrentCulture._Sentences.General_Warning, 
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button2) 
					!= DialogResult.Yes)
				{
					return false;
				}
			}
			try
			{
				// Non-numeric or overflowing text throws and returns false, and so does anything
				// outside 1 to 65534: "15000" is accepted, "0" and "65535" are not. No message is
				// shown in these cases.
				temp = Convert.ToInt32(tbUDPserverPortNumber.Text);
				if ((temp > 0) && (temp < 65535))
				{
					current.udpServerPortNumber = temp;
				}
				else
				{
					return false;
				}
			}
			catch (System.Exception)
			{
				return false;
			}
			// Null port names from the working copies are stored as null, meaning no port.
			current.DataCollectionPort = _SerialPortSettingData.PortName;
			current.DataCollectionBaudRate = _SerialPortSettingData.BaudRate;
			current.DataCollectionPort2 = _SerialPortSettingData2.PortName;
			current.DataCollectionBaudRate2 = _SerialPortSettingData2.BaudRate;
			
			current.ConfigPort = _SerialPortSettingConfig.PortName;
			current.ConfigBaudRate = _SerialPortSettingConfig.BaudRate;

			current.FirmwarePort = _SerialPortSettingFirmware.PortName;
			current.FirmwareBaudRate = _SerialPortSettingFirmware.BaudRate;
			// Stored as enabled only when the box is checked and a firmware port exists, so the
			// warning case above saves false.
			current.FirmwareEnabled = (cbFirmwareEnable.CheckState == CheckState.Checked) &&
				(_SerialPortSettingFirmware.PortName != null);

			current.DataCollectionLogPath = tbLogPath.Text;
			current.DataCollectionSynchPath = tbSynchPath.Text;
			current.DataCollectionFileExtension = tbFileExtension1.Text;
			current.DataCollectionFileExtension2 = tbFileExtension2.Text;
			current.DataCollectionFileEncoding1 = enc1;
			current.DataCollectionFileEncoding2 = enc2;

			current.UseOldNewLineStyle = rbtnOldNewLineStyle.Checked;

			// Wait cursor covers saving and handler restarts; it is reset only on the normal
			// return path.
			this.Cursor = Cursors.WaitCursor;
			// Saving comes first so the handlers below pick up the stored values.
			current.Save();
			// Set Firmware MenuItem for Upgrade
			Program._mainForm.AllowFirmwareUpgrade(current.FirmwareEnabled);
			Program._mainForm._ComHandler.ApplySettings();
			Program._mainForm._FileWatchHandler.ApplySettings();
			// Stopping and starting again makes a changed UDP port number take effect.
			Program._mainForm._udphandler.StopListen();
			Program._mainForm._udphandler.StartListen();

			//
			//	Must NOT be a subtitute for CurrentCulture
			//
			if(cbLanguage.SelectedItem !=  null)
			{
				Program.CultureNew = cbLanguage.Text;
			}
			this.Cursor = Cursors.Default;
			return true;
		}

		/// <summary>
		/// Appends a backslash, then requires the directory to exist: "C:\Logs" becomes "C:\Logs\"
		/// and passes only if that folder is present. The text box keeps the appended backslash
		/// even when the check fails.
		/// </summary>
		private bool ValidateUserPathInput(TextBox tb)
		{
			if ((tb.Text != null) && (!tb.Text.EndsWith("\\")))
			{
				tb.Text += "\\";
			}
			if (!System.IO.Directory.Exists(tb.Text))
			{
				MessageBox.Show(CurrentCulture._Sentences.FormPreferences_MessageBox_Text2_1 + "\r\n" + tb.Text,
					CurrentCulture._Sentences.General_Note);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds a leading dot if missing, then requires exactly four characters including the dot
		/// and no invalid file-name characters. "bcd" becomes ".bcd" and passes; "bc" becomes ".bc"
		/// and fails; an empty box becomes "." and fails.
		/// </summary>
		private bool ValidateUserFileExtensionInput(TextBox tb)
		{
			if (!tb.Text.StartsWith("."))
			{
				tb.Text = "." + tb.Text;
			}

			if ((tb.Text.Length != 4) ||
				(tb.Text.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1))
			{
				MessageBox.Show(CurrentCulture._Sentences.FormPreferences_MessageBox_Text3_1 + "\r\n" + tb.Text,
					CurrentCulture._Sentences.General_Note);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Starts browsing at the current text; the chosen path has no trailing backslash until
		/// ApplySettings adds one.
		/// </summary>
		private void btnBrowseLogPath_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog1.SelectedPath = tbLogPath.Text;
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				tbLogPath.Text = folderBrowserDialog1.SelectedPath;
			}
		}

		private void btnBrowseSynchPath_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog1.SelectedPath = tbSynchPath.Text;
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				tbSynchPath.Text = folderBrowserDialog1.SelectedPath;
			}
		}

		/// <summary>
		/// Closes only when ApplySettings succeeds; otherwise the dialog stays open with the user's
		/// input.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (ApplySettings())
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Closes without applying, so the working copies and edited text are discarded; the
		/// designer also gives this button DialogResult.Cancel.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The current setting seeds the selector, and it is replaced only when the selector
		/// returns OK.
		/// </summary>
		private void btnChangeDataPort_Click(object sender, System.EventArgs e)
		{
			FormSelectComPort f = new FormSelectComPort(_SerialPortSettingData, -1, true);
			if (f.ShowDialog() == DialogResult.OK)
			{
				_SerialPortSettingData = f.SelectedPortSetting;
				tbDataPort.Text = _SerialPortSettingData.ToString();
			}
		}

		private void btnChangeConfigPort_Click(object sender, System.EventArgs e)
		{
			FormSelectComPort f = new FormSelectComPort(_SerialPortSettingConfig, -1, true);
			if (f.ShowDialog() == DialogResult.OK)
			{
				_SerialPortSettingConfig = f.SelectedPortSetting;
				tbConfigPort.Text = _SerialPortSettingConfig.ToString();
			}
		}

		private void btnChangeFirmwarePort_Click(object sender, System.EventArgs e)
		{
			// Unlike the other ports, this passes 19200 and false, and only the port name is shown
			// afterwards.
			FormSelectComPort f = new FormSelectComPort(_SerialPortSettingFirmware, 19200, false);
			if (f.ShowDialog() == DialogResult.OK)
			{
				_SerialPortSettingFirmware = f.SelectedPortSetting;
				tbFirmwarePort.Text = _SerialPortSettingFirmware.getPortName();
			}
		}

		/// <summary>
		/// Wired to btnEditMapping; opens Charset.txt from Program.SystemFilePath through the
		/// shell, and any failure shows a message with the full path instead.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(Program.SystemFilePath + "Charset.txt");
			}
			catch (Exception)
			{
				MessageBox.Show(CurrentCulture._Sentences.FormPreferences_MessageBox_Text4_1 + "\r\n" 
					+ Program.SystemFilePath + "Charset.txt",
					CurrentCulture._Sentences.General_Note);
			}
		}

		/// <summary>
		/// Keeps the firmware port controls usable only while the checkbox is checked.
		/// </summary>
		private void cbFirmwareEnable_CheckedChanged(object sender, EventArgs e)
		{
			panelFirmware.Enabled = (cbFirmwareEnable.CheckState == CheckState.Checked);
		}

		/// <summary>
		/// Same visibility rule as in the constructor, re-evaluated on every selection change.
		/// </summary>
		private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			BmComApp current = BmComApp.Instance;
			labelLanguageNote.Visible = ((cbLanguage.SelectedItem != null) &&
										(current.Culture != cbLanguage.Text));
		}

		private void btnChangeDataPort2_Click(object sender, EventArgs e)
		{
			FormSelectComPort f = new FormSelectComPort(_SerialPortSettingData2, -1, true);
			if (f.ShowDialog() == DialogResult.OK)
			{
				_SerialPortSettingData2 = f.SelectedPortSetting;
				tbDataPort2.Text = _SerialPortSettingData2.ToString();
			}
		}

		/// <summary>
		/// Closes any live overview window first, then shows a new one modally and disposes it when
		/// it returns; _FormMain keeps the disposed reference, which the IsDisposed check handles
		/// on the next click.
		/// </summary>
		private void btnConfigRealTime_Click_1(object sender, EventArgs e)
		{
			if(_FormMain._FormRealTimeOverview != null && !(_FormMain._FormRealTimeOverview.IsDisposed))
			{
				_FormMain._FormRealTimeOverview.Close();
			}
			_FormMain._FormRealTimeOverview = new FormRealTimeOverview(true);

			_FormMain._FormRealTimeOverview.ShowDialog();
			_FormMain._FormRealTimeOverview.Dispose();
		}

		/// 
		/// Clean up any resources being used.
		/// 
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
		/// Designer layout; most texts set here are overwritten by the localized strings in the
		/// constructor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPreferences));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabDataCollection = new System.Windows.Forms.TabPage();
			this.labelFileEncoding = new System.Windows.Forms.Label();
			this.cbFileEncoding2 = new System.Windows.Forms.ComboBox();
			this.cbFileEncoding1 = new System.Windows.Forms.ComboBox();
			this.labelFileExtension2 = new System.Windows.Forms.Label();
			this.tbFileExtension2 = new System.Windows.Forms.TextBox();
			this.labelUDPserverPortNumber = new System.Windows.Forms.Label();
			this.tbUDPserverPortNumber = new System.Windows.Forms.TextBox();
			this.tbDataPort2 = new System.Windows.Forms.TextBox();
			this.btnChangeDataPort2 = new System.Windows.Forms.Button();
			this.labelDataCollectionPort2 = new System.Windows.Forms.Label();
			this.tbDataPort = new System.Windows.Forms.TextBox();
			this.btnChangeDataPort = new System.Windows.Forms.Button();
			this.labelDataCollectionPort = new System.Windows.Forms.Label();
			this.btnBrowseLogPath = new System.Windows.Forms.Button();
			this.tbLogPath = new System.Windows.Forms.TextBox();
			this.tbSynchPath = new System.Windows.Forms.TextBox();
			this.labelLogPath = new System.Windows.Forms.Label();
			this.labelFileExtension = new System.Windows.Forms.Label();
			this.labelSynchPath = new System.Windows.Forms.Label();
			this.tbFileExtension1 = new System.Windows.Forms.TextBox();
			this.btnBrowseSynchPath = new System.Windows.Forms.Button();
			this.tabConfiguration = new System.Windows.Forms.TabPage();
			this.tbConfigPort = new System.Windows.Forms.TextBox();
			this.btnChangeConfigPort = new System.Windows.Forms.Button();
			this.labelConfigurationPort = new System.Windows.Forms.Label();
			this.tabFirmware = new System.Windows.Forms.TabPage();
			this.panelFirmware = new System.Windows.Forms.Panel();
			this.tbFirmwarePort = new System.Windows.Forms.TextBox();
			this.labelFirmwarePort = new System.Windows.Forms.Label();
			this.btnChangeFirmwarePort = new System.Windows.Forms.Button();
			this.cbFirmwareEnable = new System.Windows.Forms.CheckBox();
			this.tabAdvanced = new System.Windows.Forms.TabPage();
			this.rbtnNewNewLineStyle = new System.Windows.Forms.RadioButton();
			this.rbtnOldNewLineStyle = new System.Windows.Forms.RadioButton();
			this.labelLanguageNote = new System.Windows.Forms.Label();
			this.cbLanguage = new System.Windows.Forms.ComboBox();
			this.labelLanguage = new System.Windows.Forms.Label();
			this.labelEditMapping = new System.Windows.Forms.Label();
			this.btnEditMapping = new System.Windows.Forms.Button();
			this.btnConfigRealTime = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.tabControl1.SuspendLayout();
			this.tabDataCollection.SuspendLayout();
			this.tabConfiguration.SuspendLayout();
			this.tabFirmware.SuspendLayout();
			this.panelFirmware.SuspendLayout();
			this.tabAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(16, 2);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(102, 2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabDataCollection);
			this.tabControl1.Controls.Add(this.tabConfiguration);
			this.tabControl1.Controls.Add(this.tabFirmware);
			this.tabControl1.Controls.Add(this.tabAdvanced);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(519, 368);
			this.tabControl1.TabIndex = 23;
			// 
			// tabDataCollection
			// 
			this.tabDataCollection.Controls.Add(this.labelFileEncoding);
			this.tabDataCollection.Controls.Add(this.cbFileEncoding2);
			this.tabDataCollection.Controls.Add(this.cbFileEncoding1);
			this.tabDataCollection.Controls.Add(this.labelFileExtension2);
			this.tabDataCollection.Controls.Add(this.tbFileExtension2);
			this.tabDataCollection.Controls.Add(this.labelUDPserverPortNumber);
			this.tabDataCollection.Controls.Add(this.tbUDPserverPortNumber);
			this.tabDataCollection.Controls.Add(this.tbDataPort2);
			this.tabDataCollection.Controls.Add(this.btnChangeDataPort2);
			this.tabDataCollection.Controls.Add(this.labelDataCollectionPort2);
			this.tabDataCollection.Controls.Add(this.tbDataPort);
			this.tabDataCollection.Controls.Add(this.btnChangeDataPort);
			this.tabDataCollection.Controls.Add(this.labelDataCollectionPort);
			this.tabDataCollection.Controls.Add(this.btnBrowseLogPath);
			this.tabDataCollection.Controls.Add(this.tbLogPath);
			this.tabDataCollection.Controls.Add(this.tbSynchPath);
			this.tabDataCollection.Controls.Add(this.labelLogPath);
			this.tabDataCollection.Controls.Add(this.labelFileExtension);
			this.tabDataCollection.Controls.Add(this.labelSynchPath);
			this.tabDataCollection.Controls.Add(this.tbFileExtension1);
			this.tabDataCollection.Controls.Add(this.btnBrowseSynchPath);
			this.tabDataCollection.Location = new System.Drawing.Point(4, 22);
			this.tabDataCollection.Name = "tabDataCollection";
			this.tabDataCollection.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.tabDataCollection.Size = new System.Drawing.Size(511, 342);
			this.tabDataCollection.TabIndex = 0;
			this.tabDataCollection.Text = "Data Collection";
			this.tabDataCollection.UseVisualStyleBackColor = true;
			// 
			// labelFileEncoding
			// 
			this.labelFileEncoding.AutoSize = true;
			this.labelFileEncoding.Location = new System.Drawing.Point(3, 192);
			this.labelFileEncoding.Name = "labelFileEncoding";
			this.labelFileEncoding.Size = new System.Drawing.Size(71, 13);
			this.labelFileEncoding.TabIndex = 40;
			this.labelFileEncoding.Text = "File Encoding";
			// 
			// cbFileEncoding2
			// 
			this.cbFileEncoding2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFileEncoding2.Enabled = false;
			this.cbFileEncoding2.FormattingEnabled = true;
			this.cbFileEncoding2.Location = new System.Drawing.Point(92, 266);
			this.cbFileEncoding2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cbFileEncoding2.Name = "cbFileEncoding2";
			this.cbFileEncoding2.Size = new System.Drawing.Size(82, 21);
			this.cbFileEncoding2.TabIndex = 39;
			// 
			// cbFileEncoding1
			// 
			this.cbFileEncoding1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFileEncoding1.Enabled = false;
			this.cbFileEncoding1.FormattingEnabled = true;
			this.cbFileEncoding1.Location = new System.Drawing.Point(92, 226);
			this.cbFileEncoding1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cbFileEncoding1.Name = "cbFileEncoding1";
			this.cbFileEncoding1.Size = new System.Drawing.Size(82, 21);
			this.cbFileEncoding1.TabIndex = 38;
			// 
			// labelFileExtension2
			// 
			this.labelFileExtension2.AutoSize = true;
			this.labelFileExtension2.Location = new System.Drawing.Point(3, 252);
			this.labelFileExtension2.Name = "labelFileExtension2";
			this.labelFileExtension2.Size = new System.Drawing.Size(44, 13);
			this.labelFileExtension2.TabIndex = 37;
			this.labelFileExtension2.Text = "BM550:";
			// 
			// tbFileExtension2
			// 
			this.tbFileExtension2.Location = new System.Drawing.Point(6, 268);
			this.tbFileExtension2.Name = "tbFileExtension2";
			this.tbFileExtension2.Size = new System.Drawing.Size(75, 20);
			this.tbFileExtension2.TabIndex = 36;
			this.tbFileExtension2.Text = ".bce";
			// 
			// labelUDPserverPortNumber
			// 
			this.labelUDPserverPortNumber.AutoSize = true;
			this.labelUDPserverPortNumber.Location = new System.Drawing.Point(5, 306);
			this.labelUDPserverPortNumber.Name = "labelUDPserverPortNumber";
			this.labelUDPserverPortNumber.Size = new System.Drawing.Size(108, 13);
			this.labelUDPserverPortNumber.TabIndex = 35;
			this.labelUDPserverPortNumber.Text = "IP-server port number";
			// 
			// tbUDPserverPortNumber
			// 
			this.tbUDPserverPortNumber.Location = new System.Drawing.Point(6, 322);
			this.tbUDPserverPortNumber.Name = "tbUDPserverPortNumber";
			this.tbUDPserverPortNumber.Size = new System.Drawing.Size(75, 20);
			this.tbUDPserverPortNumber.TabIndex = 34;
			this.tbUDPserverPortNumber.Text = "15000";
			// 
			// tbDataPort2
			// 
			this.tbDataPort2.Location = new System.Drawing.Point(6, 65);
			this.tbDataPort2.Name = "tbDataPort2";
			this.tbDataPort2.ReadOnly = true;
			this.tbDataPort2.Size = new System.Drawing.Size(168, 20);
			this.tbDataPort2.TabIndex = 31;
			this.tbDataPort2.TabStop = false;
			// 
			// btnChangeDataPort2
			// 
			this.btnChangeDataPort2.Location = new System.Drawing.Point(180, 63);
			this.btnChangeDataPort2.Name = "btnChangeDataPort2";
			this.btnChangeDataPort2.Size = new System.Drawing.Size(75, 23);
			this.btnChangeDataPort2.TabIndex = 32;
			this.btnChangeDataPort2.Text = "Change...";
			this.btnChangeDataPort2.UseVisualStyleBackColor = true;
			this.btnChangeDataPort2.Click += new System.EventHandler(this.btnChangeDataPort2_Click);
			// 
			// labelDataCollectionPort2
			// 
			this.labelDataCollectionPort2.AutoSize = true;
			this.labelDataCollectionPort2.Location = new System.Drawing.Point(3, 49);
			this.labelDataCollectionPort2.Name = "labelDataCollectionPort2";
			this.labelDataCollectionPort2.Size = new System.Drawing.Size(83, 13);
			this.labelDataCollectionPort2.TabIndex = 33;
			this.labelDataCollectionPort2.Text = "Secondary Port:";
			// 
			// tbDataPort
			// 
			this.tbDataPort.Location = new System.Drawing.Point(6, 25);
			this.tbDataPort.Name = "tbDataPort";
			this.tbDataPort.ReadOnly = true;
			this.tbDataPort.Size = new System.Drawing.Size(168, 20);
			this.tbDataPort.TabIndex = 0;
			this.tbDataPort.TabStop = false;
			// 
			// btnChangeDataPort
			// 
			this.btnChangeDataPort.Location = new System.Drawing.Point(180, 23);
			this.btnChangeDataPort.Name = "btnChangeDataPort";
			this.btnChangeDataPort.Size = new System.Drawing.Size(75, 23);
			this.btnChangeDataPort.TabIndex = 1;
			this.btnChangeDataPort.Text = "Change...";
			this.btnChangeDataPort.UseVisualStyleBackColor = true;
			this.btnChangeDataPort.Click += new System.EventHandler(this.btnChangeDataPort_Click);
			// 
			// labelDataCollectionPort
			// 
			this.labelDataCollectionPort.AutoSize = true;
			this.labelDataCollectionPort.Location = new System.Drawing.Point(3, 9);
			this.labelDataCollectionPort.Name = "labelDataCollectionPort";
			this.labelDataCollectionPort.Size = new System.Drawing.Size(29, 13);
			this.labelDataCollectionPort.TabIndex = 30;
			this.labelDataCollectionPort.Text = "Port:";
			// 
			// btnBrowseLogPath
			// 
			this.btnBrowseLogPath.Location = new System.Drawing.Point(367, 110);
			this.btnBrowseLogPath.Name = "btnBrowseLogPath";
			this.btnBrowseLogPath.Size = new System.Drawing.Size(75, 23);
			this.btnBrowseLogPath.TabIndex = 3;
			this.btnBrowseLogPath.Text = "Browse";
			this.btnBrowseLogPath.UseVisualStyleBackColor = true;
			this.btnBrowseLogPath.Click += new System.EventHandler(this.btnBrowseLogPath_Click);
			// 
			// tbLogPath
			// 
			this.tbLogPath.Location = new System.Drawing.Point(6, 112);
			this.tbLogPath.Name = "tbLogPath";
			this.tbLogPath.Size = new System.Drawing.Size(355, 20);
			this.tbLogPath.TabIndex = 2;
			this.tbLogPath.Text = "C:\\Bm330\\India\\";
			// 
			// tbSynchPath
			// 
			this.tbSynchPath.Location = new System.Drawing.Point(6, 158);
			this.tbSynchPath.Name = "tbSynchPath";
			this.tbSynchPath.Size = new System.Drawing.Size(355, 20);
			this.tbSynchPath.TabIndex = 4;
			this.tbSynchPath.Text = "\\";
			// 
			// labelLogPath
			// 
			this.labelLogPath.AutoSize = true;
			this.labelLogPath.Location = new System.Drawing.Point(3, 96);
			this.labelLogPath.Name = "labelLogPath";
			this.labelLogPath.Size = new System.Drawing.Size(158, 13);
			this.labelLogPath.TabIndex = 22;
			this.labelLogPath.Text = "Save received data to directory:";
			// 
			// labelFileExtension
			// 
			this.labelFileExtension.AutoSize = true;
			this.labelFileExtension.Location = new System.Drawing.Point(3, 211);
			this.labelFileExtension.Name = "labelFileExtension";
			this.labelFileExtension.Size = new System.Drawing.Size(90, 13);
			this.labelFileExtension.TabIndex = 28;
			this.labelFileExtension.Text = "BM330, BM330-1";
			// 
			// labelSynchPath
			// 
			this.labelSynchPath.AutoSize = true;
			this.labelSynchPath.Location = new System.Drawing.Point(3, 142);
			this.labelSynchPath.Name = "labelSynchPath";
			this.labelSynchPath.Size = new System.Drawing.Size(134, 13);
			this.labelSynchPath.TabIndex = 25;
			this.labelSynchPath.Text = "Synchronize from directory:";
			// 
			// tbFileExtension1
			// 
			this.tbFileExtension1.Location = new System.Drawing.Point(6, 227);
			this.tbFileExtension1.Name = "tbFileExtension1";
			this.tbFileExtension1.Size = new System.Drawing.Size(75, 20);
			this.tbFileExtension1.TabIndex = 6;
			this.tbFileExtension1.Text = ".bcd";
			// 
			// btnBrowseSynchPath
			// 
			this.btnBrowseSynchPath.Location = new System.Drawing.Point(367, 156);
			this.btnBrowseSynchPath.Name = "btnBrowseSynchPath";
			this.btnBrowseSynchPath.Size = new System.Drawing.Size(75, 23);
			this.btnBrowseSynchPath.TabIndex = 5;
			this.btnBrowseSynchPath.Text = "Browse";
			this.btnBrowseSynchPath.UseVisualStyleBackColor = true;
			this.btnBrowseSynchPath.Click += new System.EventHandler(this.btnBrowseSynchPath_Click);
			// 
			// tabConfiguration
			// 
			this.tabConfiguration.Controls.Add(this.tbConfigPort);
			this.tabConfiguration.Controls.Add(this.btnChangeConfigPort);
			this.tabConfiguration.Controls.Add(this.labelConfigurationPort);
			this.tabConfiguration.Location = new System.Drawing.Point(4, 22);
			this.tabConfiguration.Name = "tabConfiguration";
			this.tabConfiguration.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
			this.tabConfiguration.Size = new System.Drawing.Size(531, 356);
			this.tabConfiguration.TabIndex = 1;
			this.tabConfiguration.Text = "Configuration";
			this.tabConfiguration.UseVisualStyleBackColor = true;
			// 
			// tbConfigPort
			// 
			this.tbConfigPort.Location = new System.Drawing.Point(6, 25);
			this.tbConfigPort.Name = "tbConfigPort";
			this.tbConfigPort.ReadOnly = true;
			this.tbConfigPort.Size = new System.Drawing.Size(168, 20);
			this.tbConfigPort.TabIndex = 0;
			this.tbConfigPort.TabStop = false;
			// 
			// btnChangeConfigPort
			// 
			this.btnChangeConfigPort.Location = new System.Drawing.Point(180, 23);
			this.btnChangeConfigPort.Name = "btnChangeConfigPort";
			this.btnChangeConfigPort.Size = new System.Drawing.Size(75, 23);
			this.btnChangeConfigPort.TabIndex = 1;
			this.btnChangeConfigPort.Text = "Change...";
			this.btnChangeConfigPort.UseVisualStyleBackColor = true;
			this.btnChangeConfigPort.Click += new System.EventHandler(this.btnChangeConfigPort_Click);
			// 
			// labelConfigurationPort
			// 
			this.labelConfigurationPort.AutoSize = true;
			this.labelConfigurationPort.Location = new System.Drawing.Point(3, 9);
			this.labelConfigurationPort.Name = "labelConfigurationPort";
			this.labelConfigurationPort.Size = new System.Drawing.Size(29, 13);
			this.labelConfigurationPort.TabIndex = 33;
			this.labelConfigurationPort.Text = "Port:";
			// 
			// tabFirmware
			// 
			this.tabFirmware.Controls.Add(this.panelFirmware);
			this.tabFirmware.Controls.Add(this.cbFirmwareEnable);
			this.tabFirmware.Location = new System.Drawing.Point(4, 22);
			this.tabFirmware.Name = "tabFirmware";
			this.tabFirmware.Size = new System.Drawing.Size(531, 356);
			this.tabFirmware.TabIndex = 2;
			this.tabFirmware.Text = "Firmware";
			this.tabFirmware.UseVisualStyleBackColor = true;
			// 
			// panelFirmware
			// 
			this.panelFirmware.Controls.Add(this.tbFirmwarePort);
			this.panelFirmware.Controls.Add(this.labelFirmwarePort);
			this.panelFirmware.Controls.Add(this.btnChangeFirmwarePort);
			this.panelFirmware.Enabled = false;
			this.panelFirmware.Location = new System.Drawing.Point(3, 36);
			this.panelFirmware.Name = "panelFirmware";
			this.panelFirmware.Size = new System.Drawing.Size(266, 46);
			this.panelFirmware.TabIndex = 35;
			// 
			// tbFirmwarePort
			// 
			this.tbFirmwarePort.Location = new System.Drawing.Point(3, 23);
			this.tbFirmwarePort.Name = "tbFirmwarePort";
			this.tbFirmwarePort.ReadOnly = true;
			this.tbFirmwarePort.Size = new System.Drawing.Size(168, 20);
			this.tbFirmwarePort.TabIndex = 0;
			this.tbFirmwarePort.TabStop = false;
			// 
			// labelFirmwarePort
			// 
			this.labelFirmwarePort.AutoSize = true;
			this.labelFirmwarePort.Location = new System.Drawing.Point(3, 7);
			this.labelFirmwarePort.Name = "labelFirmwarePort";
			this.labelFirmwarePort.Size = new System.Drawing.Size(29, 13);
			this.labelFirmwarePort.TabIndex = 33;
			this.labelFirmwarePort.Text = "Port:";
			// 
			// btnChangeFirmwarePort
			// 
			this.btnChangeFirmwarePort.Location = new System.Drawing.Point(177, 21);
			this.btnChangeFirmwarePort.Name = "btnChangeFirmwarePort";
			this.btnChangeFirmwarePort.Size = new System.Drawing.Size(75, 23);
			this.btnChangeFirmwarePort.TabIndex = 1;
			this.btnChangeFirmwarePort.Text = "Change...";
			this.btnChangeFirmwarePort.UseVisualStyleBackColor = true;
			this.btnChangeFirmwarePort.Click += new System.EventHandler(this.btnChangeFirmwarePort_Click);
			// 
			// cbFirmwareEnable
			// 
			this.cbFirmwareEnable.AutoSize = true;
			this.cbFirmwareEnable.Location = new System.Drawing.Point(3, 13);
			this.cbFirmwareEnable.Name = "cbFirmwareEnable";
			this.cbFirmwareEnable.Size = new System.Drawing.Size(106, 17);
			this.cbFirmwareEnable.TabIndex = 34;
			this.cbFirmwareEnable.Text = "Firmware Update";
			this.cbFirmwareEnable.UseVisualStyleBackColor = true;
			this.cbFirmwareEnable.CheckedChanged += new System.EventHandler(this.cbFirmwareEnable_CheckedChanged);
			// 
			// tabAdvanced
			// 
			this.tabAdvanced.Controls.Add(this.rbtnNewNewLineStyle);
			this.tabAdvanced.Controls.Add(this.rbtnOldNewLineStyle);
			this.tabAdvanced.Controls.Add(this.labelLanguageNote);
			this.tabAdvanced.Controls.Add(this.cbLanguage);
			this.tabAdvanced.Controls.Add(this.labelLanguage);
			this.tabAdvanced.Controls.Add(this.labelEditMapping);
			this.tabAdvanced.Controls.Add(this.btnEditMapping);
			this.tabAdvanced.Controls.Add(this.btnConfigRealTime);
			this.tabAdvanced.Location = new System.Drawing.Point(4, 22);
			this.tabAdvanced.Name = "tabAdvanced";
			this.tabAdvanced.Size = new System.Drawing.Size(531, 356);
			this.tabAdvanced.TabIndex = 3;
			this.tabAdvanced.Text = "Advanced";
			this.tabAdvanced.UseVisualStyleBackColor = true;
			// 
			// rbtnNewNewLineStyle
			// 
			this.rbtnNewNewLineStyle.AutoSize = true;
			this.rbtnNewNewLineStyle.Location = new System.Drawing.Point(4, 174);
			this.rbtnNewNewLineStyle.Name = "rbtnNewNewLineStyle";
			this.rbtnNewNewLineStyle.Size = new System.Drawing.Size(194, 17);
			this.rbtnNewNewLineStyle.TabIndex = 6;
			this.rbtnNewNewLineStyle.Text = "Use old New Line Style (CR CR NL)";
			this.rbtnNewNewLineStyle.UseVisualStyleBackColor = true;
			// 
			// rbtnOldNewLineStyle
			// 
			this.rbtnOldNewLineStyle.AutoSize = true;
			this.rbtnOldNewLineStyle.Checked = true;
			this.rbtnOldNewLineStyle.Location = new System.Drawing.Point(4, 151);
			this.rbtnOldNewLineStyle.Name = "rbtnOldNewLineStyle";
			this.rbtnOldNewLineStyle.Size = new System.Drawing.Size(203, 17);
			this.rbtnOldNewLineStyle.TabIndex = 5;
			this.rbtnOldNewLineStyle.TabStop = true;
			this.rbtnOldNewLineStyle.Text = "Use standard New Line Style (CR NL)";
			this.rbtnOldNewLineStyle.UseVisualStyleBackColor = true;
			// 
			// labelLanguageNote
			// 
			this.labelLanguageNote.AutoSize = true;
			this.labelLanguageNote.ForeColor = System.Drawing.Color.Red;
			this.labelLanguageNote.Location = new System.Drawing.Point(180, 31);
			this.labelLanguageNote.Name = "labelLanguageNote";
			this.labelLanguageNote.Size = new System.Drawing.Size(329, 13);
			this.labelLanguageNote.TabIndex = 4;
			this.labelLanguageNote.Text = "BmCom must be restarted before language changes can take affect ";
			// 
			// cbLanguage
			// 
			this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLanguage.FormattingEnabled = true;
			this.cbLanguage.Location = new System.Drawing.Point(3, 28);
			this.cbLanguage.Name = "cbLanguage";
			this.cbLanguage.Size = new System.Drawing.Size(171, 21);
			this.cbLanguage.TabIndex = 3;
			this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
			// 
			// labelLanguage
			// 
			this.labelLanguage.AutoSize = true;
			this.labelLanguage.Location = new System.Drawing.Point(0, 12);
			this.labelLanguage.Name = "labelLanguage";
			this.labelLanguage.Size = new System.Drawing.Size(55, 13);
			this.labelLanguage.TabIndex = 2;
			this.labelLanguage.Text = "Language";
			// 
			// labelEditMapping
			// 
			this.labelEditMapping.AutoSize = true;
			this.labelEditMapping.Location = new System.Drawing.Point(1, 76);
			this.labelEditMapping.Name = "labelEditMapping";
			this.labelEditMapping.Size = new System.Drawing.Size(174, 13);
			this.labelEditMapping.TabIndex = 1;
			this.labelEditMapping.Text = "Edit character mapping for BM330. ";
			// 
			// btnEditMapping
			// 
			this.btnEditMapping.Location = new System.Drawing.Point(3, 92);
			this.btnEditMapping.Name = "btnEditMapping";
			this.btnEditMapping.Size = new System.Drawing.Size(75, 23);
			this.btnEditMapping.TabIndex = 0;
			this.btnEditMapping.Text = "Edit";
			this.btnEditMapping.UseVisualStyleBackColor = true;
			this.btnEditMapping.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnConfigRealTime
			// 
			this.btnConfigRealTime.AutoSize = true;
			this.btnConfigRealTime.Location = new System.Drawing.Point(3, 210);
			this.btnConfigRealTime.Name = "btnConfigRealTime";
			this.btnConfigRealTime.Size = new System.Drawing.Size(171, 23);
			this.btnConfigRealTime.TabIndex = 7;
			this.btnConfigRealTime.Text = "Arrange real-time monitor...";
			this.btnConfigRealTime.UseVisualStyleBackColor = true;
			this.btnConfigRealTime.Click += new System.EventHandler(this.btnConfigRealTime_Click_1);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(10, 10);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(592, 408);
			this.splitContainer1.SplitterDistance = 69;
			this.splitContainer1.TabIndex = 0;
			this.splitContainer1.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::BmCom.Properties.Resources.Monitor_64;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(67, 67);
			this.pictureBox1.TabIndex = 20;
			this.pictureBox1.TabStop = false;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.IsSplitterFixed = true;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer2.Panel1.Controls.Add(this.tabControl1);
			this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
			this.splitContainer2.Size = new System.Drawing.Size(519, 408);
			this.splitContainer2.SplitterDistance = 368;
			this.splitContainer2.TabIndex = 0;
			this.splitContainer2.TabStop = false;
			// 
			// splitContainer3
			// 
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer3.IsSplitterFixed = true;
			this.splitContainer3.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3.Name = "splitContainer3";
			this.splitContainer3.Panel2.Controls.Add(this.btnCancel);
			this.splitContainer3.Panel2.Controls.Add(this.btnOK);
			this.splitContainer3.Size = new System.Drawing.Size(519, 36);
			this.splitContainer3.SplitterDistance = 325;
			this.splitContainer3.TabIndex = 0;
			this.splitContainer3.TabStop = false;
			// 
			// FormPreferences
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(612, 428);
			this.Controls.Add(this.splitContainer1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(628, 334);
			this.Name = "FormPreferences";
			this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 10);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Preferences";
			this.tabControl1.ResumeLayout(false);
			this.tabDataCollection.ResumeLayout(false);
			this.tabDataCollection.PerformLayout();
			this.tabConfiguration.ResumeLayout(false);
			this.tabConfiguration.PerformLayout();
			this.tabFirmware.ResumeLayout(false);
			this.tabFirmware.PerformLayout();
			this.panelFirmware.ResumeLayout(false);
			this.panelFirmware.PerformLayout();
			this.tabAdvanced.ResumeLayout(false);
			this.tabAdvanced.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
