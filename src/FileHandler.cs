/*
 * Loads and saves whole text files, reporting problems in message boxes. SaveTextFile shows a Save
 * As dialog only when the TextFile has no path yet. It records the chosen name and path on that
 * object, then overwrites the file with its content. OpenTextFile reads files of at most 100000
 * bytes into a new TextFile and returns null when the file is larger or reading fails. The classes
 * at the end carry file data, a file paired with an action, and move counters.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BmCom
{
    public class FileHandler
    {
        /// <summary>
        /// Size limit in bytes, compared with FileInfo.Length. The message shows it divided by 1000
        /// with integer division, which gives 100.
        /// </summary>
        private const long MaxAllowedFileSize = 100000;

        public bool SaveTextFile(TextFile _textfile, System.Text.Encoding FileEncoding)
        {
            if (_textfile.path == null)
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
                saveFileDialog1.Title = "Save As";
                saveFileDialog1.FileName = _textfile.name;

                // Cancelling leaves the TextFile unchanged and returns false.
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                
                // The caller's TextFile is changed in place, so later saves of it reuse this path
                // without asking.
                _textfile.name = Path.GetFileName(saveFileDialog1.FileName);
                _textfile.path = saveFileDialog1.FileName;
            }

            // Passing false for append truncates an existing file. Exceptions from opening or
            // writing are not caught here and reach the caller.
            using (StreamWriter sw = new StreamWriter(_textfile.path, false, FileEncoding))
            {
                sw.Write(_textfile.content);
                return true;
            }
        }


        public TextFile OpenTextFile(string FilePath, System.Text.Encoding FileEncoding)
        {
            try
            {   
                FileInfo fi = new FileInfo(FilePath);
                if (fi.Length <= MaxAllowedFileSize)
                {
                    using (StreamReader sr = new StreamReader(FilePath, FileEncoding))
                    {
                        TextFile _textfile = new TextFile();
                        _textfile.content = sr.ReadToEnd();
                        sr.Close();
                        _textfile.name = Path.GetFileName(FilePath);
                        _textfile.path = FilePath;
                        return _textfile;
                    }
                }
                else
                {
                    MessageBox.Show(net.gartaren.BmCom.CurrentCulture._Sentences.FileHandler_MessageBox_Text1_1 + 
					" "+(MaxAllowedFileSize / 1000).ToString()+" "+
                        net.gartaren.BmCom.CurrentCulture._Sentences.FileHandler_MessageBox_Text1_2,net.gartaren.BmCom.CurrentCulture._Sentences.General_Note);                    
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or denied access, shows the exception text
                // and falls through to return null.
                MessageBox.Show(ex.Message, net.gartaren.BmCom.CurrentCulture._Sentences.General_Error);
            }
            return null;
        }
    }
    #region Data structs

    public class ProcessTextFile
    {
        public TextFile File;
        public FileActions FileAction;


        public ProcessTextFile(TextFile file, FileActions fileAction)
        {
            File = file;
            FileAction = fileAction;
        }
    }


    public class TextFile
    {
        /// <summary>
        /// SaveTextFile treats a null path as never saved and asks for one.
        /// </summary>
        public string path;
        public string content;
        public string name;
        public TextFile()
        {

        }

        public TextFile(string Path, string Content, string Name)
        {
            path = Path;
            content = Content;
            name = Name;
        }
    }

    /// <summary>
    /// Shared by both extension passes of one FileWatchHandler scan. errctr counts failures and
    /// filectr counts files moved.
    /// </summary>
    public class FileMoveStatus
    {
        public int errctr;
        public int filectr;
    }
    #endregion
}
