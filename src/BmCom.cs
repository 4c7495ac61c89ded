/*
 * Loads and saves the program's settings, translates between device bytes and text, and
 * coordinates the serial-port handlers that share those settings. BmComApp is a singleton that
 * reads one XML settings file, trying the newest parameter-set schema first and older ones in
 * turn, and copies what it finds into a single shared version 6 object. CharSetHandler builds a
 * byte-to-character table from Charset.txt once and uses it for bytes 128 and above. ComHandler
 * builds five port handlers from BmComApp's current values and, on each mode change, stops the
 * handlers that hold the needed port, optionally asking the user first, then starts the handler
 * for the new mode and restarts any others whose port is free.
 */
using System;
using net.gartaren.BmCom;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Windows.Forms;
using Ionic.Zip;

namespace BmCom
{
    public sealed class BmComApp
    {
        #region Parameter Set Versions
        /// <summary>
        /// Oldest settings schema; each later version repeats every field and adds some.
        /// XmlSerializer names the root element after the class, so a file is only read back by the
        /// class that wrote it.
        /// </summary>
        public class ParameterSetVersion1
        {
            public string FileHistory;

            public string DataCollectionPort;
            /// <summary>
            /// XmlSerializer constructs the object before filling it, so this initializer value
            /// stays when the element is absent from the file.
            /// </summary>
            public int DataCollectionBaudRate = 9600;
            public string DataCollectionLogPath;
            public string DataCollectionSynchPath;
            public string DataCollectionFileExtension = ".bcd";

            public string ConfigPort;
            public int ConfigBaudRate = 9600;

            public string FirmwarePort;
            public int FirmwareBaudRate = 19200;
            public string FirmwarePath;

            public int DefaultBioMixer;

            public bool FirmwareEnabled;

            public string WindowGeometry = "";
        }

        /// <summary>
        /// Adds Culture, AutomaticRealTimeMonitor and ChildWindowsGeometry to version 1.
        /// </summary>
        public class ParameterSetVersion2
        {
            public string FileHistory;

            public string DataCollectionPort;
            public int DataCollectionBaudRate = 9600;
            public string DataCollectionLogPath;
            public string DataCollectionSynchPath;
            public string DataCollectionFileExtension = ".bcd";

            public string ConfigPort;
            public int ConfigBaudRate = 9600;

            public string FirmwarePort;
            public int FirmwareBaudRate = 19200;
            public string FirmwarePath;

            public int DefaultBioMixer;

            public bool FirmwareEnabled;

            public string Culture;

            public string WindowGeometry = "";

            public bool AutomaticRealTimeMonitor = true;

            public string ChildWindowsGeometry = "";
        }

        /// <summary>
        /// Adds UseOldNewLineStyle to version 2.
        /// </summary>
        public class ParameterSetVersion3
        {
            public string FileHistory;

            public string DataCollectionPort;
            public int DataCollectionBaudRate = 9600;
            public string DataCollectionLogPath;
            public string DataCollectionSynchPath;
            public string DataCollectionFileExtension = ".bcd";

            public string ConfigPort;
            public int ConfigBaudRate = 9600;

            public string FirmwarePort;
            public int FirmwareBaudRate = 19200;
            public string FirmwarePath;

            public int DefaultBioMixer;

            public bool FirmwareEnabled;

            public string Culture;

            public string WindowGeometry = "";

            public bool AutomaticRealTimeMonitor = true;

            public string ChildWindowsGeometry = "";

            public bool UseOldNewLineStyle;
        }

        /// <summary>
        /// Adds the second data collection port and its baud rate to version 3.
        /// </summary>
        public class ParameterSetVersion4
        {
            public string FileHistory;

            public string DataCollectionPort;
            public string DataCollectionPort2;
            public int DataCollectionBaudRate = 9600;
            public int DataCollectionBaudRate2 = 9600;
            public string DataCollectionLogPath;
            public string DataCollectionSynchPath;
            public string DataCollectionFileExtension = ".bcd";

            public string ConfigPort;
            public int ConfigBaudRate = 9600;

            public string FirmwarePort;
            public int FirmwareBaudRate = 19200;
            public string FirmwarePath;

            public int DefaultBioMixer;

            public bool FirmwareEnabled;

            public string Culture;

            public string WindowGeometry = "";

            public bool AutomaticRealTimeMonitor = true;

            public string ChildWindowsGeometry = "";

            public bool UseOldNewLineStyle;
        }

        /// <summary>
        /// Adds udpServerPortNumber to version 4.
        /// </summary>
        public class ParameterSetVersion5
        {
            public string FileHistory;

            public string DataCollectionPort;
            public string DataCollectionPort2;
            public int DataCollectionBaudRate = 9600;
            public int DataCollectionBaudRate2 = 9600;
            public string DataCollectionLogPath;
            public string DataCollectionSynchPath;
            public string DataCollectionFileExtension = ".bcd";

            public string ConfigPort;
            public int ConfigBaudRate = 9600;

            public string FirmwarePort;
            public int FirmwareBaudRate = 19200;
            public string FirmwarePath;

            public int DefaultBioMixer;

            public bool FirmwareEnabled;

            public string Culture;

            public string WindowGeometry = "";

            public bool AutomaticRealTimeMonitor = true;

            public string ChildWindowsGeometry = "";

            public bool UseOldNewLineStyle;

