/*
 * Main window that ties the serial and UDP handlers to menus, a record list, a text area and
 * status labels. On load it restores window geometry and the chosen BloodMixer from BmComApp
 * settings, then creates ComHandler, FileWatchHandler and UDPhandler. Menu actions go through the
 * public methods into ChangeMode, which asks ComHandler to switch ComMode for the selected mixer
 * and updates the mode label only when the switch succeeds. Handlers report back through the
 * m_Delegate fields, which update port labels, the record list, the text area and the real-time
 * overview. The text area holds a file, a received configuration or firmware output; _FilePath
 * records which file, driving the title and the recent-file history.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using net.gartaren.BmCom;
using TelmeTec;

namespace BmCom
{
    /// <summary>
    /// The main window. The handlers post to it through the m_Delegate fields with BeginInvoke, so
    /// those fields must keep the delegate types of BmComApp.cs.
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// FileHistory keeps the recent files joined by this character, most recent first.
        /// </summary>
        private const char _FileHistorySeparator = '|';
        /// <summary>
        /// Upper bound on the recent-file list; AddToFileHistory drops entries beyond this many, so
        /// at most five paths are stored and shown.
        /// </summary>
        private const int _FileHistoryCount = 5;
        /// <summary>
        /// Configuration text is read and written as ISO-8859-1.
        /// </summary>
        private const string _TextEncoding = "iso-8859-1";

        /// <summary>
        /// Each field is bound to one of this form's private handlers in the constructor, before
        /// FormMain_Load creates the handlers that invoke them.
        /// </summary>
        public DelegateConnectionStatusUpdate m_DelegateConnectionStatusUpdate;
        public DelegateFileSynchStatus m_DelegateFileSynchStatus;
        public DelegateupdateRealTimeViewer m_DelegateupdateRealTimeViewer;
        public DelegatePacketCollected m_DelegatePacketCollected;
        public DelegateConfigurationCollected m_DelegateConfigurationCollected;
        public DelegateSendConfigurationCompleted m_DelegateSendConfigurationCompleted;
        public DelegateCommandLineFeedback m_DelegateCommandLineFeedback;
        public DelegateUdpServerStatusUpdate m_DelegateUdpServerStatusUpdate;

        /// <summary>
        /// These stay null until FormMain_Load runs, so ChangeMode and anything else using
        /// _ComHandler may only be called after the form has loaded.
        /// </summary>
        public ComHandler _ComHandler;
        public FileWatchHandler _FileWatchHandler;
        public UDPhandler _udphandler;
        public FormRealTimeOverview _FormRealTimeOverview;

        /// <summary>
        /// BM330 is only the starting value; FormMain_Load replaces it with the saved
        /// DefaultBioMixer through SelectedBloodMixer.
        /// </summary>
        private BloodMixer _BloodMixer = BloodMixer.BM330;
        /// <summary>
        /// The file the text area was opened from or saved to; null for a new text.
        /// </summary>
        private string _FilePath;
        /// <summary>
        /// Keyed by the port name passed to ConnectionStatusUpdate; a label is added the first time
        /// a port reports and is reused after that, never removed.
        /// </summary>
        private Dictionary<string, ToolStripStatusLabel> _PortLabels = new Dictionary<string, ToolStripStatusLabel>();

        public FormMain()
        {
            InitializeComponent();

            m_DelegateConnectionStatusUpdate = new DelegateConnectionStatusUpdate(ConnectionStatusUpdate);
            m_DelegateFileSynchStatus = new DelegateFileSynchStatus(FileSynchStatus);
            m_DelegateupdateRealTimeViewer = new DelegateupdateRealTimeViewer(updateRealTimeViewer);
            m_DelegatePacketCollected = new DelegatePacketCollected(PacketCollected);
            m_DelegateConfigurationCollected = new DelegateConfigurationCollected(ConfigurationCollected);
            m_DelegateSendConfigurationCompleted = new DelegateSendConfigurationCompleted(SendConfigurationCompleted);
            m_DelegateCommandLineFeedback = new DelegateCommandLineFeedback(CommandLineFeedback);
            m_DelegateUdpServerStatusUpdate = new DelegateUdpServerStatusUpdate(UdpServerStatusUpdate);

            // Language dependant controls
            fileToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_File;
            openToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_File_Open;
            saveToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_File_Save;
            saveAsToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_File_SaveAs;
            recentToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_File_Recent;
            exitToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_File_Exit;
            mixerToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Mixer;
            bm330ToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Mixer_BM330;
            bm330_1ToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Mixer_BM330_1;
            bm550ToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Mixer_BM550;
            configurationToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Configuration;
            receiveConfigToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Configuration_Receive;
            editConfigToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Configuration_Edit;
            sendConfigToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Configuration_Send;
            sendCommandToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Configuration_SendCommand;
            dataCollectionToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_DataCollection;
            firmwareToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Firmware;
            upgradeFirmwareToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Firmware_Upgrade;
            firmwareServerToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Firmware_Server;
            firmwareServerForcedToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Firmware_ServerForced;
            stopFirmwareToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Firmware_Stop;
            viewToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_View;
            realTimeToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_View_RealTime;
            toolsToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Tools;
            preferencesToolStripMenuItem.Text = CurrentCulture._Sentences.FormMain_Menu_Tools_Preferences;
            columnTime.Text = CurrentCulture._Sentences.FormMain_columnTime;
            columnSender.Text = CurrentCulture._Sentences.FormMain_columnSender;
            columnData.Text = CurrentCulture._Sentences.FormMain_columnData;
            // _FilePath is still null here, so the title starts as the bare window text without a
            // file name.
            ShowTitle();
        }

        #region Load and close

        private void FormMain_Load(object sender, EventArgs e)
        {
            BmComApp _BmComApp = BmComApp.Instance;

            RestoreGeometry(_BmComApp.WindowGeometry);
            // The saved int is cast straight to BloodMixer; the SelectedBloodMixer setter turns
            // any unknown number into BM330 and checks the matching menu item.
            SelectedBloodMixer = (BloodMixer)_BmComApp.DefaultBioMixer;
            ShowFileHistory();
            // The mode label shows data collection before any handler exists; ChangeMode updates
            // it later.
            toolStripStatusLabelMode.Text = ModeText(ComMode.DataCollection);
            // The UDP label shows the configured port as stopped until the UDPhandler reports
            // through m_DelegateUdpServerStatusUpdate.
            UdpServerStatusUpdate(_BmComApp.udpServerPortNumber, false);

            // The handlers post to this window, so they start only now that its handle exists.
            _ComHandler = new ComHandler();
            _FileWatchHandler = new FileWatchHandler();
            _udphandler = new UDPhandler();
            // Listening starts right away, so UDP status updates can arrive as soon as Load has
            // finished.
            _udphandler.StartListen();

            // The Firmware menu is shown or hidden from the stored FirmwareEnabled setting.
            AllowFirmwareUpgrade(_BmComApp.FirmwareEnabled);
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            BmComApp _BmComApp = BmComApp.Instance;

            // Each handler is checked for null because it stays null if FormMain_Load did not get
            // as far as creating it.
            if (_ComHandler != null)
            {
                _ComHandler.StopAll();
            }
            if (_FileWatchHandler != null)
            {
                _FileWatchHandler.Stop();
            }
            if (_udphandler != null)
            {
                _udphandler.StopListen();
            }

            // Settings are written after the handlers are stopped; geometry, mixer and culture are
            // all saved by the one Save call.
            _BmComApp.WindowGeometry = GeometryText();
            _BmComApp.DefaultBioMixer = (int)_BloodMixer;
            _BmComApp.Culture = Program.CultureNew;
            _BmComApp.Save();
        }

        /// <summary>
        /// "x;y;width;height;state", state being the int of FormWindowState.
        /// </summary>
        private string GeometryText()
        {
            // RestoreBounds gives the normal-size rectangle while the window is minimized or
            // maximized, so a maximized 800x600 window still saves 800x600 rather than the screen
            // size.
            Rectangle r = (WindowState == FormWindowState.Normal) ? Bounds : RestoreBounds;
            // A minimized window is saved as Normal, so the window never comes back minimized.
            FormWindowState state = (WindowState == FormWindowState.Maximized) ? FormWindowState.Maximized : FormWindowState.Normal;

            // A maximized window at 100,50 of 800x600 gives "100;50;800;600;2", 2 being the int of
            // FormWindowState.Maximized.
            return string.Format("{0};{1};{2};{3};{4}", r.X, r.Y, r.Width, r.Height, (int)state);
        }

        /// <summary>
        /// Anything that is not four numbers with a positive size, or that lies off every screen,
        /// leaves the default place.
        /// </summary>
        private void RestoreGeometry(string geometry)
        {
            // With no stored geometry the designer's position and size stay in effect.
            if (geometry == null)
            {
                return;
            }

            string[] parts = geometry.Split(';');
            int x, y, w, h, state;

            // Any parse failure or non-positive size aborts the restore; for example "10;20;0;300"
            // is rejected because the width is 0.
            if (parts.Length < 4 ||
                !int.TryParse(parts[0].Trim(), out x) || !int.TryParse(parts[1].Trim(), out y) ||
                !int.TryParse(parts[2].Trim(), out w) || !int.TryParse(parts[3].Trim(), out h) ||
                w <= 0 || h <= 0)
            {
                return;
            }

            Rectangle r = new Rectangle(x, y, w, h);
            bool onScreen = false;
            foreach (Screen s in Screen.AllScreens)
            {
                // Overlapping the working area of any one screen, even partly, is enough to accept
                // the saved rectangle.
                onScreen |= s.WorkingArea.IntersectsWith(r);
            }
            if (!onScreen)
            {
                return;
            }

            // StartPosition must be Manual, otherwise WinForms places the window itself when it is
            // shown and the restored Bounds are lost.
            StartPosition = FormStartPosition.Manual;
            Bounds = r;

            // The fifth part is optional; only Maximized is acted on, and any other value leaves
            // the window in its normal state.
            if (parts.Length > 4 && int.TryParse(parts[4].Trim(), out state) && state == (int)FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Shows or hides the Firmware menu.
        /// </summary>
        public void AllowFirmwareUpgrade(bool allow)
        {
            firmwareToolStripMenuItem.Visible = allow;
        }

        /// <summary>
        /// The mixer passed to ChangeMode and FormConfigurationTool. A value other than BM330,
        /// BM330 1.0 or BM550 gives BM330.
        /// </summary>
        public BloodMixer SelectedBloodMixer
        {
            get { return _BloodMixer; }
            set
            {
                // BM330_1 and BM550 are kept as given; BM330 and every other value become BM330,
                // so exactly one of the three menu items ends up checked.
                _BloodMixer = (value == BloodMixer.BM330_1 || value == BloodMixer.BM550) ? value : BloodMixer.BM330;
                bm330ToolStripMenuItem.Checked = (_BloodMixer == BloodMixer.BM330);
                bm330_1ToolStripMenuItem.Checked = (_BloodMixer == BloodMixer.BM330_1);
                bm550ToolStripMenuItem.Checked = (_BloodMixer == BloodMixer.BM550);
            }
        }

        /// <summary>
        /// Shows the file in the text area; false when FileHandler could not read it.
        /// </summary>
        public bool OpenFile(string path)
        {
            // The text is decoded with ISO-8859-1; a null result means nothing was read and the
            // text area, title and history are left untouched.
            TextFile _TextFile = new FileHandler().OpenTextFile(path, System.Text.Encoding.GetEncoding(_TextEncoding));

            if (_TextFile == null)
            {
                return false;
            }

            tbText.Text = _TextFile.content;
            // The path is taken from the returned TextFile, and that path is what goes into the
            // recent-file history and the title.
            _FilePath = _TextFile.path;
            AddToFileHistory(_FilePath);
            ShowTitle();
            return true;
        }

        /// <summary>
        /// Writes the text area to path; with a null path FileHandler asks for one.
        /// </summary>
        public bool SaveFile(string path)
        {
            // With a null path the file name passed to TextFile is also null.
            TextFile _TextFile = new TextFile(path, tbText.Text, (path == null) ? null : Path.GetFileName(path));

            try
            {
                // A false result returns before _FilePath or the history change, so a failed or
                // abandoned save leaves the window as it was.
                if (!new FileHandler().SaveTextFile(_TextFile, System.Text.Encoding.GetEncoding(_TextEncoding)))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from saving are shown to the user rather than propagated; the method
                // then reports false.
                MessageBox.Show(ex.Message, CurrentCulture._Sentences.General_Error);
                return false;
            }

            // The path is read back from _TextFile rather than from the argument, so a path that
            // SaveTextFile set on it is the one recorded.
            _FilePath = _TextFile.path;
            AddToFileHistory(_FilePath);
            ShowTitle();
            return true;
        }

        public bool ReceiveConfiguration()
        {
            // All the public actions below go through ChangeMode with AskIfOK, so the user can be
            // asked before the mode changes and the result is false if the change does not happen.
            return ChangeMode(ComMode.Configuration, UserQuestion.AskIfOK, null);
        }

        public bool SendConfiguration(string configStr)
        {
            return ChangeMode(ComMode.SendConfiguration, UserQuestion.AskIfOK, configStr);
        }

        public bool SendCommand(char command)
        {
            // The single command character is passed on as a one-character string in progStr.
            return ChangeMode(ComMode.SendCommand, UserQuestion.AskIfOK, command.ToString());
        }

        public bool StartDataCollection()
        {
            return ChangeMode(ComMode.DataCollection, UserQuestion.AskIfOK, null);
        }

        /// <summary>
        /// Programs a BM330 with the .hex file; the folder is kept in FirmwarePath.
        /// </summary>
        public bool UpgradeFirmware(string hexPath)
        {
            // The folder is stored before the mode change, so it is remembered for the next file
            // dialog even if the upgrade is declined or fails.
            BmComApp.Instance.FirmwarePath = Path.GetDirectoryName(hexPath);

            if (!ChangeMode(ComMode.SendFirmware, UserQuestion.AskIfOK, hexPath))
            {
                return false;
            }
            // The text area is cleared only after a successful switch, leaving it empty for the
            // firmware output appended by CommandLineFeedback.
            ClearText();
            return true;
        }

        /// <summary>
        /// Serves the firmware package to BM550 mixers, with or without forced update.
        /// </summary>
        public bool StartFirmwareServer(string zipPath, bool forceUpdate)
        {
            // progStr is the package path with ";1" or ";0" appended, e.g. "pkg.zip;1" for a
            // forced update; because StopFirmware and the server switch each pass AskIfOK, the
            // user may be asked twice, and a refused stop means the server is not started.
            BmComApp.Instance.FirmwarePath = Path.GetDirectoryName(zipPath);

            // A running server is stopped first, so that it reads the new package.
            if (!StopFirmware() || !ChangeMode(ComMode.FirmwareServer, UserQuestion.AskIfOK, zipPath + (forceUpdate ? ";1" : ";0")))
            {
                return false;
            }
            ClearText();
            return true;
        }

        /// <summary>
        /// Stops the firmware server: the firmware port goes back to being watched.
        /// </summary>
        public bool StopFirmware()
        {
            // Switching to MonitorFirmwarePort is how the server is stopped.
            return ChangeMode(ComMode.MonitorFirmwarePort, UserQuestion.AskIfOK, null);
        }

        public void ShowRealTimeMonitor()
        {
            // The same overview window is reused until it has been closed and disposed, in which
            // case a new one is created.
            if (_FormRealTimeOverview == null || _FormRealTimeOverview.IsDisposed)
            {
                _FormRealTimeOverview = new FormRealTimeOverview(false);
            }
            _FormRealTimeOverview.Show();
            _FormRealTimeOverview.Activate();
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Runs on the UI thread because the handlers invoke it through
        /// m_DelegateConnectionStatusUpdate with BeginInvoke.
        /// </summary>
        private void ConnectionStatusUpdate(String comPort, int baudrate, SerialPortStatus SpStatus, ComMode _comMode)
        {
            string status;

            // Any status other than Listening, Sending or Idle is shown with the failure text.
            switch (SpStatus)
            {
                case SerialPortStatus.Listening:
                    status = CurrentCulture._Sentences.FormMain_PortStatus_Listening; break;
                case SerialPortStatus.Sending:
                    status = CurrentCulture._Sentences.FormMain_PortStatus_Sending; break;
                case SerialPortStatus.Idle:
                    status = CurrentCulture._Sentences.FormMain_PortStatus_Idle; break;
                default:
                    status = CurrentCulture._Sentences.FormMain_PortStatus_Fail; break;
            }

            // One label a port, as every handler reports on its own port.
            ToolStripStatusLabel label;
            // The first report from a port adds a new label with a right border to
            // statusStripPorts; later reports from that port only change its text.
            if (!_PortLabels.TryGetValue(comPort, out label))
            {
                label = new ToolStripStatusLabel();
                label.BorderSides = ToolStripStatusLabelBorderSides.Right;
                statusStripPorts.Items.Add(label);
                _PortLabels[comPort] = label;
            }
            // The label reads mode, port, baud rate, the localized baud word and status, e.g.
            // "<mode>: COM3 9600 <baud> <status>".
            label.Text = string.Format("{0}: {1} {2} {3} {4}", ModeText(_comMode), comPort, baudrate, CurrentCulture._Sentences.FormMain_ToolStrip_Baud, status);
        }

        private void FileSynchStatus(String str)
        {
            // The text comes from FileWatchHandler as is and replaces the previous file-sync
            // status.
            toolStripStatusLabelFileSync.Text = str;
        }

        /// <summary>
        /// The overview is kept up to date even while hidden; with AutomaticRealTimeMonitor it
        /// shows itself.
        /// </summary>
        private void updateRealTimeViewer(RealTimeStatus _RealTimeStatus)
        {
            // Updates received after the overview was closed recreate it, so no status is dropped.
            if (_FormRealTimeOverview == null || _FormRealTimeOverview.IsDisposed)
            {
                _FormRealTimeOverview = new FormRealTimeOverview(false);
            }
            // The overview is shown automatically only when AutomaticRealTimeMonitor is set and it
            // is not already visible; otherwise it is updated while hidden.
            if (BmComApp.Instance.AutomaticRealTimeMonitor && !_FormRealTimeOverview.Visible)
            {
                _FormRealTimeOverview.Show();
            }
            _FormRealTimeOverview.updateRealTimeViewer(_RealTimeStatus);
        }

        private void PacketCollected(BmPacket _BmPacket)
        {
            // The time column is the local time the packet reached this window, to the second, not
            // a time carried in the packet.
            ListViewItem item = new ListViewItem(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
            // A packet without a sender name gets an empty sender column; otherwise surrounding
            // spaces are trimmed.
            item.SubItems.Add((_BmPacket.SenderName == null) ? "" : _BmPacket.SenderName.Trim());
            item.SubItems.Add(_BmPacket.DataField);
            // Newest at the top.
            lvRecords.Items.Insert(0, item);
        }

        /// <summary>
        /// The received configuration is a new text; the window stays in Configuration mode.
        /// </summary>
        private void ConfigurationCollected(String confStr)
        {
            // The received text replaces whatever is in the text area without asking, and clearing
            // _FilePath means a later Save asks for a new file instead of overwriting the last
            // one.
            tbText.Text = confStr;
            _FilePath = null;
            ShowTitle();
        }

        private void SendConfigurationCompleted(SendStatus _SendStatus)
        {
            // Only SendStatus.Fail counts as failure; every other value is reported as sent.
            if (_SendStatus == SendStatus.Fail)
            {
                MessageBox.Show(CurrentCulture._Sentences.FormMain_MessageBox_SendFailed, CurrentCulture._Sentences.General_Error);
            }
            else
            {
                MessageBox.Show(CurrentCulture._Sentences.FormMain_MessageBox_SendOK, CurrentCulture._Sentences.General_Note);
            }

            // UserQuestion.None returns to data collection without asking, and the result of
            // ChangeMode is not checked here.
            ChangeMode(ComMode.DataCollection, UserQuestion.None, null);
        }

        /// <summary>
        /// Firmware output; str may be null when Completed is true.
        /// </summary>
        private void CommandLineFeedback(String str, bool Completed)
        {
            // Intermediate output is appended, so the text area accumulates the whole firmware log
            // since ClearText.
            if (str != null)
            {
                tbText.AppendText(str);
            }

            if (Completed)
            {
                MessageBox.Show(CurrentCulture._Sentences.FormMain_MessageBox_FirmwareCompleted, CurrentCulture._Sentences.General_Note);
                // The completion message is shown first and the switch back to data collection
                // happens without asking the user.
                ChangeMode(ComMode.DataCollection, UserQuestion.None, null);
            }
        }

        private void UdpServerStatusUpdate(int port, bool running)
        {
            // The label reads the localized UDP word, the port and running or stopped, e.g. "<Udp>
            // 5000: <stopped>".
            toolStripStatusLabelUdp.Text = string.Format("{0} {1}: {2}", CurrentCulture._Sentences.FormMain_ToolStrip_Udp, port,
                running ? CurrentCulture._Sentences.FormMain_ToolStrip_UdpRunning : CurrentCulture._Sentences.FormMain_ToolStrip_UdpStopped);
        }

        #endregion

        #region Helpers

        private bool ChangeMode(ComMode mode, UserQuestion question, string progStr)
        {
            // If ComHandler refuses or the user declines, the mode label keeps showing the
            // previous mode.
            if (!_ComHandler.ChangeMode(mode, question, progStr, _BloodMixer))
            {
                return false;
            }
            toolStripStatusLabelMode.Text = ModeText(mode);
            return true;
        }

        private string ModeText(ComMode mode)
        {
            // The default branch covers SendCommand and any other value, which all show the
            // send-command text.
            switch (mode)
            {
                case ComMode.DataCollection:
                    return CurrentCulture._Sentences.FormMain_ComMode_DataCollection;
                case ComMode.Configuration:
                    return CurrentCulture._Sentences.FormMain_ComMode_Configuration;
                case ComMode.SendConfiguration:
                    return CurrentCulture._Sentences.FormMain_ComMode_SendConfiguration;
                case ComMode.MonitorFirmwarePort:
                    return CurrentCulture._Sentences.FormMain_ComMode_MonitorFirmwarePort;
                case ComMode.SendFirmware:
                    return CurrentCulture._Sentences.FormMain_ComMode_SendFirmware;
                case ComMode.FirmwareServer:
                    return CurrentCulture._Sentences.FormMain_ComMode_FirmwareServer;
                default:
                    return CurrentCulture._Sentences.FormMain_ComMode_SendCommand;
            }
        }

        /// <summary>
        /// The text area gets the firmware output, so it no longer holds the file.
        /// </summary>
        private void ClearText()
        {
            // Clearing _FilePath stops a later Save from writing firmware output over the file
            // that was open.
            tbText.Clear();
            _FilePath = null;
            ShowTitle();
        }

        private void ShowTitle()
        {
            // With a file the title becomes "<window text> - config.txt", using only the file
            // name, not the folder.
            Text = (_FilePath == null) ? CurrentCulture._Sentences.FormMain_thisText
                : string.Format("{0} - {1}", CurrentCulture._Sentences.FormMain_thisText, Path.GetFileName(_FilePath));
        }

        private List<string> FileHistory()
        {
            List<string> files = new List<string>();
            // The history lives only in BmComApp.FileHistory; a null value gives an empty list.
            string history = BmComApp.Instance.FileHistory;

            if (history != null)
            {
                foreach (string file in history.Split(_FileHistorySeparator))
                {
                    // Empty entries and repeats are skipped, keeping the first occurrence; for
                    // example "a||b|a" yields [a, b]; comparison is case-sensitive.
                    if (file != "" && !files.Contains(file))
                    {
                        files.Add(file);
                    }
                }
            }
            return files;
        }

        private void AddToFileHistory(string path)
        {
            List<string> files = FileHistory();

            // Remove then Insert moves an existing path to the front: with "a|b|c|d|e", adding c
            // gives "c|a|b|d|e", and adding f gives "f|a|b|c|d" after the trim.
            files.Remove(path);
            files.Insert(0, path);
            if (files.Count > _FileHistoryCount)
            {
                files.RemoveRange(_FileHistoryCount, files.Count - _FileHistoryCount);
            }
            // The list is written back to the settings at once; BmComApp.Save in FormClosing
            // persists it.
            BmComApp.Instance.FileHistory = string.Join(_FileHistorySeparator.ToString(), files.ToArray());
            ShowFileHistory();
        }

        private void ShowFileHistory()
        {
            // The submenu is rebuilt from the settings each time, so clearing first keeps items
            // from piling up; each new item gets its own click handler.
            recentToolStripMenuItem.DropDownItems.Clear();
            foreach (string file in FileHistory())
            {
                ToolStripMenuItem item = new ToolStripMenuItem(file);
                item.Click += new EventHandler(recentFileMenuItem_Click);
                recentToolStripMenuItem.DropDownItems.Add(item);
            }
            // The Recent menu is disabled while the history is empty.
            recentToolStripMenuItem.Enabled = (recentToolStripMenuItem.DropDownItems.Count > 0);
        }

        /// <summary>
        /// A small prompt for the one command character; '\0' when cancelled or left empty.
        /// </summary>
        private char AskCommandCharacter()
        {
            // The dialog is built in code and disposed by the using block when it closes.
            using (Form f = new Form())
            {
                Label label = new Label();
                TextBox tb = new TextBox();
                Button btnOK = new Button();
                Button btnCancel = new Button();

                label.Text = CurrentCulture._Sentences.FormMain_SendCommand_Label;
                label.SetBounds(12, 15, 180, 20);
                // MaxLength 1 limits the box to one character, so the length check below only has
                // to reject an empty box.
                tb.MaxLength = 1;
                tb.SetBounds(200, 12, 40, 20);
                btnOK.Text = CurrentCulture._Sentences.General_OK;
                btnOK.DialogResult = DialogResult.OK;
                btnOK.SetBounds(84, 48, 75, 25);
                btnCancel.Text = CurrentCulture._Sentences.General_Cancel;
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.SetBounds(165, 48, 75, 25);

                f.Text = CurrentCulture._Sentences.FormMain_thisText;
                f.ClientSize = new Size(254, 85);
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.StartPosition = FormStartPosition.CenterParent;
                f.MinimizeBox = false;
                f.MaximizeBox = false;
                f.ShowInTaskbar = false;
                f.Controls.AddRange(new Control[] { label, tb, btnOK, btnCancel });
                f.AcceptButton = btnOK;
                f.CancelButton = btnCancel;

                // Cancel, closing the dialog or leaving the box empty all return '\0', which
                // sendCommandToolStripMenuItem_Click treats as nothing to send.
                if (f.ShowDialog(this) != DialogResult.OK || tb.Text.Length != 1)
                {
                    return '\0';
                }
                return tb.Text[0];
            }
        }

        private string AskFirmwareFile(string filter)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = filter;
                // The last firmware folder is used as the start folder only if it is set and still
                // exists.
                if (BmComApp.Instance.FirmwarePath != null && Directory.Exists(BmComApp.Instance.FirmwarePath))
                {
                    dlg.InitialDirectory = BmComApp.Instance.FirmwarePath;
                }
                // Null means the user cancelled.
                return (dlg.ShowDialog(this) == DialogResult.OK) ? dlg.FileName : null;
            }
        }

        #endregion

        #region Menu

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = CurrentCulture._Sentences.FormMain_Filter_Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The result is not checked; if the file cannot be read, the text area keeps
                    // its old content.
                    OpenFile(dlg.FileName);
                }
            }
        }

        private void recentFileMenuItem_Click(object sender, EventArgs e)
        {
            // Each recent item's text is the full path stored in the history, so it can be opened
            // directly.
            OpenFile(((ToolStripMenuItem)sender).Text);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // For a new text _FilePath is null, so Save behaves like Save As and FileHandler asks
            // for the path.
            SaveFile(_FilePath);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFile(null);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mixerMenuItem_Click(object sender, EventArgs e)
        {
            // One handler serves all three mixer items; anything other than the BM330 1.0 and
            // BM550 items selects BM330.
            if (sender == bm330_1ToolStripMenuItem)
            {
                SelectedBloodMixer = BloodMixer.BM330_1;
            }
            else if (sender == bm550ToolStripMenuItem)
            {
                SelectedBloodMixer = BloodMixer.BM550;
            }
            else
            {
                SelectedBloodMixer = BloodMixer.BM330;
            }
        }

        private void receiveConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReceiveConfiguration();
        }

        private void editConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The editor starts from the current text and mixer; only OK replaces the text, and
            // _FilePath is kept, so Save writes the edited text to the same file.
            using (FormConfigurationTool f = new FormConfigurationTool(tbText.Text, _BloodMixer))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    tbText.Text = f.Config;
                }
            }
        }

        private void sendConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The text area is sent exactly as shown, whether it came from a file, a received
            // configuration or the editor.
            SendConfiguration(tbText.Text);
        }

        private void sendCommandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            char command = AskCommandCharacter();

            // '\0' means the prompt was cancelled or left empty, so nothing is sent.
            if (command != '\0')
            {
                SendCommand(command);
            }
        }

        private void dataCollectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartDataCollection();
        }

        private void upgradeFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = AskFirmwareFile(CurrentCulture._Sentences.FormMain_Filter_Firmware);

            if (path != null)
            {
                UpgradeFirmware(path);
            }
        }

        private void firmwareServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = AskFirmwareFile(CurrentCulture._Sentences.FormMain_Filter_Package);

            if (path != null)
            {
                // Both server menu items share this handler; the forced item sets forceUpdate to
                // true.
                StartFirmwareServer(path, sender == firmwareServerForcedToolStripMenuItem);
            }
        }

        private void stopFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StopFirmware();
        }

        private void realTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowRealTimeMonitor();
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // FormPreferences gets this form as an argument and is shown modally.
            using (FormPreferences f = new FormPreferences(this))
            {
                f.ShowDialog(this);
            }
        }

        #endregion
    }
}
