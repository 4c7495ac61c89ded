/*
 * Declares the delegate signatures and enums shared by the program, covering connection,
 * port-count, file-sync and UDP-server status, collected packets and configurations, real-time
 * status and send results. It also names the communication modes, mixer models, donation progress
 * stages, file actions, user prompts and firmware file types. None of it holds state or logic.
 */
using TelmeTec;
using System.IO.Ports;
using System;

namespace BmCom
{
    #region Delegates
    public delegate void DelegateConnectionStatusUpdate(String comPort, int baudrate, SerialPortStatus SpStatus, ComMode _comMode);
    public delegate void DelegateCOMportCountChanged(String status);
    public delegate void DelegateFileSynchStatus(String str);
    public delegate void DelegateupdateRealTimeViewer(RealTimeStatus _RealTimeStatus);
    public delegate void DelegatePacketCollected(BmPacket _BmPacket);
    public delegate void DelegateConfigurationCollected(String confStr);
    public delegate void DelegateSendConfigurationCompleted(SendStatus _SendStatus);
    public delegate void DelegateCloseSplashScreen();
    public delegate void DelegateCommandLineFeedback(String str, bool Completed);
    public delegate void DelegateUdpServerStatusUpdate(int port, bool running);
    #endregion

    public enum ComMode { DataCollection, Configuration, SendConfiguration, MonitorFirmwarePort, SendFirmware,FirmwareServer, SendCommand }
    /// <summary>
    /// Fail is pinned at -1, so Listening, Sending and Idle take 0, 1 and 2.
    /// </summary>
    public enum SerialPortStatus { Fail = -1, Listening, Sending, Idle }
    public enum BloodMixer { None = -1, BM330, BM330_1, BM550, BM550_1 }
    public enum DONATION_PROGRESSMODE { IDLE, DISINFECTION, SCAN, SCAN_BEFORE, START, TARE, DONATE, PAUSE, COMPLETE, SCAN_AFTER, STORE, FINALIZE, UNKNOWN }
    /// <summary>
    /// Fail is -1, so NotDefined is 0 and the two OK results are 1 and 2.
    /// </summary>
    public enum SendStatus { Fail=-1,NotDefined,BM330_OK,BM330_NEW_OK}
    public enum FileActions { Append, Move }
    public enum UserQuestion { None = -1, AskIfOK, Notify }

    public enum COM_FTYPE
    {
        MXR_BOOT,
        MXR_MAIN,
        DSP_BOOT,
        DSP_MAIN,
        /// <summary>
        /// MAX takes the value 4, the count of file types before it, while ALL is set apart at
        /// 0xFF.
        /// </summary>
        MAX,
        ALL=0xFF
    }
}
