using System.IO;
using System.Xml.Serialization;
using BmCom;

namespace net.gartaren.BmCom
{
    /// <summary>
    /// The sentences of the language chosen at start. A language chosen later in Preferences
    /// is only stored in Program.CultureNew and loaded at the next start.
    /// </summary>
    public static class CurrentCulture
    {
        public static Sentences _Sentences;

        static CurrentCulture()
        {
            Load();
        }

        /// <summary>
        /// Reads CulturePath + CultureNew + ".xml"; English when CultureNew is empty or names no
        /// readable file.
        /// </summary>
        public static void Load()
        {
            string _Culture = Program.CultureNew;

            if (_Culture == null || _Culture == "" || !File.Exists(Program.CulturePath + _Culture + ".xml"))
            {
                _Culture = "English";
            }

            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(Sentences));

                using (Stream reader = File.Open(Program.CulturePath + _Culture + ".xml", FileMode.Open, FileAccess.Read))
                {
                    _Sentences = (Sentences)xmlSerializer.Deserialize(reader);
                }
            }
            catch
            {
                _Sentences = new Sentences();
            }
        }
    }
}
