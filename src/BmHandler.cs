/*
 * Drives one serial port in one of several modes. As a listener it decodes framed packets from the
 * device byte by byte, logs and acknowledges donation records, assembles segmented configuration
 * text, and answers version and block requests from firmware files unpacked from a zip archive. As
 * a sender it writes configuration text or a one-byte command, or runs external command-line tools
 * to program firmware. Each job runs on its own background thread; manual reset events let the
 * start and stop methods ask a thread to end and wait for it. StartListen stops any send thread
 * first and StartSend stops any listen thread first, so the port is never used by both. SendPacket
 * and ProtocolParser share one frame layout (SOH, its inverse, a big-endian 16-bit length,
 * command, data, 8-bit additive checksum), and a 10 ms timer counts down the timeouts the listener
 * reads.
 */
using TelmeTec;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.IO;

using System.Windows.Forms;
using System.Threading;

using System.Windows;

using Ionic.Zip;
using System.Globalization;

namespace BmCom
{
    /// <summary>
    /// Owns one SerialPort plus at most one send thread and one listen thread. The fields below are
    /// shared between the caller's thread, whichever worker is running and the timer callback.
    /// Status and results go to the main form only as BeginInvoke calls on its delegates.
    /// </summary>
    public class BmHandler
    {
        /// <summary>
        /// States of ProtocolParser in frame order. Each byte passed to the parser moves it at most
        /// one state forward or back to Soh.
        /// </summary>
        enum decodeState
        {
            Soh = 0,
            SohInv = 1,
            LengthHigh = 2,
            LengthLow = 3,
            Cmd = 4,
            DataField = 5,
            Crc = 6
        }

        private Thread SendThread;
        private Thread ListenThread;

        /// <summary>
        /// The Stop events are set by StopSend and StopListen and polled by the worker loops. A
        /// worker sets its Stopped event as its last step, so the stop methods can wait for it.
        /// Both pairs are Reset before a new thread starts.
        /// </summary>
        private ManualResetEvent m_EventStopSendThread;
        private ManualResetEvent m_EventSendThreadStopped;
        private ManualResetEvent m_EventStopListenThread;
        private ManualResetEvent m_EventListenThreadStopped;

        private SerialPort _serialport;
        private string _portName;
        private int _baudRate;
        private ComMode _comMode;
        /// <summary>
        /// Parser state lives in fields, not locals, so a frame may arrive spread over many loop
        /// passes. WaitForAck resets _decodeState to Soh before it reads.
        /// </summary>
        private decodeState _decodeState;
        private BmPacket _BmPacket = new BmPacket();
        /// <summary>
        /// Holds the last accepted data packet per sender name, so a resent record can be
        /// acknowledged without being logged twice.
        /// </summary>
        private List<BmPacket> ReceivedPackets = new List<BmPacket>();
        /// <summary>
        /// Index of the next data byte in the frame being decoded.
        /// </summary>
        private int ByteCtr;
        /// <summary>
        /// Counted in 10 ms timer ticks. The listener sets it to 50 on every byte, so it reaches
        /// zero about half a second after the last byte; zero then resets the parser and flushes
        /// the text buffer.
        /// </summary>
        private int PacketTimeout=0;
        /// <summary>
        /// Number of the next configuration block SegmentedConfBuilder will append; block numbering
        /// starts at 1.
        /// </summary>
        private int ExpectedBlock = 1;
        System.Timers.Timer _PacketTimeOutTmr;
        public string _progStr;
        private BloodMixer _BloodMixer;
        /// <summary>
        /// Text of the configuration blocks accepted so far in the current segmented transfer.
        /// </summary>
        private String SegmentedConf;
        /// <summary>
        /// Same 10 ms ticks as PacketTimeout. When it has run down to zero, the next configuration
        /// block starts a new transfer.
        /// </summary>
        private int SegmentTimeout = 0;
        /// <summary>
        /// Filled by PortListeningMethod in FirmwareServer mode before its loop starts. Read by
        /// SendVersionBM550 and SendFirmwareBM550 while serving requests.
        /// </summary>
        private List<FirmwareFile> firmwarefiles = new List<FirmwareFile>();
        /// <summary>
        /// In milliseconds. Used as the port's ReadTimeout and as the acknowledgement wait for each
        /// configuration line.
        /// </summary>
        private const int DefaultReadTimeout = 600;

        /// <summary>
        /// Builds the SerialPort without opening it: 8 data bits, one stop bit, odd parity for the
        /// configuration modes and no parity otherwise. If the constructor throws, for example on
        /// an invalid name or baud rate, _serialport stays null. StartListen and the send methods
        /// check for that.
        /// </summary>
        public BmHandler(ComMode comMode, string portName, int baudRate)
        {
            m_EventStopSendThread = new ManualResetEvent(false);
            m_EventSendThreadStopped = new ManualResetEvent(false);
            m_EventStopListenThread = new ManualResetEvent(false);
            m_EventListenThreadStopped = new ManualResetEvent(false);

            _comMode = comMode;
            Parity parity = System.IO.Ports.Parity.None;


            _portName = portName;
            _baudRate = baudRate;

            switch (_comMode)
            {
                case ComMode.SendConfiguration:
                case ComMode.Configuration:
                    parity = System.IO.Ports.Parity.Odd;
                    break;
                case ComMode.DataCollection:
                    break;
                case ComMode.SendFirmware:
                case ComMode.MonitorFirmwarePort:
                    break;
                case ComMode.FirmwareServer:
                    break;
            }

            try
            {
                _serialport = new SerialPort(_portName, _baudRate, parity, 8, StopBits.One);
                _serialport.ReadTimeout = DefaultReadTimeout;
            }
            catch
            {

            }
        }

        public string PortName
        {
            get
            {
                return _portName;
            }
        }

        public ComMode comMode
        {
            get
            {
                return _comMode;
            }
        }

        /// <summary>
        /// True when neither worker thread exists or is still running.
        /// </summary>
        public bool isStopped
        {
            get
            {
                return ((ListenThread == null || !ListenThread.IsAlive) && (SendThread == null || !SendThread.IsAlive));
            }
        }

        /// <summary>
        /// Listen thread first, then send thread. Each call blocks until its thread has ended.
        /// </summary>
        public void Stop()
        {
            StopListen();
            StopSend(); ;
        }

