/*
 * Appends a received packet's data text to a log file named after its sender and reports whether
 * the write happened. LogToFile builds the path from the configured log path, the trimmed sender
 * name and an extension. BM550 packets use the second extension and encoding settings; all others
 * use the first. IsInLogFolder refuses any path that resolves outside the log folder. Write errors
 * are swallowed and retried.
 */
using System;
using System.IO;
using System.Text;

namespace BmCom
{
    public static class DonationFileHandler
    {
        public static bool LogToFile(BmPacket _BmPacket)
        {
            BmComApp _mgr = BmComApp.Instance;
            string logPath, fileExt, data;
            // Because the do-while tests retry with a post-decrement, 3 gives four attempts:
            // values 3, 2 and 1 pass the test and 0 ends the loop. There is no pause between
            // attempts.
            int retry = 3;


            logPath = _mgr.DataCollectionLogPath;
            fileExt = _mgr.DataCollectionFileExtension;
            if (_BmPacket._BloodMixer == BloodMixer.BM550)
            {
                fileExt = _mgr.DataCollectionFileExtension2;
            }

            // A null log path turns logging off, and the method returns false.
            if (logPath != null)
            {
                string fn;
                fn = _BmPacket.SenderName;
                if (fn == null) 
                {
                    fn = "noname";
                }
                // Only trailing whitespace is trimmed. A null sender name and an all-blank one
                // both become noname.
                fn = fn.TrimEnd();
                if (fn.Length == 0)
                {
                    fn = "noname";
                }

                do
                {
                    try 
                    {
                        data = _BmPacket.DataField;
                        // The test looks at the untouched DataField, so text already in the old
                        // style is not turned from \r\r\n into \r\r\r\n.
                        if (_mgr.UseOldNewLineStyle && _BmPacket.DataField.IndexOf("\r\r\n") < 0)
                        {
                            data = data.Replace("\r\n", "\r\r\n");
                        }

                        // The parts are simply concatenated. With log path C:\logs\ and sender ABC
                        // the file is C:\logs\ABC plus the extension, so a log path without a
                        // trailing separator acts as a file-name prefix.
                        string filePath = string.Format("{0}{1}{2}", logPath, fn, fileExt);
                        // A path outside the folder returns false at once, without using the
                        // retries.
                        if (!IsInLogFolder(logPath, filePath))
                        {
                            return false;
                        }

                        // The comparison with utf-8 is exact and case-sensitive, and any other
                        // setting writes Latin-1.
                        if (_BmPacket._BloodMixer == BloodMixer.BM550 && _mgr.DataCollectionFileEncoding2 == "utf-8"
                            || _BmPacket._BloodMixer != BloodMixer.BM550 && _mgr.DataCollectionFileEncoding1 == "utf-8")
                        {
                            UTF8Encoding _utf8wobom = new UTF8Encoding(false);
                            File.AppendAllText(filePath, data, _utf8wobom);
                        }
                        else
                        {
                            File.AppendAllText(filePath, data, Encoding.GetEncoding("iso-8859-1"));
                        }

                        return true;
                    }
                    catch { }
                }
                while (retry-- > 0);
            }
            return false;
        }

        private static bool IsInLogFolder(string logPath, string filePath)
        {
            // Appending _ makes GetDirectoryName return the folder itself when logPath ends with a
            // separator, so C:\logs\_ gives C:\logs. When logPath ends in a name prefix, it
            // returns the folder holding that prefix.
            string baseDir = Path.GetDirectoryName(Path.GetFullPath(logPath + "_"));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            // A sender name whose ..\ parts climb above the folder fails this prefix test. Case is
            // ignored.
            return Path.GetFullPath(filePath).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }
    }
}
