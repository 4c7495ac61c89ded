/*
 * Polls a sync folder in the background and moves the data files it finds into the data collection
 * log folder. A two-second timer runs ScanDirectory, pausing itself during the scan and restarting
 * afterwards unless Stop has been called. ScanDirectory handles .bcd files, read as Latin-1, and
 * then .bce files, read as UTF-8, writing each with the configured first or second extension and
 * encoding. MoveFile appends a file's text to the destination and deletes the source. Progress
 * goes to the main form as status strings, and settings are copied into fields by ApplySettings.
 */
using System;
using System.Text;
using System.Timers;
using System.Threading;
using net.gartaren.BmCom;
using System.IO;
using System.Text.RegularExpressions;

namespace BmCom
{
    public class FileWatchHandler
    {
        private System.Timers.Timer _CheckFileTmr;
        private string SynchPath;
        private string Extension1;
        private string Extension2;
        private string Encoding1;
        private string Encoding2;
        private string DestPath;
        /// <summary>
        /// Set only by Stop, under the timer lock. Once it is true the handler neither scans nor
        /// restarts the timer.
        /// </summary>
        private bool isDisposed;
        
        public FileWatchHandler()
        {
            // Settings are copied before the timer starts, so the first scan already has them.
            ApplySettings();

            _CheckFileTmr = new System.Timers.Timer(2000);
            // Without a synchronizing object Elapsed runs on a thread-pool thread, which is why
            // all status text reaches the form through BeginInvoke.
            _CheckFileTmr.AutoReset = true;
            _CheckFileTmr.Elapsed += new ElapsedEventHandler(_CheckFileTmr_Elapsed);
            _CheckFileTmr.Start();
        }

        private void _CheckFileTmr_Elapsed(Object sender, ElapsedEventArgs e)
        {
            if (!isDisposed)
            {
                // The timer is stopped during the scan so slow scans do not overlap. It restarts
                // only if Stop was not called meanwhile; the lock keeps Stop from coming between
                // the check and the restart.
                _CheckFileTmr.Stop();
                ScanDirectory();
                lock (_CheckFileTmr)
                {
                    if (!isDisposed)
                    {
                        _CheckFileTmr.Start();
                    }
                }
            }
        }

        /// <summary>
        /// A later call refreshes the cached copies that the following scans read.
        /// </summary>
        public void ApplySettings()
        {
            BmComApp _mgr = BmComApp.Instance;
            Extension1 = _mgr.DataCollectionFileExtension;
            Extension2 = _mgr.DataCollectionFileExtension2;
            Encoding1 = _mgr.DataCollectionFileEncoding1;
            Encoding2 = _mgr.DataCollectionFileEncoding2;
            DestPath = _mgr.DataCollectionLogPath;
            SynchPath = _mgr.DataCollectionSynchPath;
        }

        public void Stop()
        {
            // Stop takes the same lock as the restart in the Elapsed handler. A restart under way
            // finishes first, and a handler reaching the lock afterwards sees isDisposed and
            // leaves the timer stopped.
            lock (_CheckFileTmr)
            {
                isDisposed = true;
                _CheckFileTmr.Stop();
                _CheckFileTmr.Dispose();
            }
        }
        
        private void ScanDirectory()
        {
            FileMoveStatus _FileMoveStatus = new FileMoveStatus();

            // Encoding names are resolved on every pass, so a refreshed setting applies to the
            // next scan.
            Scandir(".bcd", Extension1, Encoding.GetEncoding("iso-8859-1"), Encoding.GetEncoding(Encoding1), _FileMoveStatus);
            // The counters are shared, so a failure in the .bcd pass makes this .bce pass return
            // at once.
            Scandir(".bce", Extension2, Encoding.UTF8, Encoding.GetEncoding(Encoding2), _FileMoveStatus);

            // The completed message goes out only when files were moved with no failures, and it
            // adds a further five-second sleep. Every pass also ends with five seconds more before
            // the timer restarts, so passes are at least seven seconds apart.
            if (_FileMoveStatus.errctr == 0 && _FileMoveStatus.filectr > 0)
            {
                Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateFileSynchStatus,
                    string.Format("            {0} > {1} {2} {3}",
                    DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                    net.gartaren.BmCom.CurrentCulture._Sentences.FormMain_ToolStrip_FileSync_Completed1,
                    _FileMoveStatus.filectr,
                    net.gartaren.BmCom.CurrentCulture._Sentences.FormMain_ToolStrip_FileSync_Completed2));

                Thread.Sleep(5000);
            }
            Thread.Sleep(5000);
        }

        private void Scandir(string sourceFileExtension, string destFileExtension, Encoding sourceFileEncoding, Encoding destFileEncoding, FileMoveStatus _FileMoveStatus)
        {
            // Nothing is scanned when the sync path is unset or is the same string as the log
            // folder. That comparison is exact and case-sensitive.
            if (_FileMoveStatus.errctr == 0 && SynchPath != null && SynchPath != "" && SynchPath != DestPath)
            {
                // Starts empty, so a failed listing skips the loop below.
                string[] Files = new string[0];
                try
                {
                    Files = Directory.GetFiles(SynchPath, "*" + sourceFileExtension);
                }
                catch 
                {
                    // A missing or unreadable sync folder is shown as a failure, as a file's is.
                    Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateFileSynchStatus,
                        string.Format("{0} \"{1}\"",
                        net.gartaren.BmCom.CurrentCulture._Sentences.FormMain_ToolStrip_FileSync_Failed,
                        SynchPath));
                    _FileMoveStatus.errctr++;
                }
                if (Files.Length > 0)
                {
                    foreach (string FilePath in Files)
                    {
                        Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateFileSynchStatus, 
                            string.Format("{0} \"{1}\" ...",
                            net.gartaren.BmCom.CurrentCulture._Sentences.FormMain_ToolStrip_FileSync_Processing,
                            Path.GetFileName(FilePath)));

                        // Each file is announced, and one second passes before it is moved.
                        Thread.Sleep(1000);
                        if (MoveFile(FilePath, sourceFileEncoding, destFileEncoding, sourceFileExtension, destFileExtension))
                        {
                            _FileMoveStatus.filectr++;
                        }
                        else
                        {
                            Program._mainForm.BeginInvoke(Program._mainForm.m_DelegateFileSynchStatus,
                                string.Format("{0} \"{1}\"",
                                net.gartaren.BmCom.CurrentCulture._Sentences.FormMain_ToolStrip_FileSync_Failed,
                                Path.GetFileName(FilePath)));
                            _FileMoveStatus.errctr++;
                            // The first failed file ends this extension's pass, and the remaining
                            // files wait for a later pass.
                            return;
                        }
                    }
                }
            }
            return;
        }

        private bool MoveFile(string srcPath, Encoding sourceFileEncoding, Encoding destFileEncoding, string sourceFileExtension, string destFileExtension)
        {
            try  
            {
                // Every occurrence of the source extension in the name, in any case, is swapped,
                // not only the suffix. DestPath must end with a separator.
                string dstPath = DestPath + Regex.Replace(Path.GetFileName(srcPath), Regex.Escape(sourceFileExtension), m => destFileExtension, RegexOptions.IgnoreCase);
                // The whole file is read into memory and appended, so an existing destination of
                // the same name gains the text at its end.
                string FileContent = File.ReadAllText(srcPath, sourceFileEncoding);
                File.AppendAllText(dstPath, FileContent, destFileEncoding);
                // The source is deleted only after the append succeeded, so a failed read or write
                // leaves it in place for the next pass.
                File.Delete(srcPath);
                return true;
            }
            catch
            { }
            return false;
        }
    }
}