        /// <summary>
        /// Turns a send mode into its listen mode: SendConfiguration and SendCommand become
        /// Configuration, and SendFirmware becomes MonitorFirmwarePort. It then starts the matching
        /// loop. Nothing happens if a listen thread is already alive or the port could not be
        /// built. A mode with no case below starts no thread. MonitorFirmwarePort starts only when
        /// the application enables firmware.
        /// </summary>
        public void StartListen()
        {
            BmComApp _bmComApp = BmComApp.Instance;
            StopSend();

            if (_serialport != null)
            { 
                if (ListenThread == null || !ListenThread.IsAlive)
                {
                    switch (_comMode)
                    {
                        case ComMode.SendConfiguration:
                        case ComMode.SendCommand:
                            _comMode = ComMode.Configuration;
                            break;
                        case ComMode.SendFirmware:
                            _comMode = ComMode.MonitorFirmwarePort;
                            break;
                    }


                    // A stop event left set by an earlier StopListen would make the new loop exit
                    // on its first check.
                    m_EventStopListenThread.Reset();
                    m_EventListenThreadStopped.Reset();

                    switch (_comMode)
                    {
                        case ComMode.DataCollection:
                        case ComMode.Configuration:
                        case ComMode.FirmwareServer:
                            //start thread to listen on port for incoming data

                            ListenThread = new Thread(new ThreadStart(PortListeningMethod));
                            ListenThread.Name = _comMode.ToString() + " - Listen thread";
                            ListenThread.IsBackground = true;
                            ListenThread.Start();
                            break;

                        case ComMode.MonitorFirmwarePort:
                            if (_bmComApp.FirmwareEnabled)
                            {
                                //start thread to listen on port for incoming data

                                ListenThread = new Thread(new ThreadStart(FirmwareListeningMethod));
                                ListenThread.Name = _comMode.ToString() + " - Listen thread";
                                ListenThread.IsBackground = true;
                                ListenThread.Start();
                            }
                            break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets the stop event and returns at once if no thread is running. Otherwise it waits in
        /// 20 ms slices and calls DoEvents between them, which keeps the UI thread pumping
        /// messages, including the BeginInvoke calls the ending worker posts. The event stays set
        /// until the next StartListen resets it.
        /// </summary>
        public void StopListen()
        {
            m_EventStopListenThread.Set();
            while (ListenThread != null && ListenThread.IsAlive)
            {
                WaitHandle[] ThreadStopHandles = { m_EventListenThreadStopped };
                WaitHandle.WaitAll(ThreadStopHandles, 20, true);
                System.Windows.Forms.Application.DoEvents();
            }


        }

        /// <summary>
        /// Stores the text and device type, switches mode and starts the matching send thread. If a
        /// send thread is still alive, the call is ignored, including its progStr. A mode with no
        /// case still changes _comMode but starts nothing. The send thread reads _progStr and
        /// _BloodMixer after it starts.
        /// </summary>
        public void StartSend(ComMode _newMode, string progStr, BloodMixer bloodMixer)
        {
            StopListen();

            if (SendThread == null || !SendThread.IsAlive)
            {
                _progStr = progStr;
                _BloodMixer = bloodMixer;

                m_EventStopSendThread.Reset();
                m_EventSendThreadStopped.Reset();
                
                _comMode = _newMode;
                switch (_comMode)
                {
                    case ComMode.SendConfiguration:
                        SendThread = new Thread(new ThreadStart(SendConfig));
                        SendThread.Name = "Send Configuration thread";
                        SendThread.IsBackground = true;
                        SendThread.Start();
                        break;


                    case ComMode.SendFirmware:
                        SendThread = new Thread(new ThreadStart(SendFirmware));
                        SendThread.Name = "Send Firmware thread";
                        SendThread.IsBackground = true;
                        SendThread.Start();
                        break;

                    case ComMode.SendCommand:
                        SendThread = new Thread(new ThreadStart(SendCommand));
                        SendThread.Name = "Send command thread";
                        SendThread.IsBackground = true;
                        SendThread.Start();
                        // Only the command send blocks the caller: it waits up to 3000 ms for the
                        // thread to signal that it has stopped, then returns either way.
                        m_EventSendThreadStopped.WaitOne(3000, false);
                        break;
                }
            }
        }


        /// <summary>
        /// Same wait-and-pump pattern as StopListen, for the send thread.
        /// </summary>
        public void StopSend()
        {
            m_EventStopSendThread.Set();
            while (SendThread != null && SendThread.IsAlive)
            {
                WaitHandle[] ThreadStopHandles = { m_EventSendThreadStopped };
                WaitHandle.WaitAll(ThreadStopHandles, 20, true);
                System.Windows.Forms.Application.DoEvents();
            }
        }

 
        /// <summary>
        /// _progStr must hold exactly one character. Its code becomes the command byte of a frame
        /// with no data. For "A" (0x41) the frame is SOH, SOHINV, 0x00, 0x01, 0x41, 0x41, since the
        /// checksum is just the command. No reply is read. The status stays NotDefined unless the
        /// port fails to open.
        /// </summary>
        private void SendCommand()
        {
            if (_serialport == null || _progStr == null || _progStr.Length != 1)
            {
                // Each early exit must still set the Stopped event, because StartSend is waiting
                // on it for up to three seconds.
                Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateSendConfigurationCompleted, SendStatus.Fail); 
                m_EventSendThreadStopped.Set();
                return;
            }

            SendStatus _sendStatus = SendStatus.NotDefined;
            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConnectionStatusUpdate, _serialport.PortName, _serialport.BaudRate, SerialPortStatus.Sending, _comMode);        

            try
            {
                // The buffers are discarded only when this call opens the port, so bytes left over
                // from earlier use are thrown away.
                if (!_serialport.IsOpen)
                {
                    _serialport.Open();
                    _serialport.DiscardInBuffer();
                    _serialport.DiscardOutBuffer();
                }
            }
            catch
            {
                _sendStatus = SendStatus.Fail;
            }

            if (_sendStatus != SendStatus.Fail)
            {
                SendPacket((byte)_progStr[0], null, 0);
            }
            
            
            
            // The port is closed after every send, so a later listen thread can open it again.
            try
            {
                if (_serialport.IsOpen)
                {
                    
                    _serialport.Close();
                }
            }
            catch
            {
            }

            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConnectionStatusUpdate, _serialport.PortName, _serialport.BaudRate, SerialPortStatus.Idle, _comMode);
            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateSendConfigurationCompleted, _sendStatus);

            m_EventSendThreadStopped.Set();
        }

        
        