            public int udpServerPortNumber = 10000;
        }

        /// <summary>
        /// Current schema, and the only one the program writes. It adds a second file extension and
        /// two encoding names to version 5; both encodings default to ISO-8859-1.
        /// </summary>
        public class ParameterSetVersion6
        {
            public string FileHistory;

            public string DataCollectionPort;
            public string DataCollectionPort2;
            public int DataCollectionBaudRate = 9600;
            public int DataCollectionBaudRate2 = 9600;
            public string DataCollectionLogPath;
            public string DataCollectionSynchPath;
            public string DataCollectionFileExtension = ".bcd";
            public string DataCollectionFileExtension2 = ".bcd";
            public string DataCollectionFileEncoding1 = "iso-8859-1";
            public string DataCollectionFileEncoding2 = "iso-8859-1";

            public string ConfigPort;
            public int ConfigBaudRate = 9600;

            public string FirmwarePort;
            public int FirmwareBaudRate = 19200;
            public string FirmwarePath;

            public int DefaultBioMixer;

            public bool FirmwareEnabled;

            public string Culture;

            public string WindowGeometry = "";

            public bool AutomaticRealTimeMonitor = true;

            public string ChildWindowsGeometry = "";

            public bool UseOldNewLineStyle;

            public int udpServerPortNumber = 10000;
        }
        #endregion

        /// <summary>
        /// One settings object shared by the whole process. The version 6 loader always leaves it
        /// non-null, and the older loaders copy into it, so it must exist before they run.
        /// </summary>
        static ParameterSetVersion6 _ParameterSet;

        /// <summary>
        /// Every property reads or writes the shared object directly. A change stays in memory and
        /// reaches the file only when Save is called.
        /// </summary>
        public string FileHistory { get { return _ParameterSet.FileHistory; } set { _ParameterSet.FileHistory = value; } }            
        public string DataCollectionPort { get { return _ParameterSet.DataCollectionPort; } set { _ParameterSet.DataCollectionPort = value; } }
        public string DataCollectionPort2 { get { return _ParameterSet.DataCollectionPort2; } set { _ParameterSet.DataCollectionPort2 = value; } }
        public int DataCollectionBaudRate { get { return _ParameterSet.DataCollectionBaudRate; } set { _ParameterSet.DataCollectionBaudRate = value; } }
        public int DataCollectionBaudRate2 { get { return _ParameterSet.DataCollectionBaudRate2; } set { _ParameterSet.DataCollectionBaudRate2 = value; } }
        public string DataCollectionLogPath { get { return _ParameterSet.DataCollectionLogPath; } set { _ParameterSet.DataCollectionLogPath = value; } }
        public string DataCollectionSynchPath { get { return _ParameterSet.DataCollectionSynchPath; } set { _ParameterSet.DataCollectionSynchPath = value; } }
        public string DataCollectionFileExtension { get { return _ParameterSet.DataCollectionFileExtension; } set { _ParameterSet.DataCollectionFileExtension = value; } }
        public string DataCollectionFileExtension2 { get { return _ParameterSet.DataCollectionFileExtension2; } set { _ParameterSet.DataCollectionFileExtension2 = value; } }
        public string DataCollectionFileEncoding1 { get { return _ParameterSet.DataCollectionFileEncoding1; } set { _ParameterSet.DataCollectionFileEncoding1 = value; } }
        public string DataCollectionFileEncoding2 { get { return _ParameterSet.DataCollectionFileEncoding2; } set { _ParameterSet.DataCollectionFileEncoding2 = value; } }
        public string ConfigPort { get { return _ParameterSet.ConfigPort; } set { _ParameterSet.ConfigPort = value; } }
        public int ConfigBaudRate { get { return _ParameterSet.ConfigBaudRate; } set { _ParameterSet.ConfigBaudRate = value; } }
        public string FirmwarePort { get { return _ParameterSet.FirmwarePort; } set { _ParameterSet.FirmwarePort = value; } }
        public int FirmwareBaudRate { get { return _ParameterSet.FirmwareBaudRate; } set { _ParameterSet.FirmwareBaudRate = value; } }
        public string FirmwarePath { get { return _ParameterSet.FirmwarePath; } set { _ParameterSet.FirmwarePath = value; } }
        public int DefaultBioMixer { get { return _ParameterSet.DefaultBioMixer; } set { _ParameterSet.DefaultBioMixer = value; } }
        public bool UseOldNewLineStyle { get { return _ParameterSet.UseOldNewLineStyle; } set { _ParameterSet.UseOldNewLineStyle = value; } }
        public bool FirmwareEnabled { get { return _ParameterSet.FirmwareEnabled; } set { _ParameterSet.FirmwareEnabled = value; } }
        public string WindowGeometry { get { return _ParameterSet.WindowGeometry; } set { _ParameterSet.WindowGeometry = value; } }
        public string Culture { get { return _ParameterSet.Culture; } set { _ParameterSet.Culture = value; } }
        public bool AutomaticRealTimeMonitor { get { return _ParameterSet.AutomaticRealTimeMonitor; } set { _ParameterSet.AutomaticRealTimeMonitor = value; } }
        public string ChildWindowsGeometry { get { return _ParameterSet.ChildWindowsGeometry; } set { _ParameterSet.ChildWindowsGeometry = value; } }
        public int udpServerPortNumber { get { return _ParameterSet.udpServerPortNumber; } set { _ParameterSet.udpServerPortNumber = value; } }

