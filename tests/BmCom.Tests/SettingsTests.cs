/*
 * Checks how settings move between the XML file, the shared BmComApp instance and the forms. An
 * older file version is read and rewritten as version 6, and window state is saved on close and
 * restored at the next start. The Preferences dialog must refuse bad input and apply good input at
 * once. The tests also cover the recent file list, the sync folder move and the culture files.
 * Restart re-runs BmComApp's private constructor through reflection to act as a new program start,
 * and Reset deletes the file and restarts so later tests begin on defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using net.gartaren.BmCom;
using Xunit;

namespace BmCom.Tests
{
    /// <summary>
    /// Start and settings, Preferences, files, file sync and the language. BmComApp's settings,
    /// CurrentCulture and Program.CultureNew are static: every test puts them back in finally.
    /// </summary>
    [Collection("App")]
    public class SettingsTests
    {
        /// <summary>
        /// Latin-1, the default log encoding, used to write and compare files byte for byte.
        /// </summary>
        private static readonly Encoding Iso = Encoding.GetEncoding("iso-8859-1");
        /// <summary>
        /// The file name stays the same whatever version the root element names, which is why a
        /// version 3 file written here is read.
        /// </summary>
        private static string SettingsFile { get { return Program.SystemFilePath + "ParameterSetVersion1.txt"; } }

        /// <summary>
        /// Runs BmComApp's private constructor as a new start does: it reads the settings file
        /// into the shared settings.
        /// </summary>
        private static void Restart()
        {
            // nonPublic true lets Activator call the private constructor; the new object is
            // dropped and the tests read the settings through BmComApp.Instance.
            Activator.CreateInstance(typeof(BmComApp), true);
        }

        /// <summary>
        /// Deletes the settings file and restarts on the defaults (App.Start sets what the other
        /// tests need); puts CultureNew back.
        /// </summary>
        private static void Reset(string culture)
        {
            // File.Delete does nothing when the file is absent, so Reset also works after tests
            // that never saved.
            File.Delete(SettingsFile);
            Restart();
            // Set after Restart, because the restart loads the culture from the file into
            // CultureNew.
            Program.CultureNew = culture;
        }

        private static XElement Saved(string name)
        {
            // Casting the element to string gives null when the element is absent.
            return XDocument.Load(SettingsFile).Root.Element(name);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().Single();
        }

        /// <summary>
        /// Runs act, closing the message boxes it shows and returning their texts. Only for code
        /// run without App.Start, whose closer would take the boxes first.
        /// </summary>
        private static List<string> Messages(Action act)
        {
            var texts = new List<string>();
            // A Forms timer ticks on the UI thread even inside a message box's modal loop, so it
            // can close boxes that act is waiting on.
            using (var closer = new System.Windows.Forms.Timer { Interval = 20 })
            {
                closer.Tick += (o, e) =>
                {
                    // Boxes are found by form type name; ToList copies the list before Close
                    // changes OpenForms.
                    foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add(App.MessageText(m));
                        m.Close();
                    }
                };
                closer.Start();
                act();
            }
            return texts;
        }

        private static ToolStripItem StatusLabel(FormMain f, string name)
        {
            return Find<StatusStrip>(f, "statusStrip1").Items[name];
        }

        private static ToolStripItem FileMenu(FormMain f)
        {
            return f.MainMenuStrip.Items["fileToolStripMenuItem"];
        }

        [Fact]
        public void OlderSettingsVersionIsReadAndUpgradedOnSave()
        {
            string culture = Program.CultureNew;
            try
            {
                // Holds only fields that version 3 has, so newer fields must keep their defaults.
                File.WriteAllText(SettingsFile,
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<ParameterSetVersion3>\r\n" +
                    "  <DataCollectionPort>/dev/ttyS7</DataCollectionPort>\r\n" +
                    "  <DataCollectionBaudRate>19200</DataCollectionBaudRate>\r\n" +
                    "  <DataCollectionLogPath>/var/log/bm/</DataCollectionLogPath>\r\n" +
                    "  <DataCollectionFileExtension>.abc</DataCollectionFileExtension>\r\n" +
                    "  <Culture>Deutsch</Culture>\r\n" +
                    "  <UseOldNewLineStyle>true</UseOldNewLineStyle>\r\n" +
                    "</ParameterSetVersion3>\r\n");
                Restart();

                BmComApp s = BmComApp.Instance;
                Assert.Equal("/dev/ttyS7", s.DataCollectionPort);
                Assert.Equal(19200, s.DataCollectionBaudRate);
                Assert.Equal("/var/log/bm/", s.DataCollectionLogPath);
                Assert.Equal(".abc", s.DataCollectionFileExtension);
                Assert.True(s.UseOldNewLineStyle);
                Assert.Equal("Deutsch", s.Culture);
                // The culture in the file is the one loaded at this start.
                Assert.Equal("Deutsch", Program.CultureNew);
                // Fields newer than version 3 keep their defaults.
                Assert.Null(s.DataCollectionPort2);
                Assert.Equal(10000, s.udpServerPortNumber);
                Assert.Equal(".bcd", s.DataCollectionFileExtension2);
                Assert.Equal("iso-8859-1", s.DataCollectionFileEncoding1);
                Assert.Equal("iso-8859-1", s.DataCollectionFileEncoding2);

                // Saving writes the current version with every field, including the defaults.
                s.Save();
                Assert.Equal("ParameterSetVersion6", XDocument.Load(SettingsFile).Root.Name.LocalName);
                Assert.Equal("/dev/ttyS7", (string)Saved("DataCollectionPort"));
                Assert.Equal("true", (string)Saved("UseOldNewLineStyle"));
                Assert.Equal("10000", (string)Saved("udpServerPortNumber"));
            }
            finally { Reset(culture); }
        }

        [Fact]
        public void SavedFileEncodingsSurviveARestart()
        {
            string culture = Program.CultureNew;
            try
            {
                BmComApp s = BmComApp.Instance;
                s.DataCollectionFileEncoding1 = "iso-8859-1";
                s.DataCollectionFileEncoding2 = "utf-8";
                s.Save();
                // Clearing the values in memory proves that the restart reloads them from the
                // file.
                s.DataCollectionFileEncoding1 = s.DataCollectionFileEncoding2 = null;

                Restart();
                Assert.Equal("iso-8859-1", s.DataCollectionFileEncoding1);
                Assert.Equal("utf-8", s.DataCollectionFileEncoding2);
            }
            finally { Reset(culture); }
        }

        [Fact]
        public void ClosingTheMainWindowSavesItsStateForTheNextStart()
        {
            string culture = Program.CultureNew;
            FormMain f = App.Start();
            FormMain next = null;
            try
            {
                f.SelectedBloodMixer = BloodMixer.BM550;
                f.Bounds = new Rectangle(40, 50, 600, 420);
                // The culture saved on close is taken from CultureNew.
                Program.CultureNew = "English";
                // Closing the window saves its state; f is cleared so finally does not stop it
                // twice.
                App.Stop(f);
                f = null;

                // x;y;width;height of the bounds, followed by a fifth field, 0 here.
                Assert.Equal("40;50;600;420;0", (string)Saved("WindowGeometry"));
                Assert.Equal(((int)BloodMixer.BM550).ToString(), (string)Saved("DefaultBioMixer"));
                Assert.Equal("English", (string)Saved("Culture"));

                // The next start reads them back into the window.
                Program.CultureNew = "";
                Restart();
                // The restart put the saved culture back into CultureNew.
                Assert.Equal("English", Program.CultureNew);
                next = App.Start();
                Assert.Equal(BloodMixer.BM550, next.SelectedBloodMixer);
                Assert.Equal(new Rectangle(40, 50, 600, 420), next.Bounds);
            }
            finally
            {
                if (f != null) App.Stop(f);
                if (next != null) App.Stop(next);
                Reset(culture);
            }
        }

        [Fact]
        public void PreferencesAreSavedAndAppliedAtOnce()
        {
            string culture = Program.CultureNew;
            FormMain f = App.Start();
            try
            {
                ToolStripItem udp = StatusLabel(f, "toolStripStatusLabelUdp");
                string running = CurrentCulture._Sentences.FormMain_ToolStrip_UdpRunning;
                // The label ends with the port and the running text.
                Assert.True(App.Pump(() => udp.Text.EndsWith(App.UdpPort + ": " + running)), udp.Text);
                string logs = App.Dir + "/newlogs";
                Directory.CreateDirectory(logs);
                // Far from the UDP ports that other test runs use.
                int port = App.UdpPort + 1000;

                using (FormPreferences p = new FormPreferences(f))
                {
                    p.Show();
                    p.tbLogPath.Text = logs;
                    // Typed without the dot; it is stored with one.
                    p.tbFileExtension1.Text = "xyz";
                    p.tbUDPserverPortNumber.Text = port.ToString();
                    // OK validates, stores and saves the values, and closes the dialog.
                    Find<Button>(p, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, p.DialogResult);
                    Assert.False(p.Visible);
                }
                // No validation message was shown.
                Assert.Empty(App.MessageBoxes);

                BmComApp s = BmComApp.Instance;
                // A backslash is appended as the path's final separator, both in memory and in the
                // file.
                Assert.Equal(logs + "\\", s.DataCollectionLogPath);
                Assert.Equal(".xyz", s.DataCollectionFileExtension);
                Assert.Equal(port, s.udpServerPortNumber);
                Assert.Equal(logs + "\\", (string)Saved("DataCollectionLogPath"));
                Assert.Equal(".xyz", (string)Saved("DataCollectionFileExtension"));
                Assert.Equal(port.ToString(), (string)Saved("udpServerPortNumber"));
                // The UDP server binds the new port at once.
                Assert.True(App.Pump(() => udp.Text.EndsWith(port + ": " + running)), udp.Text);
            }
            finally
            {
                App.Stop(f);
                Reset(culture);
            }
        }

        [Fact]
        public void PreferencesRefuseABadExtensionOrAMissingLogFolder()
        {
            string culture = Program.CultureNew;
            // Known values and no settings file, so the checks after the dialog show that nothing
            // was stored or saved.
            BmComApp s = BmComApp.Instance;
            s.DataCollectionLogPath = Path.GetTempPath();
            s.DataCollectionFileExtension = ".bcd";
            s.udpServerPortNumber = App.UdpPort;
            s.FirmwareEnabled = false;
            File.Delete(SettingsFile);
            try
            {
                using (FormPreferences p = new FormPreferences(null))
                {
                    p.Show();
                    Button ok = Find<Button>(p, "btnOK");
                    // A valid port change that must be discarded because OK is refused.
                    p.tbUDPserverPortNumber.Text = (App.UdpPort + 1000).ToString();

                    // "xy" is refused and named in the message as .xy, while .xyz passes below.
                    p.tbFileExtension1.Text = "xy";
                    Assert.Equal(CurrentCulture._Sentences.FormPreferences_MessageBox_Text3_1 + "\r\n.xy",
                        Assert.Single(Messages(() => ok.PerformClick())));
                    // A refused OK leaves the dialog open.
                    Assert.True(p.Visible);

                    p.tbFileExtension1.Text = ".xyz";
                    p.tbLogPath.Text = "/nonexistent-bmcom-folder";
                    Assert.StartsWith(CurrentCulture._Sentences.FormPreferences_MessageBox_Text2_1 + "\r\n/nonexistent-bmcom-folder",
                        Assert.Single(Messages(() => ok.PerformClick())));
                    Assert.True(p.Visible);
                }

                // Neither refusal stored anything, not even the port typed before them.
                Assert.Equal(App.UdpPort, s.udpServerPortNumber);
                Assert.Equal(".bcd", s.DataCollectionFileExtension);
                Assert.Equal(Path.GetTempPath(), s.DataCollectionLogPath);
                Assert.False(File.Exists(SettingsFile));
            }
            finally { Reset(culture); }
        }

        [Fact]
        public void FilesAreOpenedSavedAndKeptInTheRecentList()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bmcomtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The history is shared state, so it is kept, cleared for a known start and restored
            // in finally.
            string history = BmComApp.Instance.FileHistory;
            BmComApp.Instance.FileHistory = null;
            try
            {
                // A window without App.Start, so Messages can catch the size message.
                using (FormMain f = new FormMain())
                {
                    TextBox text = Find<TextBox>(f, "tbText");
                    string a = dir + "/a.txt", b = dir + "/b.txt", c = dir + "/c.txt";
                    File.WriteAllText(a, "$01\"MIXÄ\"\r\n", Iso);
                    File.WriteAllText(b, "$05\"b\"\r\n", Iso);

                    Assert.True(f.OpenFile(a));
                    Assert.Equal("$01\"MIXÄ\"\r\n", text.Text);
                    Assert.True(f.OpenFile(b));
                    // Reopening a moves it to the front without a duplicate, giving a|b.
                    Assert.True(f.OpenFile(a));
                    Assert.Equal(a + "|" + b, BmComApp.Instance.FileHistory);

                    text.Text = "$02\"ü\"\r\n";
                    Assert.True(f.SaveFile(c));
                    // The text is saved in Latin-1, byte for byte.
                    Assert.Equal(Iso.GetBytes("$02\"ü\"\r\n"), File.ReadAllBytes(c));
                    // The saved file joins the history at the front.
                    Assert.Equal(c + "|" + a + "|" + b, BmComApp.Instance.FileHistory);

                    // Over the size limit: not opened, the size message shown.
                    string big = dir + "/big.txt";
                    // 100001 bytes, one more than 100000; the message gives the limit as 100.
                    File.WriteAllText(big, new string('x', 100001));
                    bool opened = true;
                    Assert.StartsWith(CurrentCulture._Sentences.FileHandler_MessageBox_Text1_1 + " 100 ",
                        Assert.Single(Messages(() => opened = f.OpenFile(big))));
                    Assert.False(opened);
                    // The refused file changes neither the text nor the history.
                    Assert.Equal("$02\"ü\"\r\n", text.Text);
                    Assert.Equal(c + "|" + a + "|" + b, BmComApp.Instance.FileHistory);
                }
            }
            finally
            {
                BmComApp.Instance.FileHistory = history;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SyncFolderFilesAreMovedReencodedAndAppended()
        {
            // The files are placed before the window starts, so the sync runs at start-up.
            FormMain f = App.Start(s =>
            {
                s.DataCollectionFileExtension = ".lg1";
                s.DataCollectionFileExtension2 = ".lg2";
                s.DataCollectionFileEncoding1 = "utf-8";
                s.DataCollectionFileEncoding2 = "iso-8859-1";
                // MIXA.bcd in Latin-1, MIXB.bce in UTF-8 without a BOM, and an existing MIXA.lg1
                // in logs.
                File.WriteAllText(App.Dir + "/sync/MIXA.bcd", "bcd ä\r\n", Iso);
                File.WriteAllText(App.Dir + "/sync/MIXB.bce", "bce ü\r\n", new UTF8Encoding(false));
                File.WriteAllBytes(App.Dir + "/logs/MIXA.lg1", Encoding.ASCII.GetBytes("old\r\n"));
            });
            try
            {
                ToolStripItem status = StatusLabel(f, "toolStripStatusLabelFileSync");
                // Two files synced.
                string done = CurrentCulture._Sentences.FormMain_ToolStrip_FileSync_Completed1 + " 2 " + CurrentCulture._Sentences.FormMain_ToolStrip_FileSync_Completed2;
                // Up to 20 s for the sync to finish.
                Assert.True(App.Pump(() => status.Text.EndsWith(done), 20000), status.Text);

                Assert.Empty(Directory.GetFiles(App.Dir + "/sync"));
                // MIXA's text is appended after the existing line, converted to UTF-8, under .lg1:
                // .bcd files map to the first extension and encoding.
                Assert.Equal(App.Cat(Encoding.ASCII.GetBytes("old\r\n"), new UTF8Encoding(false).GetBytes("bcd ä\r\n")),
                    File.ReadAllBytes(App.Dir + "/logs/MIXA.lg1"));
                // MIXB becomes a new .lg2 file in Latin-1, the second encoding.
                Assert.Equal(Iso.GetBytes("bce ü\r\n"), File.ReadAllBytes(App.Dir + "/logs/MIXB.lg2"));
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void TheChosenCultureFileGivesTheFormsTheirTexts()
        {
            string culture = Program.CultureNew;
            string testish = Program.CulturePath + "Testish.xml";
            try
            {
                // A copy of the English file with one text changed.
                XDocument doc = XDocument.Load(Program.CulturePath + "English.xml");
                doc.Root.Element("FormMain_Menu_File").Value = "Fichier";
                doc.Save(testish);

                Program.CultureNew = "Testish";
                // Load reads the file named by CultureNew; forms created afterwards take their
                // texts from it.
                CurrentCulture.Load();
                using (FormMain f = new FormMain())
                {
                    Assert.Equal("Fichier", FileMenu(f).Text);
                }
                using (FormPreferences p = new FormPreferences(null))
                {
                    ComboBox languages = Find<ComboBox>(p, "cbLanguage");
                    Assert.Contains("Testish", languages.Items.Cast<object>().Select(i => i.ToString()));
                    // The new file appears in the language list and is the selected entry.
                    Assert.Equal("Testish", languages.Text);
                }

                // A culture without a file falls back to English.
                Program.CultureNew = "Klingon";
                CurrentCulture.Load();
                using (FormMain f = new FormMain())
                {
                    // The English text, with & marking the access key.
                    Assert.Equal("&File", FileMenu(f).Text);
                }
            }
            finally
            {
                // The test file is deleted and the previous culture reloaded, so later tests see
                // their usual texts.
                File.Delete(testish);
                Program.CultureNew = culture;
                CurrentCulture.Load();
            }
        }
    }
}