        /// <summary>
        /// For the BM550 types, each non-empty line goes out as its own ConfigurationLine frame and
        /// must be acknowledged within DefaultReadTimeout. The first line without an
        /// acknowledgement ends the loop with Fail. Other types get the whole text as raw bytes
        /// with no framing, and report BM330_OK unless Write throws. Either way, status updates and
        /// completion are posted and the Stopped event is set, even on the early exit.
        /// </summary>
        private void SendConfig()
        {
            if (_serialport == null || _progStr == null)
            {
                Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateSendConfigurationCompleted, SendStatus.Fail); 
                m_EventSendThreadStopped.Set();
                return;
            }

            SendStatus _sendStatus = SendStatus.NotDefined;
            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConnectionStatusUpdate, _serialport.PortName, _serialport.BaudRate, SerialPortStatus.Sending, _comMode);        

            try
            {
                if (!_serialport.IsOpen)
                {
                    _serialport.Open();
                    _serialport.DiscardInBuffer();
                    _serialport.DiscardOutBuffer();
                }
            }
            catch
            {
                _sendStatus = SendStatus.Fail;
            }

            if (_sendStatus != SendStatus.Fail)
            {
                switch (_BloodMixer)
                {
                    case BloodMixer.BM550:
                    case BloodMixer.BM550_1:
                        //Send each line and wait for answer
                        StringReader myreadstring = new StringReader(_progStr);
                        string line;
                        // ReadLine strips line endings, so CRLF is added back to each line sent.
                        // Empty lines are skipped and never sent.
                        while ((line = myreadstring.ReadLine()) != null)
                        {
                            if (line.Length > 0)
                            {
                                if (!SendPacketWaitAck(line + "\r\n", DefaultReadTimeout, _BloodMixer))
                                {
                                    _sendStatus = SendStatus.Fail;
                                    break;
                                }
                                Thread.Sleep(50);
                            }
                        }
                        myreadstring.Dispose();

                        // The port stays open for a fixed one-second pause after the last line,
                        // and two seconds in the raw-text case, before it is closed.
                        Thread.Sleep(1000);
                        break;

                    default:
                        //Send all in one
                        _sendStatus = SendStatus.BM330_OK;
                        // The encoding comes from CharSetHandler, not from the per-device choice
                        // in SendPacketWaitAck.
                        byte[] _writeByte = CharSetHandler.Instance.StringToBytes(_progStr);

                        try
                        {
                            _serialport.Write(_writeByte, 0, _writeByte.Length);
                        }
                        catch
                        {
                            _sendStatus = SendStatus.Fail;
                        }

                        Thread.Sleep(2000); //Just wait two seconds
                        break;
                }
            }