        /// <summary>
        /// Every schema version is read from and written to this same file name; only the root
        /// element inside the file tells the versions apart.
        /// </summary>
        private string FileName = "ParameterSetVersion1.txt";

        /// <summary>
        /// The static initializer runs the private constructor once, so the settings file is read
        /// when the class is first used.
        /// </summary>
        private static BmComApp _instance = new BmComApp();
        public static BmComApp Instance { get { return _instance; } }

        /// <summary>
        /// Each loader returns false when the file is missing or its root does not match its class.
        /// If the file is version 3, for example, the loaders for 6, 5 and 4 fail and version 3
        /// fills the shared object. If every loader fails, the defaults created by the version 6
        /// loader remain.
        /// </summary>
        private BmComApp()
        {
            // pokušati učitati sve postavke
            if (!GetParameterSetVersion6())
                if (!GetParameterSetVersion5())
                    if (!GetParameterSetVersion4())
                        if (!GetParameterSetVersion3())
                            if (!GetParameterSetVersion2())
                                GetParameterSetVersion1();

            // postavi jezik tekstova u programima
            Program.CultureNew = Culture;
        }

        #region Get Parameter Sets
        /// <summary>
        /// Must run first, because its failure path is where the shared object is created.
        /// </summary>
        private bool GetParameterSetVersion6()
        {
            bool ret = false;

            Stream reader = null;

            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ParameterSetVersion6));

                // Opening with only a FileMode gives read/write access with no sharing, so the
                // stream has to be closed before the next loader can open the same file.
                reader = File.Open(Program.SystemFilePath + FileName, FileMode.Open);

                // Throws when the root element is not ParameterSetVersion6, which is how an older
                // file moves the constructor on to the next loader.
                _ParameterSet = (ParameterSetVersion6)xmlSerializer.Deserialize(reader);

