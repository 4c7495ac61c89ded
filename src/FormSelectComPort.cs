using System;
using net.gartaren.BmCom;
using System.Windows.Forms;

namespace BmCom
{
	/// <summary>
	/// Lets the user choose a serial port (or none) and, when allowed, its baud rate.
	/// </summary>
	public partial class FormSelectComPort : Form
	{
		private static readonly int[] _BaudRates = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

		private int _FixedBaudRate;

		/// <summary>
		/// A new setting made on OK. Cancel leaves it as it was (the setting passed in).
		/// </summary>
		public FormPreferences.SerialPortSetting SelectedPortSetting;

		/// <summary>
		/// A baudRate other than -1 is used as it is and cannot be changed; otherwise the baud
		/// rate can be chosen when chooseBaudRate is true, or the current one is kept.
		/// </summary>
		public FormSelectComPort(FormPreferences.SerialPortSetting current, int baudRate, bool chooseBaudRate)
		{
			InitializeComponent();

			this.Text = CurrentCulture._Sentences.FormSelectComPort_thisText;
			labelPort.Text = CurrentCulture._Sentences.FormSelectComPort_labelPort;
			labelBaudRate.Text = CurrentCulture._Sentences.FormSelectComPort_labelBaudRate;
			btnOK.Text = CurrentCulture._Sentences.General_OK;
			btnCancel.Text = CurrentCulture._Sentences.General_Cancel;

			SelectedPortSetting = current;

			// The first entry is "none"; the ports of this computer follow.
			cbPort.Items.Add(CurrentCulture._Sentences.FormPreferences_SerialPortNone);
			try
			{
				string[] ports = System.IO.Ports.SerialPort.GetPortNames();
				Array.Sort(ports);
				foreach (string port in ports)
				{
					if (!cbPort.Items.Contains(port))
					{
						cbPort.Items.Add(port);
					}
				}
			}
			catch
			{
			}
			if ((current == null) || (current.PortName == null))
			{
				cbPort.SelectedIndex = 0;
			}
			else if (cbPort.Items.IndexOf(current.PortName) > 0)
			{
				cbPort.SelectedIndex = cbPort.Items.IndexOf(current.PortName);
			}
			else
			{
				cbPort.Text = current.PortName;
			}

			_FixedBaudRate = baudRate;
			if ((_FixedBaudRate == -1) && !chooseBaudRate)
			{
				_FixedBaudRate = (current != null) ? current.BaudRate : 9600;
			}
			int shown = _FixedBaudRate;
			if (shown == -1)
			{
				shown = ((current != null) && (current.BaudRate > 0)) ? current.BaudRate : 9600;
			}
			foreach (int rate in _BaudRates)
			{
				cbBaudRate.Items.Add(rate);
			}
			if (!cbBaudRate.Items.Contains(shown))
			{
				cbBaudRate.Items.Add(shown);
			}
			cbBaudRate.SelectedItem = shown;
			cbBaudRate.Enabled = (_FixedBaudRate == -1);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string name = cbPort.Text.Trim();
			FormPreferences.SerialPortSetting setting = new FormPreferences.SerialPortSetting();
			// The "none" entry, its text or an empty name mean no port.
			if ((cbPort.SelectedIndex == 0) || (name == "") ||
				(name == CurrentCulture._Sentences.FormPreferences_SerialPortNone))
			{
				setting.PortName = null;
			}
			else
			{
				setting.PortName = name;
			}
			if (_FixedBaudRate != -1)
			{
				setting.BaudRate = _FixedBaudRate;
			}
			else
			{
				setting.BaudRate = (int)cbBaudRate.SelectedItem;
			}
			SelectedPortSetting = setting;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
