using System;
using System.IO;
using System.Windows.Forms;
using net.gartaren.BmCom;

namespace BmCom
{
    public static class Program
    {
        public static FormMain _mainForm;

        /// <summary>
        /// The program's folder, ending in a separator: settings, Charset.txt and the Firmware
        /// extraction folder live here.
        /// </summary>
        public static string SystemFilePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        public static string CulturePath = SystemFilePath + "Culture" + Path.DirectorySeparatorChar;
        /// <summary>
        /// The folder that holds AVROSP.exe.
        /// </summary>
        public static string AVROSPPath = SystemFilePath.TrimEnd(Path.DirectorySeparatorChar);
        /// <summary>
        /// The language to load at the next start; BmComApp sets it from the settings.
        /// </summary>
        public static string CultureNew = "";

        [STAThread]
        static void Main()
        {
            // The settings set CultureNew, which the culture then loads.
            BmComApp _BmComApp = BmComApp.Instance;
            CurrentCulture.Load();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            _mainForm = new FormMain();
            Application.Run(_mainForm);
        }
    }
}