                ret = true;
            }
            catch
            {
                // A fresh object with initializer defaults. The older loaders copy into it, and
                // its values are used as they are when nothing can be read.
                _ParameterSet = new ParameterSetVersion6();
            }
            
            // Kept outside the first try so the stream is released whether or not deserializing
            // succeeded. Without this, the next loader's exclusive open of the same file would
            // fail.
            try
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Copies every version 5 field. The two file encodings and the second extension are not in
        /// version 5, so they keep their version 6 defaults.
        /// </summary>
        private bool GetParameterSetVersion5()
        {
            bool ret = false;

            Stream reader = null;

            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ParameterSetVersion5));

                reader = File.Open(Program.SystemFilePath + FileName, FileMode.Open);

                ParameterSetVersion5 _OldParameterSet = (ParameterSetVersion5)xmlSerializer.Deserialize(reader);

                _ParameterSet.FileHistory = _OldParameterSet.FileHistory;
                _ParameterSet.DataCollectionPort = _OldParameterSet.DataCollectionPort;
                _ParameterSet.DataCollectionPort2 = _OldParameterSet.DataCollectionPort2;
                _ParameterSet.DataCollectionBaudRate = _OldParameterSet.DataCollectionBaudRate;
                _ParameterSet.DataCollectionBaudRate2 = _OldParameterSet.DataCollectionBaudRate2;
                _ParameterSet.DataCollectionLogPath = _OldParameterSet.DataCollectionLogPath;
                _ParameterSet.DataCollectionSynchPath = _OldParameterSet.DataCollectionSynchPath;
                _ParameterSet.DataCollectionFileExtension = _OldParameterSet.DataCollectionFileExtension;
                _ParameterSet.ConfigPort = _OldParameterSet.ConfigPort;
                _ParameterSet.ConfigBaudRate = _OldParameterSet.ConfigBaudRate;
                _ParameterSet.FirmwarePort = _OldParameterSet.FirmwarePort;
                _ParameterSet.FirmwareBaudRate = _OldParameterSet.FirmwareBaudRate;
                _ParameterSet.FirmwarePath = _OldParameterSet.FirmwarePath;
                _ParameterSet.DefaultBioMixer = _OldParameterSet.DefaultBioMixer;
                _ParameterSet.FirmwareEnabled = _OldParameterSet.FirmwareEnabled;
                _ParameterSet.WindowGeometry = _OldParameterSet.WindowGeometry;
                _ParameterSet.Culture = _OldParameterSet.Culture;
                _ParameterSet.AutomaticRealTimeMonitor = _OldParameterSet.AutomaticRealTimeMonitor;
                _ParameterSet.ChildWindowsGeometry = _OldParameterSet.ChildWindowsGeometry;
                _ParameterSet.UseOldNewLineStyle = _OldParameterSet.UseOldNewLineStyle;
                _ParameterSet.udpServerPortNumber = _OldParameterSet.udpServerPortNumber;

                ret = true;
            }
            catch { }

            try
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Version 4 has no UDP port field, so udpServerPortNumber stays at the 10000 default set
        /// by the version 6 loader.
        /// </summary>
        private bool GetParameterSetVersion4()
        {
            bool ret = false;

            Stream reader = null;

            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ParameterSetVersion4));

                reader = File.Open(Program.SystemFilePath + FileName, FileMode.Open);

                ParameterSetVersion4 _OldParameterSet = (ParameterSetVersion4)xmlSerializer.Deserialize(reader);

                _ParameterSet.FileHistory = _OldParameterSet.FileHistory;
                _ParameterSet.DataCollectionPort = _OldParameterSet.DataCollectionPort;
                _ParameterSet.DataCollectionPort2 = _OldParameterSet.DataCollectionPort2;
                _ParameterSet.DataCollectionBaudRate = _OldParameterSet.DataCollectionBaudRate;
                _ParameterSet.DataCollectionBaudRate2 = _OldParameterSet.DataCollectionBaudRate2;
                _ParameterSet.DataCollectionLogPath = _OldParameterSet.DataCollectionLogPath;
                _ParameterSet.DataCollectionSynchPath = _OldParameterSet.DataCollectionSynchPath;
                _ParameterSet.DataCollectionFileExtension = _OldParameterSet.DataCollectionFileExtension;
                _ParameterSet.ConfigPort = _OldParameterSet.ConfigPort;
                _ParameterSet.ConfigBaudRate = _OldParameterSet.ConfigBaudRate;
                _ParameterSet.FirmwarePort = _OldParameterSet.FirmwarePort;
                _ParameterSet.FirmwareBaudRate = _OldParameterSet.FirmwareBaudRate;
                _ParameterSet.FirmwarePath = _OldParameterSet.FirmwarePath;
                _ParameterSet.DefaultBioMixer = _OldParameterSet.DefaultBioMixer;
                _ParameterSet.FirmwareEnabled = _OldParameterSet.FirmwareEnabled;
                _ParameterSet.WindowGeometry = _OldParameterSet.WindowGeometry;
                _ParameterSet.Culture = _OldParameterSet.Culture;
                _ParameterSet.AutomaticRealTimeMonitor = _OldParameterSet.AutomaticRealTimeMonitor;
                _ParameterSet.ChildWindowsGeometry = _OldParameterSet.ChildWindowsGeometry;
                _ParameterSet.UseOldNewLineStyle = _OldParameterSet.UseOldNewLineStyle;

                ret = true;
            }
            catch { }

            try
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Version 3 has no second data collection port, so DataCollectionPort2 stays null and
        /// BaudRate2 stays 9600. ComHandler's fifth handler then has no port name and is never
        /// started.
        /// </summary>
        private bool GetParameterSetVersion3()
        {
            bool ret = false;

            Stream reader = null;

            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ParameterSetVersion3));

                reader = File.Open(Program.SystemFilePath + FileName, FileMode.Open);

                ParameterSetVersion3 _OldParameterSet = (ParameterSetVersion3)xmlSerializer.Deserialize(reader);

                _ParameterSet.FileHistory = _OldParameterSet.FileHistory;
                _ParameterSet.DataCollectionPort = _OldParameterSet.DataCollectionPort;
                _ParameterSet.DataCollectionBaudRate = _OldParameterSet.DataCollectionBaudRate;
                _ParameterSet.DataCollectionLogPath = _OldParameterSet.DataCollectionLogPath;
                _ParameterSet.DataCollectionSynchPath = _OldParameterSet.DataCollectionSynchPath;
                _ParameterSet.DataCollectionFileExtension = _OldParameterSet.DataCollectionFileExtension;
                _ParameterSet.ConfigPort = _OldParameterSet.ConfigPort;
                _ParameterSet.ConfigBaudRate = _OldParameterSet.ConfigBaudRate;
                _ParameterSet.FirmwarePort = _OldParameterSet.FirmwarePort;
                _ParameterSet.FirmwareBaudRate = _OldParameterSet.FirmwareBaudRate;
                _ParameterSet.FirmwarePath = _OldParameterSet.FirmwarePath;
                _ParameterSet.DefaultBioMixer = _OldParameterSet.DefaultBioMixer;
                _ParameterSet.FirmwareEnabled = _OldParameterSet.FirmwareEnabled;
                _ParameterSet.WindowGeometry = _OldParameterSet.WindowGeometry;
                _ParameterSet.Culture = _OldParameterSet.Culture;
                _ParameterSet.AutomaticRealTimeMonitor = _OldParameterSet.AutomaticRealTimeMonitor;
                _ParameterSet.ChildWindowsGeometry = _OldParameterSet.ChildWindowsGeometry;
                _ParameterSet.UseOldNewLineStyle = _OldParameterSet.UseOldNewLineStyle;

                ret = true;
            }
            catch { }

            try
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Version 2 has no UseOldNewLineStyle field, so it stays false.
        /// </summary>
        private bool GetParameterSetVersion2()
        {
            bool ret = false;

            Stream reader = null;

            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ParameterSetVersion2));

                reader = File.Open(Program.SystemFilePath + FileName, FileMode.Open);

                ParameterSetVersion2 _OldParameterSet = (ParameterSetVersion2)xmlSerializer.Deserialize(reader);

                _ParameterSet.FileHistory = _OldParameterSet.FileHistory;
                _ParameterSet.DataCollectionPort = _OldParameterSet.DataCollectionPort;
                _ParameterSet.DataCollectionBaudRate = _OldParameterSet.DataCollectionBaudRate;
                _ParameterSet.DataCollectionLogPath = _OldParameterSet.DataCollectionLogPath;
                _ParameterSet.DataCollectionSynchPath = _OldParameterSet.DataCollectionSynchPath;
                _ParameterSet.DataCollectionFileExtension = _OldParameterSet.DataCollectionFileExtension;
                _ParameterSet.ConfigPort = _OldParameterSet.ConfigPort;
                _ParameterSet.ConfigBaudRate = _OldParameterSet.ConfigBaudRate;
                _ParameterSet.FirmwarePort = _OldParameterSet.FirmwarePort;
                _ParameterSet.FirmwareBaudRate = _OldParameterSet.FirmwareBaudRate;
                _ParameterSet.FirmwarePath = _OldParameterSet.FirmwarePath;
                _ParameterSet.DefaultBioMixer = _OldParameterSet.DefaultBioMixer;
                _ParameterSet.FirmwareEnabled = _OldParameterSet.FirmwareEnabled;
                _ParameterSet.WindowGeometry = _OldParameterSet.WindowGeometry;
                _ParameterSet.Culture = _OldParameterSet.Culture;
                _ParameterSet.AutomaticRealTimeMonitor = _OldParameterSet.AutomaticRealTimeMonitor;
                _ParameterSet.ChildWindowsGeometry = _OldParameterSet.ChildWindowsGeometry;

                ret = true;
            }
            catch { }

            try
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Version 1 has no Culture field, so Culture stays null when the constructor hands it to
        /// Program.CultureNew. AutomaticRealTimeMonitor keeps its default of true and
        /// ChildWindowsGeometry stays an empty string. The constructor ignores this loader's return
        /// value.
        /// </summary>
        private bool GetParameterSetVersion1()
        {
            bool ret = false;

            Stream reader = null;

            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ParameterSetVersion1));

                reader = File.Open(Program.SystemFilePath + FileName, FileMode.Open);

                ParameterSetVersion1 _OldParameterSet = (ParameterSetVersion1)xmlSerializer.Deserialize(reader);

                _ParameterSet.FileHistory = _OldParameterSet.FileHistory;
                _ParameterSet.DataCollectionPort = _OldParameterSet.DataCollectionPort;
                _ParameterSet.DataCollectionBaudRate = _OldParameterSet.DataCollectionBaudRate;
                _ParameterSet.DataCollectionLogPath = _OldParameterSet.DataCollectionLogPath;
                _ParameterSet.DataCollectionSynchPath = _OldParameterSet.DataCollectionSynchPath;
                _ParameterSet.DataCollectionFileExtension = _OldParameterSet.DataCollectionFileExtension;
                _ParameterSet.ConfigPort = _OldParameterSet.ConfigPort;
                _ParameterSet.ConfigBaudRate = _OldParameterSet.ConfigBaudRate;
                _ParameterSet.FirmwarePort = _OldParameterSet.FirmwarePort;
                _ParameterSet.FirmwareBaudRate = _OldParameterSet.FirmwareBaudRate;
                _ParameterSet.FirmwarePath = _OldParameterSet.FirmwarePath;
                _ParameterSet.DefaultBioMixer = _OldParameterSet.DefaultBioMixer;
                _ParameterSet.FirmwareEnabled = _OldParameterSet.FirmwareEnabled;
                _ParameterSet.WindowGeometry = _OldParameterSet.WindowGeometry;

                ret = true;
            }
            catch { }

            try
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            catch { }

            return ret;
        }
        #endregion
        
        /// <summary>
        /// Any exception is swallowed, so Save returns normally whether or not the file was
        /// written.
        /// </summary>
        public void Save()
        {
            TextWriter textWriter = null;

            try
            {
                // The runtime type is always ParameterSetVersion6, so a file migrated from an
                // older schema is rewritten with the version 6 root. On the next start the first
                // loader succeeds.
                XmlSerializer serializer = new XmlSerializer(_ParameterSet.GetType());

                // Creates the file or truncates an existing one before writing.
                textWriter = File.CreateText(Program.SystemFilePath + FileName);

                serializer.Serialize(textWriter, _ParameterSet);

                textWriter.Flush();
            }
            catch { }

            try
            {
                if (textWriter != null)
                {
                    textWriter.Close();
                    textWriter.Dispose();
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Holds one byte-to-character table, built from Charset.txt when this class is first used, for
    /// decoding and encoding bytes outside 7-bit ASCII.
    /// </summary>
    public sealed class CharSetHandler
    {
        public class CharSet
        {
            /// <summary>
            /// One table entry. The constructor keeps both the byte and the character unique across
            /// all entries.
            /// </summary>
            private class CharacterTranslation
            {
                public byte Value;
                public char Character;

                public CharacterTranslation(byte _Value, char _Character)
                {
                    Value = _Value;
                    Character = _Character;
                }
            }

            /// <summary>
            /// Searched linearly on every translated byte or character, in insertion order, which
            /// is the order of the lines in the file.
            /// </summary>
            private List<CharacterTranslation> _CharacterTranslations = new List<CharacterTranslation>();

            /// <summary>
            /// Charset.txt is read as ISO-8859-1. Only lines of the form
            /// "#&lt;byte&gt;=&lt;char&gt;" count, for example "#200='X'" maps 200 to X. Anything
            /// after ';' is a comment, and lines without '#' are ignored. A line that can't be read is
            /// skipped; a failure to read the file ends parsing, and entries already added are kept.
            /// </summary>
            public CharSet()
            {
                StreamReader _Reader = null;

                try
                {
                    // With ISO-8859-1 each byte of the file becomes exactly one character with the
                    // same code, so file bytes 128 and above arrive as single characters.
                    _Reader = new StreamReader(Program.SystemFilePath + "Charset.txt", System.Text.Encoding.GetEncoding("iso-8859-1"));

                    while (!_Reader.EndOfStream)
                    {
                        string _Line = _Reader.ReadLine();

                        // The '#' must be the first character; a line that starts with a space
                        // before '#' is ignored.
                        if (_Line.StartsWith("#"))
                        {
                            // Drops the '#' so that the byte value starts the line.
                            _Line = _Line.Remove(0, 1);

                            int _SemicolonIndex = _Line.IndexOf(';');

                            if (_SemicolonIndex >= 0)
                            {
                                // Cuts from the first ';' to the end of the line. A ';' inside the
                                // character part is cut as well, so ';' itself can't be mapped.
                                _Line = _Line.Remove(_SemicolonIndex, _Line.Length - _SemicolonIndex);
                            }

                            // For "200='='" the split gives "200", "'" and "'". The second part
                            // loses its quote and becomes empty, so '=' can't be mapped either.
                            string[] _SubStr = _Line.Split('=');

                            // A line with no '=' is skipped.
                            if (_SubStr.Length >= 2)
                            {
                                try
                                {
                                    // Convert.ToByte throws for text outside 0 to 255 or for
                                    // non-numbers, which skips the line.
                                    byte _tmpValue = Convert.ToByte(_SubStr[0].TrimEnd());
                                    // Quotes are stripped and Convert.ToChar needs exactly one
                                    // character left. "'X'" gives X and "' '" gives a space, while
                                    // "''" or "'XY'" throws and the line is skipped.
                                    char _tmpCharacter = Convert.ToChar(_SubStr[1].Trim().Replace("'", null));

                                    // ignorirati ponavljanja
                                    if (_CharacterTranslations.Where(m => (m.Character == _tmpCharacter) || (m.Value == _tmpValue)).ToList().Count == 0)
                                    {
                                        // Only reached when neither the byte nor the character is
                                        // already in the table, so the first line wins. After
                                        // "#200='X'", both "#201='X'" and "#200='Y'" are dropped.
                                        _CharacterTranslations.Add(new CharacterTranslation(_tmpValue, _tmpCharacter));
                                    }
                                }
                                catch { } // a line that can't be read is skipped; the lines after it still count
                            }
                        }
                    }
                }
                catch { }

                // Closes the file whether parsing finished or stopped on an exception.
                try
                {
                    if (_Reader != null)
                    {
                        _Reader.Close();
                        _Reader.Dispose();
                    }
                }
                catch { }
            }

            /// <summary>
            /// Decodes count bytes from startIndex. The result can be shorter than count, because
            /// high bytes with no table entry add nothing. With a table holding only 200→X, the
            /// bytes {65, 200, 201} give "AX".
            /// </summary>
            public string BytesToString(byte[] b, int startIndex, int count)
            {
                StringBuilder _StringBuilder = new StringBuilder();
                ASCIIEncoding _ASCIIEncoding = new ASCIIEncoding();

                // startIndex + count must not exceed b.Length, or indexing throws.
                for (int i = startIndex; i < (count + startIndex); i++)
                {
                    // 0-127 su standard; 128-256 treba prekonvertirati
                    if (b[i] < 128)
                    {
                        // Bytes below 128 never go through the table. If Charset.txt maps 65 to
                        // 'Z', StringToBytes turns 'Z' into 65 but this method turns 65 back into
                        // 'A'.
                        _StringBuilder.Append(_ASCIIEncoding.GetString(b, i, 1));
                    }
                    else
                    {
                        // The constructor keeps byte values unique, so at most one entry can
                        // match.
                        CharacterTranslation _TmpChar = _CharacterTranslations.Where(m => (m.Value == b[i])).ToList().FirstOrDefault();

                        if (_TmpChar != null)
                        {
                            // nevaljani bajtovi se samo preskaču
                            _StringBuilder.Append(_TmpChar.Character);
                        }
                    }
                }

                return _StringBuilder.ToString();
            }

            /// <summary>
            /// Encodes one byte per character, so the array length always equals str.Length.
            /// </summary>
            public byte[] StringToBytes(string str)
            {
                ASCIIEncoding _ASCIIEncoding = new ASCIIEncoding();
                byte[] b = new byte[str.Length];

                for (int i = 0; i < str.Length; i++)
                {
                    // The table is checked before ASCII, so a mapped character gets its table byte
                    // even when it is plain ASCII.
                    CharacterTranslation _TmpChar = _CharacterTranslations.Where(m => (m.Character == str[i])).ToList().FirstOrDefault();

                    if (_TmpChar != null)
                    {
                        b[i] = _TmpChar.Value;
                    }
                    else
                    {
                        // ASCIIEncoding replaces a character above 127 with '?', so an unmapped
                        // character such as one with an accent becomes 63 here, while
                        // BytesToString drops unmapped bytes.
                        _ASCIIEncoding.GetBytes(str, i, 1, b, i);
                    }
                }

                return b;
            }
        }

        /// <summary>
        /// Built once when the class is initialised; a later edit to Charset.txt takes effect only
        /// in a new process.
        /// </summary>
        private static CharSet _instance = new CharSet();
        public static CharSet Instance { get { return _instance; } }
    }

    /// <summary>
    /// Owns the port handlers and switches between communication modes so that no two running
    /// handlers use the same port name.
    /// </summary>
    public class ComHandler
    {
        /// <summary>
        /// Fixed positions that ChangeMode relies on: 0 first data collection port, 1 configuration
        /// port, 2 firmware monitoring and 3 firmware server (both on the firmware port), 4 second
        /// data collection port. ApplySettings must add them in this order.
        /// </summary>
        private List<BmHandler> _BmHandlers = new List<BmHandler>();
        private ComMode _ComMode;
        /// <summary>
        /// Set after the first Notify message and not reset anywhere in this class, so that message
        /// appears at most once for each ComHandler.
        /// </summary>
        private bool UserNotified;
        /// <summary>
        /// The last blood mixer passed to ChangeMode. ApplySettings passes it again when it
        /// rebuilds the handlers.
        /// </summary>
        private BloodMixer _BloodMixer = BloodMixer.None;

        /// <summary>
        /// ApplySettings stops nothing on the still-empty list, builds the handlers and applies the
        /// enum's zero mode, with Notify and no program string.
        /// </summary>
        public ComHandler()
        {
            ApplySettings();
        }

        /// <summary>
        /// The last mode that ChangeMode accepted; a refused change leaves it unchanged.
        /// </summary>
        public ComMode comMode { get { return _ComMode; } }

        /// <summary>
        /// Returns false only when the user answers anything but Yes under AskIfOK; otherwise it
        /// stops every other running handler on the same port and returns true. A null or empty
        /// port name stops nothing and returns true. Port names are compared with ==, so "COM1" and
        /// "com1" are treated as different ports.
        /// </summary>
        private bool StopInterfeeringHandlers(BmHandler _BmHandler, UserQuestion _UserQuestion)
        {
            if (_BmHandler.PortName != null && _BmHandler.PortName != "")
            {
                // pronaći potencijalno "gladne" aplikacije koje su zauzele port koji je potreban trenutnoj aplikaciji
                // treba ih zaustaviti ako se ikako može
                List<BmHandler> _BmHandlersH = _BmHandlers.Where(m => ((m != _BmHandler) && (m.PortName == _BmHandler.PortName) && (!m.isStopped))).ToList();

                // Only conflicting data collection handlers trigger a question or a note; handlers
                // in other modes are stopped without one.
                foreach (BmHandler _BmHandlerH in _BmHandlersH)
                {
                   if (_BmHandlerH.comMode == ComMode.DataCollection)
                    {
                        switch (_UserQuestion)
                        {
                            case UserQuestion.AskIfOK:
                                // AskIfOK asks once for each conflicting data collection handler.
                                // A No returns before the second loop, so nothing has been stopped
                                // at that point.
                                if (MessageBox.Show(string.Format("{0}\r\n{1}", CurrentCulture._Sentences.ComHandler_MessageBox_Text1_1, CurrentCulture._Sentences.ComHandler_MessageBox_Text1_2), CurrentCulture._Sentences.ComHandler_MessageBox_Text1_3, MessageBoxButtons.YesNo) != DialogResult.Yes)
                                {
                                    return false;
                                }
                                break;

                            case UserQuestion.Notify:
                                // Under Notify the user is told but not asked, and the stop goes
                                // ahead regardless.
                                if (!UserNotified)
                                {
                                    MessageBox.Show(CurrentCulture._Sentences.ComHandler_MessageBox_Text2_1, CurrentCulture._Sentences.General_Note);
                                    UserNotified = true;
                                }
                                break;
                        }
                    }
                }

                // Kept separate from the question loop, so handlers are stopped only after every
                // question has been answered Yes.
                foreach (BmHandler _BmHandlerH in _BmHandlersH)
                {
                    _BmHandlerH.Stop();
                }
            }

            return true;
        }

        /// <summary>
        /// Starts the handler only if it has a port name and no other handler on that port reports
        /// itself running. It returns whether it called StartListen; the callers shown here ignore
        /// that result.
        /// </summary>
        private bool StartListenHandler(BmHandler _BmHandler)
        {
            if (_BmHandler.PortName != null && _BmHandler.PortName != "")
            {
                // The handler itself is excluded, so the check does not depend on its own state.
                List<BmHandler> _BmHandlersH = _BmHandlers.Where(m => ((m != _BmHandler) && (m.PortName == _BmHandler.PortName) && (!m.isStopped))).ToList();

                // druge su zaustavljene gore
                if (_BmHandlersH.Count == 0)
                {
                    _BmHandler.StartListen();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tries to restart every handler except the one just switched, in list order, so on a
        /// shared port an earlier handler gets the first chance. Handlers whose port is still busy
        /// stay stopped.
        /// </summary>
        private void StartListenHandlers(BmHandler _BmHandler)
        {
            foreach (BmHandler _TmpHandler in _BmHandlers)
            {
                if (_TmpHandler != _BmHandler)
                {
                    StartListenHandler(_TmpHandler);
                }
            }
        }
        
        /// <summary>
        /// Returns false, leaving comMode unchanged, for an unhandled mode or when the user refuses
        /// to stop a data collection handler. The first switch picks the handler and clears its
        /// port, and the second starts it.
        /// </summary>
        public bool ChangeMode(ComMode _newMode, UserQuestion _UserQuestion, string progStr, BloodMixer _bloodMixer)
        {
            BmHandler _BmHandlerN;

            // zaustavljanje handlera ovisno o novom modu
            switch (_newMode)
            {
                case ComMode.DataCollection:
                    // For DataCollection the handlers on the second data port are cleared first,
                    // using the same question rule. If that succeeds but the check for handler 0
                    // is then refused, the method returns false after the first check's stops have
                    // already happened.
                    _BmHandlerN = _BmHandlers[0];

                    // iznimno ovdje da se uvijek kod podešavanja zaustavi unikatni handler mixera
                    if (!StopInterfeeringHandlers(_BmHandlers[4], _UserQuestion))
                    {
                        return false;
                    }

                    break;

                case ComMode.Configuration:
                case ComMode.SendConfiguration:
                case ComMode.SendCommand:
                    _BmHandlerN = _BmHandlers[1];
                    break;

                case ComMode.MonitorFirmwarePort:
                case ComMode.SendFirmware:
                    _BmHandlerN = _BmHandlers[2];
                    break;

                case ComMode.FirmwareServer:
                    _BmHandlerN = _BmHandlers[3];
                    break;

                default:
                    return false;
            }

            // Clears the selected handler's port; for DataCollection this is the second of the two
            // checks.
            bool stopRes = StopInterfeeringHandlers(_BmHandlerN, _UserQuestion);

            if (!stopRes)
            {
                return false;
            }

            // Stored only after the port is clear, so a refused change keeps the previous blood
            // mixer.
            _BloodMixer = _bloodMixer;
            
            // pokretanje handlera ovisno o novom modu
            switch (_newMode)
            {
                case ComMode.DataCollection:
                    // izbrisati stringove koji su eventualno bili u čekanju
                    _BmHandlers[0]._progStr = null;
                    // Both data handlers drop any queued program string before they start
                    // listening again.
                    _BmHandlers[4]._progStr = null;

                    // kod uključivanja mixera unikatnim hendlerom
                    StartListenHandler(_BmHandlers[0]);
                    // Each data port is started on its own, so one busy or unset port does not
                    // prevent the other from listening.
                    StartListenHandler(_BmHandlers[4]);
                    break;

                case ComMode.SendConfiguration:
                case ComMode.SendFirmware:
                case ComMode.SendCommand:
                    // The send modes pass the program string straight to the send call and do not
                    // call StartListenHandler.
                    _BmHandlerN.StartSend(_newMode, progStr, _BloodMixer);
                    break;

                default:
                    // Configuration, MonitorFirmwarePort and FirmwareServer keep the program
                    // string on the handler and then listen. Configuration reaches this branch
                    // because the second switch only names the send modes and DataCollection.
                    _BmHandlerN._progStr = progStr;

                    // kod uključivanja mixera unikatnim hendler-om
                    StartListenHandler(_BmHandlerN);
                    break;
            }

            // Brings back the other handlers, including ones stopped by an earlier mode whose port
            // the new mode no longer needs.
            StartListenHandlers(_BmHandlerN);

            // Updated last, so every return false above leaves the previous mode in place.
            _ComMode = _newMode;

            return true;
        }

        /// <summary>
        /// Rebuilds every handler from the current BmComApp values and then reapplies the current
        /// mode. Settings changes take effect on the ports only through this method.
        /// </summary>
        public void ApplySettings()
        {
            // Stops the old handlers before the list is cleared, so they release their ports
            // before the new handlers try to open them.
            StopAll();

            _BmHandlers.Clear();

            // povući konfiguracijske parametre po novom
            BmComApp _BmComApp = BmComApp.Instance;
            
            // The order of these five Add calls fixes the indexes that ChangeMode uses.
            _BmHandlers.Add(new BmHandler(ComMode.DataCollection, _BmComApp.DataCollectionPort, _BmComApp.DataCollectionBaudRate));
            _BmHandlers.Add(new BmHandler(ComMode.Configuration, _BmComApp.ConfigPort, _BmComApp.ConfigBaudRate));
            _BmHandlers.Add(new BmHandler(ComMode.MonitorFirmwarePort, _BmComApp.FirmwarePort, _BmComApp.FirmwareBaudRate));
            // Shares port and baud rate with the handler above, so at most one of the two is
            // started at a time by StartListenHandler.
            _BmHandlers.Add(new BmHandler(ComMode.FirmwareServer, _BmComApp.FirmwarePort, _BmComApp.FirmwareBaudRate));
            // DataCollectionPort2 is null when the settings came from version 3 or older, so this
            // handler is never started.
            _BmHandlers.Add(new BmHandler(ComMode.DataCollection, _BmComApp.DataCollectionPort2, _BmComApp.DataCollectionBaudRate2));
            
            // Notify shows at most one note and never asks, so rebuilding does not stop to wait
            // for a Yes. The return value is ignored, and a mode that the first switch does not
            // handle leaves every handler stopped.
            ChangeMode(_ComMode, UserQuestion.Notify, null, _BloodMixer);
        }

        /// <summary>
        /// Calls Stop on every handler but keeps them in the list, so a later ChangeMode can start
        /// them again.
        /// </summary>
        public void StopAll()
        {
            foreach (BmHandler _BmHandler in _BmHandlers)
            {
                _BmHandler.Stop();
            }
        }
    }
}