            try
            {
                if (_serialport.IsOpen)
                {
                    
                    _serialport.Close();
                }
            }
            catch
            {
            }

            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConnectionStatusUpdate, _serialport.PortName, _serialport.BaudRate, SerialPortStatus.Idle, _comMode);
            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateSendConfigurationCompleted, _sendStatus);

            m_EventSendThreadStopped.Set();
        }



        /// <summary>
        /// Programs firmware with two external command-line runs instead of this class's own
        /// framing. _progStr holds the firmware file path. Each run is skipped once the stop event
        /// is set, and the event is also passed to RunCommandLine. The final feedback call with a
        /// true flag is posted even when _progStr is null.
        /// </summary>
        private void SendFirmware()
        {

            if (_progStr != null)
            {

                string avrospPath = Program.AVROSPPath + @"\AVROSP.exe";

                try
                {
                    // Releases the port so the external commands below can open it by name.
                    if (_serialport.IsOpen)
                    {
                        _serialport.Close();
                    }
                }
                catch
                {
                }

                CommandLine _cmdline = new CommandLine();

                if (!m_EventStopSendThread.WaitOne(0, true))
                {
                    // Sets the port by name to 19200 baud, 8 data bits, no parity, with DTR and
                    // RTS off, before the programmer runs.
                    _cmdline.RunCommandLine(@"mode", string.Format(@" {0} Data=8 Parity=n Baud=19200 DTR=OFF RTS=OFF", _portName), true, m_EventStopSendThread);    //set port specific parameters
                }

                if (!m_EventStopSendThread.WaitOne(0, true))
                {
                    // The programmer gets a fixed device argument, the file path quoted from
                    // _progStr and the port name.
                    _cmdline.RunCommandLine(avrospPath, string.Format(@" -dATxmega128A1 -e -if""{0}"" -pf -vf -c{1}", _progStr, _portName), false, m_EventStopSendThread);
                }

            }

            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback, null, true);
        }

        
        

        /// <summary>
        /// Keeps the port open while firmware monitoring is on, and reads and discards at most one
        /// waiting byte per pass. Passes are 500 ms apart because the stop wait doubles as the
        /// delay. After a failure it retries opening on the next pass.
        /// </summary>
        private void FirmwareListeningMethod()
        {
            byte[] _temp = new byte[1];
            bool isConnectionError = false;

            while (!m_EventStopListenThread.WaitOne(500, true))
            {
                try
                {
                    if (!_serialport.IsOpen)
                    {
                        _serialport.Open();
                        _serialport.DiscardInBuffer();
                        _serialport.DiscardOutBuffer();
                        isConnectionError = false;
                        Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConnectionStatusUpdate, _serialport.PortName, _serialport.BaudRate, SerialPortStatus.Listening, _comMode);                       
                    }

                    if (_serialport.BytesToRead > 0)
                    {
                        _serialport.Read(_temp, 0, 1);
                        isConnectionError = false;
                    }
                }
                catch
                {
                    // isConnectionError makes a run of failures report Fail only once. A
                    // successful open or read clears it, so a later failure is reported again.
                    if (!isConnectionError)
                    {
                        Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConnectionStatusUpdate, _serialport.PortName, _serialport.BaudRate, SerialPortStatus.Fail, _comMode);                       
                    }
                    isConnectionError = true;
                }
            }

            try
            {
                if (_serialport.IsOpen)
                {
                    
                    _serialport.Close();
                }
            }
            catch
            {
            }

            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConnectionStatusUpdate, _serialport.PortName, _serialport.BaudRate, SerialPortStatus.Idle, _comMode);
            // Signalled last, after the port is closed and Idle is posted, so StopListen sees a
            // finished thread.
            m_EventListenThreadStopped.Set();
        }

        /// <summary>
        /// Deletes every file and subfolder under FolderName but keeps the folder itself. The first
        /// exception ends the whole call quietly and leaves the rest in place.
        /// </summary>
        private void clearFolder(string FolderName)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(FolderName);

                foreach (FileInfo fi in dir.GetFiles())
                {
                    fi.Delete();
                }

                foreach (DirectoryInfo di in dir.GetDirectories())
                {
                    clearFolder(di.FullName);
                    di.Delete();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Main listener for DataCollection, Configuration and FirmwareServer modes. In
        /// FirmwareServer mode it first loads firmware files from a zip archive, then starts the
        /// countdown timer. It then reads one byte per pass, feeds each byte both to a raw text
        /// buffer and to ProtocolParser, and dispatches completed frames by command byte. It waits
        /// 100 ms only on passes with no byte, and closes the port and signals Stopped when asked
        /// to stop.
        /// </summary>
        private void PortListeningMethod()
        {
            byte[] _temp = new byte[1];
            bool isReceivedByte;
            bool isConnectionError = false;
            bool isForceUpdate = false;
            _decodeState = decodeState.Soh;
            StringBuilder _packetStringBuilder = new StringBuilder();
            CharSetHandler.CharSet _charSet = CharSetHandler.Instance;

            
            // Cleared on every start, so files from an earlier server run are never served.
            firmwarefiles.Clear();
            if (_comMode == ComMode.FirmwareServer && _progStr!=null)
            {
                // _progStr here is "zip path;flag", and a flag of exactly "1" forces updates. For
                // "fw.zip;1" the archive is fw.zip and isForceUpdate is true. "fw.zip" alone has
                // one part, so the thread reports an internal error and ends.
                string[] _parts = _progStr.Split(';');
                if (_parts.Length < 2)
                {
                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback, "Internal Error", true);
                    m_EventListenThreadStopped.Set();
                    return;
                }

                string zipfile = _parts[0];
                isForceUpdate = _parts[1]=="1";

                // Server mode raises the baud rate on the existing port object, and the change
                // stays for later use of this handler.
                _serialport.BaudRate = 115200;
                string extractPath = string.Format(@"{0}{1}", Program.SystemFilePath, @"\Firmware\");
                // The subfolder name is "archive_" plus hours, minutes, seconds and milliseconds,
                // so repeated runs extract to different folders.
                string archivefolder = string.Format(@"{0}{1}", "archive_", DateTime.Now.ToString("HH_mm_ss_fff"), @"\");
                bool _result = true;
                try
                {
                    ReadOptions opt = new ReadOptions { StatusMessageWriter = null };
                    using (ZipFile zip = Ionic.Zip.ZipFile.Read(zipfile, opt))
                    {
                        zip.ExtractAll(extractPath + archivefolder);
                    }

                    DirectoryInfo dir = new DirectoryInfo(extractPath + archivefolder);
                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback, "Reading File:\r\n", false);
                    // Only files directly in the extracted folder are read. The first file whose
                    // init fails stops the loop and aborts the whole server start.
                    foreach (FileInfo fi in dir.GetFiles())
                    {
                        FirmwareFile _firmwarefile = new FirmwareFile();
                        if (_firmwarefile.init(fi.FullName))
                        {
                            // Versions are printed with two decimals and an en-US culture, so 1.5
                            // shows as "1.50" with a dot whatever the system locale.
                            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback, string.Format("FileType {0}, Version {1}\r\n", _firmwarefile.fileType.ToString(), _firmwarefile.version_float.ToString("0.00", CultureInfo.GetCultureInfo("en-US"))), false);
                            firmwarefiles.Add(_firmwarefile);
                        }
                        else
                        {
                            _result = false;
                            break;
                        }
                    }
                    
                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback, string.Format("Waiting for BioMixer to connect...\r\n"),false);
                }
                catch (Exception)
                {
                    _result = false;
                }
                
                // The whole Firmware folder is emptied whether or not loading worked, including
                // any other extracted folders in it.
                clearFolder(extractPath);

                if(!_result){
                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback, string.Format("Aborting: Failed to parse file: {0}\r\n",zipfile), true);
                    m_EventListenThreadStopped.Set();
                    return;
                }
            }
            
            // AutoReset fires _timer_Elapsed every 10 ms on a timer thread. That is the tick unit
            // for the 50-tick half-second timeouts.
            _PacketTimeOutTmr = new System.Timers.Timer(10);
            _PacketTimeOutTmr.AutoReset = true;
            _PacketTimeOutTmr.Elapsed += new System.Timers.ElapsedEventHandler(_timer_Elapsed);
            _PacketTimeOutTmr.Start();


            // The stop event is polled without waiting here. The only delay is the 100 ms wait at
            // the end of a pass with no byte, so a burst of bytes is read back to back.
            while (!m_EventStopListenThread.WaitOne(0, true)) 
            {
                isReceivedByte = false;


                //Listen on port and wait for characters
                try
                {
                    if (!_serialport.IsOpen)
                    {
                        _serialport.Open();
                        _serialport.DiscardInBuffer();
                        _serialport.DiscardOutBuffer();
                        isConnectionError = false;
                        Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConnectionStatusUpdate, _serialport.PortName, _serialport.BaudRate, SerialPortStatus.Listening, _comMode);                       
                    }

                    // Exactly one byte is read per pass, and only when one is already waiting, so
                    // Read does not block on the read timeout.
                    if (_serialport.BytesToRead > 0)
                    {
                        _serialport.Read(_temp, 0, 1);
                        isReceivedByte = true;
                        isConnectionError = false;
                    }
                }
                catch
                {
                    if (!isConnectionError)
                    {
                        Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConnectionStatusUpdate, _serialport.PortName, _serialport.BaudRate, SerialPortStatus.Fail, _comMode);                       
                    }
                    isConnectionError = true;
                }

                // Zero means no byte for about half a second, or none yet since the timer started.
                // The parser is then reset, so a broken frame cannot swallow the next one. Raw
                // text collected since the last gap is posted as configuration text only when it
                // starts with "$01". It is cleared either way, so each burst is looked at once.
                if (PacketTimeout == 0)
                {
                    _decodeState = decodeState.Soh;
                    if (_packetStringBuilder.Length > 0)
                    {
                        if (_packetStringBuilder.ToString().StartsWith("$01"))
                        {
                            //Received Configuration message from BioMixer 
                            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConfigurationCollected, _packetStringBuilder.ToString());
                        }
                        _packetStringBuilder.Clear();
                    }
                }

                if (isReceivedByte)
                {
                    PacketTimeout = 50;     //half a second
                    // Every byte goes into the text buffer whatever the frame state, so plain-text
                    // configuration messages and framed packets come through the same reader.
                    _packetStringBuilder.Append(_charSet.BytesToString(_temp, 0, 1));
                    BmPacket _Bmp = ProtocolParser(_temp[0]);
                    if (_Bmp != null)
                    {
                        switch (_Bmp.Command)
                        {
                            /*PROTOCOL VERSION FILE COMMAND*/
                            case (byte)BmCommand.FirmwareVersion: //0
                                // RawData[0] is the requested file type. The whole data block goes
                                // on, so SendVersionBM550 can read the device's own version bytes
                                // from it.
                                if (_Bmp.RawData.Length != 0)
                                {
                                    _Bmp._BloodMixer = BloodMixer.BM550;
                                    SendVersionBM550((COM_FTYPE)(_Bmp.RawData[0]), _Bmp.RawData,isForceUpdate);
                                }
                                break;
                            /*PACKET REQUEST FILE COMMAND*/
                            case (byte)BmCommand.DataRequest: //1
                                // RawData[0] is the file type and RawData[1..2] the block number,
                                // low byte first. For data bytes 5, 0x2C, 0x01 the request is type
                                // 5, block 0x2C + 1 * 256 = 300.
                                if (_Bmp.RawData.Length > 2)
                                {
                                    _Bmp._BloodMixer = BloodMixer.BM550;
                                    SendFirmwareBM550((COM_FTYPE)(_Bmp.RawData[0]), (ushort)(_Bmp.RawData[1] + (_Bmp.RawData[2] * 256)));
                                }
                                break;

                            /*BM330 PACKET - with sendername and data*/
                            case (byte)BmCommand.DonationRecord: //'A'
                                // At least 8 data bytes are needed: the first 8 are the sender
                                // name and the rest is the record text. SeqNo is set to 0 so that
                                // resend detection compares only name and text.
                                if (_Bmp.RawData.Length > 7)
                                {
                                    _Bmp._BloodMixer = BloodMixer.BM330;

                                    _Bmp.SenderName = _charSet.BytesToString(_Bmp.RawData, 0, 8);
                                    _Bmp.DataField = _charSet.BytesToString(_Bmp.RawData, 8, _Bmp.RawData.Length - 8);
                                    _Bmp.SeqNo = 0;

                                    handleDataCollectionPacket(_Bmp);
                                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegatePacketCollected, _Bmp);
                                }
                                break;

                            /*BM330 1.0 PACKET - with sendername and data*/
                            case (byte)BmCommand.DonationRecord1: //'B'
                                if (_Bmp.RawData.Length > 7)
                                {
                                    _Bmp._BloodMixer = BloodMixer.BM330_1;

                                    // Both parts are decoded as ISO-8859-1 by way of UTF-8.
                                    // Converting the bytes to UTF-8 and decoding them as UTF-8
                                    // gives the same characters as decoding Latin-1 directly.
                                    byte[] result = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding("iso-8859-1"), System.Text.Encoding.UTF8, _Bmp.RawData, 0, 8);
                                    _Bmp.SenderName = System.Text.Encoding.UTF8.GetString(result, 0, result.Length);
                                    result = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding("iso-8859-1"), System.Text.Encoding.UTF8, _Bmp.RawData, 8, _Bmp.RawData.Length - 8);
                                    _Bmp.DataField = System.Text.Encoding.UTF8.GetString(result, 0, result.Length);
                                    _Bmp.SeqNo = 0;

                                    handleDataCollectionPacket(_Bmp);
                                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegatePacketCollected, _Bmp);
                                }
                                break;

                            /*CONFIG PACKET - with sendername and data*/
                            case (byte)BmCommand.Configuration: //'C'
                                // Layout: 8 name bytes, byte 8 the block count, byte 9 this
                                // block's number, then the text. The acknowledgement echoes those
                                // first 10 bytes. It is sent only when SegmentedConfBuilder
                                // accepts the block as new or as a repeat of the last one.
                                if (_Bmp.RawData.Length >= 10)
                                {
                                    _Bmp._BloodMixer = BloodMixer.BM330_1;
                                    byte[] result = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding("iso-8859-1"), System.Text.Encoding.UTF8, _Bmp.RawData, 0, 8);
                                    _Bmp.SenderName = System.Text.Encoding.UTF8.GetString(result, 0, result.Length);
                                    _Bmp.BlockCount = _Bmp.RawData[8];
                                    _Bmp.Block = _Bmp.RawData[9];
                                    result = System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding("iso-8859-1"), System.Text.Encoding.UTF8, _Bmp.RawData, 10, _Bmp.RawData.Length - 10);
                                    _Bmp.DataField = System.Text.Encoding.UTF8.GetString(result, 0, result.Length);

                                    if (SegmentedConfBuilder(_Bmp) == true)
                                    {
                                        SendACK(_Bmp.Command, _Bmp.RawData.Take(10).ToArray());
                                    }
                                }
                                break;

                            /*BM550 DONATION RECORD PACKET*/
                            case (byte)BmCommand.DonationRecord550: //'F'
                                // packetDecoder fills the packet's fields. Only a decode that
                                // reports success is logged, acknowledged and posted.
                                if (packetDecoder.decodeDataCollectionFromBM550(_Bmp))
                                {
                                    handleDataCollectionPacket(_Bmp);
                                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegatePacketCollected, _Bmp);
                                }
                                break;

                            case (byte)BmCommand.UpdateRealTimeStatus550: //'G'
                                _Bmp._BloodMixer = BloodMixer.BM550;
                                // No length check is made here. A null result from the decoder
                                // means nothing is posted.
                                RealTimeStatus _r = packetDecoder.decodeRealTimeDataFromBM550(_Bmp);
                                if (_r != null)
                                { 
                                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateupdateRealTimeViewer, _r);
                                }
                                break;

                            /*BM550 CONFIGURATION PACKET*/
                            case (byte)BmCommand.Configuration550:  //'H'
                                if (_Bmp.RawData.Length >= 10)
                                {
                                    _Bmp._BloodMixer = BloodMixer.BM550;
                                    // Unlike the 'C' case, the name and text are decoded as UTF-8
                                    // directly.
                                    _Bmp.SenderName = System.Text.Encoding.UTF8.GetString(_Bmp.RawData, 0, 8);
                                    _Bmp.BlockCount = _Bmp.RawData[8];
                                    _Bmp.Block = _Bmp.RawData[9];
                                    _Bmp.DataField = System.Text.Encoding.UTF8.GetString(_Bmp.RawData, 10, _Bmp.RawData.Length - 10);

                                    if (SegmentedConfBuilder(_Bmp) == true)
                                    {
                                        SendACK(_Bmp.Command, _Bmp.RawData.Take(10).ToArray());
                                    }
                                }
                                break;
                            // Any other command byte is ignored.
                            default:
                                _Bmp = null;
                                break;
                        }
                    }
                    // Skips the 100 ms wait after a byte, so the next byte is read straight away.
                    continue;
                }

                // Waits up to 100 ms or until stop is requested, whichever comes first.
                m_EventStopListenThread.WaitOne(100, true);
            }

            try
            {
                if (_serialport.IsOpen)
                {
                    
                    _serialport.Close();
                }
            }
            catch
            {
            }

            // The timer is stopped only after the loop ends, so the timeouts keep counting down
            // for the whole listen session.
            _PacketTimeOutTmr.Stop();
            _PacketTimeOutTmr.Dispose();

            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConnectionStatusUpdate, _serialport.PortName, _serialport.BaudRate, SerialPortStatus.Idle, _comMode);
            m_EventListenThreadStopped.Set();

        }

        /// <summary>
        /// Resends are recognised by sender name. A first record from a sender is logged, stored
        /// and acknowledged. One equal in name, text and SeqNo to the stored one is acknowledged
        /// again without logging. A different record is logged and replaces the stored one.
        /// Whenever LogToFile returns false, nothing is stored and no acknowledgement is sent. The
        /// acknowledgement echoes the 8 name bytes.
        /// </summary>
        private void handleDataCollectionPacket(BmPacket _Bmp)
        {
            BmPacket _myPacket = ReceivedPackets.Where(m => m.SenderName == _Bmp.SenderName).ToList().FirstOrDefault();
            if (_myPacket == null)
            {
                if (DonationFileHandler.LogToFile(_Bmp))
                {
                    ReceivedPackets.Add(_Bmp);
                    SendACK(_Bmp.Command, _Bmp.RawData.Take(8).ToArray());
                }
            }
            else
            {
                if (_myPacket.SenderName == _Bmp.SenderName && _myPacket.DataField == _Bmp.DataField && _myPacket.SeqNo == _Bmp.SeqNo)
                {
                    SendACK(_Bmp.Command, _Bmp.RawData.Take(8).ToArray());
                }
                else
                {
                    if (DonationFileHandler.LogToFile(_Bmp))
                    {
                        ReceivedPackets.Remove(_myPacket);
                        ReceivedPackets.Add(_Bmp);

                        //send  ack
                        SendACK(_Bmp.Command, _Bmp.RawData.Take(8).ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Consumes one byte per call and returns a clone of the packet when its checksum matches,
        /// otherwise null. Example: SOH, SOHINV, 0x00, 0x03, command 0x41, data 0x10 and 0x20, then
        /// checksum 0x71. Length 3 means one command byte plus 2 data bytes, and 0x41 + 0x10 + 0x20
        /// = 0x71.
        /// </summary>
        BmPacket ProtocolParser(byte ReadByte)
        {
            switch (_decodeState)
            {
                case decodeState.Soh:
                    if (ReadByte == CtrlChars.SOH)
                    {
                        _decodeState = decodeState.SohInv;
                    }
                    break;

                case decodeState.SohInv:
                    // A fresh packet is made for every frame candidate, so a clone returned
                    // earlier does not share its data arrays with the next frame.
                    _BmPacket = new BmPacket();
                    if (ReadByte == CtrlChars.SOHINV)
                    {
                        
                        _decodeState = decodeState.LengthHigh;
                    }
                    else
                    {
                        _decodeState = decodeState.Soh;
                    }
                    break;

                case decodeState.LengthHigh:
                    // The length is big-endian: bytes 0x01 then 0x02 give 258, that is one command
                    // byte and 257 data bytes.
                    _BmPacket.PacketLength = (ushort)(ReadByte << 8);
                    _decodeState = decodeState.LengthLow;
                    break;

                case decodeState.LengthLow:
                    _BmPacket.PacketLength += ReadByte;
                    // A length of 0 or 1 drops the frame, so every accepted frame carries at least
                    // one data byte. RawData gets PacketLength - 1 slots for the data that follows
                    // the command.
                    if (_BmPacket.PacketLength > 1) //the configuration command packet is checked once its command is read
                    {
                        _BmPacket.RawData = new byte[_BmPacket.PacketLength - 1];
                        _decodeState = decodeState.Cmd;
                    }
                    else
                    {
                        _decodeState = decodeState.Soh;
                    }
                    break;

                case decodeState.Cmd:
                    // A Configuration frame needs length 4 or more, that is at least 3 data bytes.
                    // The listener itself later needs 10.
                    if (ReadByte == (byte)BmCommand.Configuration && _BmPacket.PacketLength <= 3) //different check for configuration command packet
                    {
                        _decodeState = decodeState.Soh;
                        break;
                    }
                    _BmPacket.Command = ReadByte;
                    // The checksum starts from the command byte, as SendPacket does, and each data
                    // byte is then added.
                    _BmPacket.crc = ReadByte;
                    ByteCtr = 0;
                    _decodeState = decodeState.DataField;
                    break;

                case decodeState.DataField:
                    _BmPacket.RawData[ByteCtr++] = ReadByte;
                    _BmPacket.crc += ReadByte;
                    // Once PacketLength - 1 data bytes are stored, the next byte is taken as the
                    // checksum.
                    if (ByteCtr >= (_BmPacket.PacketLength - 1))
                    {
                        _decodeState = decodeState.Crc;
                    }
                    break;

                case decodeState.Crc:
                    // The state goes back to Soh before the check, so the next byte starts a new
                    // frame search whatever the result.
                    _decodeState = decodeState.Soh;
                    if (ReadByte == _BmPacket.crc)
                    {
                        return (_BmPacket.Clone());
                    }
                    else
                    {
                        // A bad checksum is answered with a NACK only for ConfigurationLine
                        // frames. Other bad frames are dropped without a reply.
                        if (_BmPacket.Command == (byte)BmCommand.ConfigurationLine)
                        {
                            SendNACK(_BmPacket.Command);
                        }
                    }
                    break;

                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Appends configuration blocks in order and posts the full text after the last one. It
        /// returns true when the block should be acknowledged. With BlockCount 3, blocks 1, 2 and 3
        /// are appended and the text is posted at 3. A repeat of block 3 returns true without
        /// appending. A repeat of block 2, or a jump from block 1 to block 3, returns false and
        /// gets no acknowledgement. Block 1, or a block arriving after the segment timeout has run
        /// out, starts over.
        /// </summary>
        private bool SegmentedConfBuilder(BmPacket _Bmp)
        {
            if (SegmentTimeout == 0 || _Bmp.Block == 1)
            {
                ExpectedBlock = 1;
                SegmentedConf = "";
            }
            // Refreshed on every block, accepted or not, so a transfer stays open while blocks
            // keep arriving within half a second.
            SegmentTimeout = 50;     //half a second

            if (ExpectedBlock == _Bmp.Block)
            {
                SegmentedConf += _Bmp.DataField;
                ExpectedBlock++;
                if (_Bmp.Block == _Bmp.BlockCount)
                {
                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateConfigurationCollected, SegmentedConf);
                }
                return true;
            }
            else if ((ExpectedBlock - 1) == _Bmp.Block)
            {
                //same conf already received. just resend ack
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs on a timer thread every 10 ms. Both counters stop at zero and never go negative.
        /// </summary>
        void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (PacketTimeout > 0)
            {
                PacketTimeout--;
            }

            if (SegmentTimeout > 0)
            {
                SegmentTimeout--;
            }
        }

        /// <summary>
        /// Reads bytes through ProtocolParser until it gets a frame whose single data byte is ACK.
        /// Such a frame is 7 bytes long (SOH, SOHINV, 0x00, 0x02, command, ACK, checksum), so it
        /// fits in the 8-byte limit. A read timeout throws, which ends the wait and returns false.
        /// The ReadTimeout set here stays on the port afterwards.
        /// </summary>
        private bool WaitForAck(int _ReadTimeout)
        {
            try
            {
                _serialport.ReadTimeout = _ReadTimeout;
                byte[] _TempByte = new byte[1];

                _decodeState = decodeState.Soh;
                for (int ctr = 0; ctr < 8; ctr++)        //just read 8 bytes so if any random byte is sent, not "killing" the process
                {
                    _serialport.Read(_TempByte, 0, 1);
                    BmPacket _bmp = ProtocolParser(_TempByte[0]);
                    if (_bmp != null)
                    {
                        if (_bmp.RawData.Length == 1 && _bmp.RawData[0] == CtrlChars.ACK)
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Only BloodMixer.BM550 gets UTF-8. Every other type, BM550_1 included, is encoded with
        /// code page 28591. The bytes are framed as ConfigurationLine, and the result is whether an
        /// acknowledgement arrived in time.
        /// </summary>
        private bool SendPacketWaitAck(string _data, int _ReadTimeout, BloodMixer _BloodMixer)
        {
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(28591); //Latin-1/western european
            switch (_BloodMixer)
            {
                case BloodMixer.BM550:
                    enc = System.Text.Encoding.UTF8;
                    break;
                case BloodMixer.BM330:
                case BloodMixer.BM330_1:
                    break;
            }
            
            byte[] _data_bytes = enc.GetBytes(_data);
            SendPacket((byte)BmCommand.ConfigurationLine, _data_bytes, _data_bytes.Length);
            return WaitForAck(_ReadTimeout);
        }

        /// <summary>
        /// Writes a frame in four pieces: the header with a big-endian length of 1 + datacount, the
        /// command, the data and the checksum. The checksum is a byte sum that wraps at 256. For
        /// command 0x43 with data 0xF0, 0x20 the sum 0x153 is sent as 0x53, and the length bytes
        /// are 0x00, 0x03. _data is read only when datacount &gt; 0, so it may be null for a
        /// command-only frame. Write errors are swallowed, so callers cannot tell whether the frame
        /// went out.
        /// </summary>
        private void SendPacket(byte _cmd, byte[] _data, int datacount)
        {
            byte crc = _cmd;        //init crc value as command
            ushort byteCount = (ushort)(1 + datacount);         // 1 command byte + number of data bytes

            try
            {
                _serialport.Write(new byte[4]
                {
                            CtrlChars.SOH, 
                            CtrlChars.SOHINV, 
                            (byte)((byteCount >> 8) & 0xFF),  
                            (byte)(byteCount & 0xFF)
                }, 0, 4);

                _serialport.Write(new byte[]
                        {
                            _cmd      
                        }, 0, 1);    

                for (int i = 0; i < datacount; i++)
                {
                    crc += _data[i];
                }

                if (datacount > 0)
                {
                    _serialport.Write(_data, 0, datacount);
                }
                
                _serialport.Write(new byte[1]
                {
                    crc
                }, 0, 1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds a trailing LF if the line lacks one, writes it through CharSetHandler without
        /// framing, and returns false only when Write throws.
        /// </summary>
        private bool SendLine(string line)
        {
            CharSetHandler.CharSet cs = CharSetHandler.Instance;
            if (!line.EndsWith("\n"))
            {
                line += "\n";
            }

            byte[] _writeByte = cs.StringToBytes(line);
            try
            {
                _serialport.Write(_writeByte, 0, _writeByte.Length);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Answers a version request. RawData holds the device's 4 version bytes per file type at
        /// offset type * 4 + 1, so type 2 reads bytes 9 to 12. The reply starts with the requested
        /// type, followed by 4 bytes per requested type: zeros when the server has no file, a fixed
        /// four-byte value when updates are forced, or else the server file's version bytes. It is
        /// sent with OK only when at least one type had a server file.
        /// </summary>
        private void SendVersionBM550(COM_FTYPE type, byte[] RawData, bool forceUpdate)
        {
            ByteData _data;
            StringBuilder sb = new StringBuilder();
            List<COM_FTYPE> fileTypes = new List<COM_FTYPE>();
            List<MixerFile> mixerFiles = new List<MixerFile>();
            int validCount=0;
            int _dataPosCount=0;

            foreach (COM_FTYPE ft in Enum.GetValues(typeof(COM_FTYPE)))
            {
                switch (ft)
                { 
                    case COM_FTYPE.MAX:
                    case COM_FTYPE.ALL:
                        break;
                    default:
                        int dataCount = ((int)ft) * 4 + 1;
                        // A type is used only when all 4 of its bytes are present, so a short
                        // request simply yields fewer device versions.
                        if (RawData.Length > dataCount + 3)
                        {
                            MixerFile _mf = new MixerFile(ft, RawData[dataCount], RawData[dataCount + 1], RawData[dataCount + 2], RawData[dataCount + 3]);
                            mixerFiles.Add(_mf);
                        }
                        break;
                }
            }
            
            if (type == COM_FTYPE.ALL)
            {
                foreach (COM_FTYPE ft in Enum.GetValues(typeof(COM_FTYPE)))
                { 
                    switch (ft)
                    { 
                        case COM_FTYPE.MAX:
                        case COM_FTYPE.ALL:
                            break;
                        default:
                            fileTypes.Add(ft);
                            break;
                    }
                }
                // The buffer has room for every enum value, MAX and ALL included, but only the
                // listed types are filled. _dataPosCount, not the buffer size, sets how many bytes
                // are sent.
                _data = new ByteData((uint)(Enum.GetValues(typeof(COM_FTYPE)).Length * 4 + 1));
            }
            else
            {
                fileTypes.Add(type);
                // 5 bytes: the type byte plus one 4-byte version.
                _data = new ByteData(5);
            }

            _data.data[_dataPosCount++] = (Byte)type;
            bool isUpToDate = true;

            sb.Append(string.Format("BioMixer Connected!\r\n"));

            foreach (COM_FTYPE ft in fileTypes)
            {
                var _firmwarefiles = firmwarefiles.Where(c => c.fileType == ft && c.isInitiated == true);
                var _mixerFiles = mixerFiles.Where(c => c.fileType == ft);
                
                var _fwFile = _firmwarefiles.ToList().FirstOrDefault();
                var _mixerFile = _mixerFiles.ToList().FirstOrDefault();
                if (_fwFile == null)
                {
                    _data.data[_dataPosCount++] = 0;
                    _data.data[_dataPosCount++] = 0;
                    _data.data[_dataPosCount++] = 0;
                    _data.data[_dataPosCount++] = 0;
                }
                else
                {
                    // When the server has a file of this type but the device reported no version
                    // for it, the whole reply is abandoned with an error message and nothing is
                    // sent.
                    if(_mixerFile == null)
                    {
                        Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback, "Error - Unknown request!\r\n", false);
                        return;
                    }

                    validCount++;

                    // Forcing sends the fixed bytes in place of the server version, and the "is
                    // updated" line is not printed.
                    if (forceUpdate)
                    {
                        _data.data[_dataPosCount++] = 10;
                        _data.data[_dataPosCount++] = 215;
                        _data.data[_dataPosCount++] = 35;
                        _data.data[_dataPosCount++] = 60;

                        sb.Append(string.Format("BioMixer checking file: {0}, version={1}. Force update\r\n", ft.ToString(), _fwFile.version_float.ToString("0.00", CultureInfo.GetCultureInfo("en-US"))));
                        isUpToDate = false;
                    }
                    else
                    {
                        // This comparison only chooses the message and the isUpToDate flag. The
                        // server's own version bytes are sent in both cases.
                        if (_mixerFile.version_float >= _fwFile.version_float)
                        {
                            sb.Append(string.Format("BioMixer {0} already at version {1} - No upgrade needed\r\n", ft.ToString(), _mixerFile.version_float.ToString("0.00", CultureInfo.GetCultureInfo("en-US"))));
                        }
                        else
                        {
                            isUpToDate = false;
                        }
                        ByteData _verData = _fwFile.getVersion();
                        _data.data[_dataPosCount++] = _verData.data[0];
                        _data.data[_dataPosCount++] = _verData.data[1];
                        _data.data[_dataPosCount++] = _verData.data[2];
                        _data.data[_dataPosCount++] = _verData.data[3];
                    }
                }
            }

            if (isUpToDate)
            {
                sb.Append(string.Format("\r\nBioMixer is updated!\r\n"));
            }
            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback, sb.ToString() + "\r\n", false);
            if (validCount > 0)
            {
                SendPacket(STSChars.OK, _data.data, _dataPosCount);
            }
        }

        /// <summary>
        /// Serves one firmware block on request. An unknown type is answered with a Fail status and
        /// one zero byte. A null block from getBlock is answered with nothing at all.
        /// </summary>
        private void SendFirmwareBM550(COM_FTYPE type, ushort block)
        {
            // The first initialised file of the requested type is served. Duplicates of that type
            // are never used.
            FirmwareFile _firmwareFile = firmwarefiles.Where(c => c.fileType == type && c.isInitiated == true).ToList().FirstOrDefault();
            if (_firmwareFile == null)
            {
                Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback, string.Format("Rejected {0}, block {1} (no such file)\r\n", type.ToString(), block.ToString()), false);
                SendPacket(STSChars.Fail, new byte[1] { 0 }, 1);
                return;
            }
            // The count sent comes from the ByteData that getBlock returns, not from a fixed block
            // size.
            ByteData _data = _firmwareFile.getBlock(type,block);
            if (_data != null)
            {
                Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateCommandLineFeedback, string.Format("Sending {0}, block {1}\r\n", type.ToString(), block.ToString()), false);
                SendPacket(STSChars.OK, _data.data, (int) _data.count);
            }
        }

        /// <summary>
        /// Echoes the given bytes and then one ACK byte under the same command. For a donation
        /// record that means 8 name bytes plus ACK: 9 data bytes, length field 10.
        /// </summary>
        private void SendACK(byte _cmd, byte[] _data)
        {
            byte[] _bytesToSend = new byte[_data.Length + 1];
            for (int i = 0; i < _data.Length; i++)
            {
                _bytesToSend[i] = _data[i];
            }
            _bytesToSend[_bytesToSend.Length - 1] = CtrlChars.ACK;
            SendPacket(_cmd, _bytesToSend, _bytesToSend.Length);
        }

        /// <summary>
        /// A one-byte NACK payload under the command that failed its checksum.
        /// </summary>
        private void SendNACK(byte _cmd)
        {
            SendPacket(_cmd, new byte[] { CtrlChars.NACK }, 1);
        }
    }
}
