/*
 * Tests the configuration job from end to end. Each test starts the main window with App.Start and
 * drives it through FormMain's public methods, the configuration dialogs or DSHandler, then checks
 * the result on the test's own thread. Where a mixer takes part, Mixer.Line(3) plays the mixer's
 * end of the configuration line, which App.Start sets as ConfigPort. It reads frames and answers
 * them while App.Pump keeps the window's messages flowing. App's timer closes every message box
 * and records it in App.MessageBoxes, which ShownNote checks by count and caption. Every test
 * closes its window in a finally block, so a failed assert does not leave the window open for the
 * next test.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using net.gartaren.BmCom;
using Xunit;

namespace BmCom.Tests
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel. That matters here because the tests
    /// share BmComApp.Instance, Program._mainForm and the serial lines.
    /// </summary>
    [Collection("App")]
    public class ConfigurationTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers all child controls. Single throws when no control, or more than
            // one control, has this name and type, so a renamed or duplicated control fails the
            // test at once.
            return parent.Controls.Find(name, true).OfType<T>().Single();
        }

        private static byte[] Bytes(byte cmd, params byte[][] data)
        {
            // Builds the command byte followed by the data, which is the shape Mixer.ReadFrame
            // returns once it strips SOH, SOHINV, the length and the checksum. For example,
            // Bytes('H', head1, {0x06}) gives 'H', the 8 name bytes, 2, 1 and 0x06: 13 bytes.
            return App.Cat(new byte[] { cmd }, App.Cat(data));
        }

        /// <summary>
        /// Under Mono App.MessageBoxes keeps only a box's button texts and caption, not its message,
        /// so the tests tell boxes apart by caption and count.
        /// </summary>
        private static bool ShownNote(int count)
        {
            // The count must match exactly, so an extra box fails the check. The leading space
            // matches how App.Start joins a box's text and caption; an Error box shown after the
            // Note is caught by the count.
            return App.MessageBoxes.Count == count && App.MessageBoxes.Last().EndsWith(" " + CurrentCulture._Sentences.General_Note);
        }

        [Fact]
        public void ReceivedConfigurationIsAcknowledgedAndShown()
        {
            FormMain f = App.Start();
            try
            {
                Mixer m = Mixer.Line(3);
                TextBox text = Find<TextBox>(f, "tbText");
                f.SelectedBloodMixer = BloodMixer.BM550;
                // The job must be running before the mixer sends, otherwise the frames below would
                // reach a line nobody reads for configuration.
                Assert.True(f.ReceiveConfiguration());
                // BM550 'H' in two blocks: name, block count, block number, UTF-8 text.
                byte[] head1 = App.Cat(App.Name("MIX550"), new byte[] { 2, 1 });
                byte[] head2 = App.Cat(App.Name("MIX550"), new byte[] { 2, 2 });
                m.Send((byte)'H', App.Cat(head1, Encoding.UTF8.GetBytes("$01\"MIX550\"\r\n")));
                // The expected ACK has the same command, the 10 header bytes echoed back and then
                // 0x06. The second block is sent only after the first ACK, the same order the
                // mixer keeps.
                Assert.Equal(Bytes((byte)'H', head1, new byte[] { 0x06 }), m.ReadFrame());
                m.Send((byte)'H', App.Cat(head2, Encoding.UTF8.GetBytes("#000110\"Größe\"\r\n")));
                Assert.Equal(Bytes((byte)'H', head2, new byte[] { 0x06 }), m.ReadFrame());
                // Both blocks' text is joined in block order. Pump waits up to 8000 ms for the
                // text, and on a time-out the current text becomes the failure message.
                Assert.True(App.Pump(() => text.Text == "$01\"MIX550\"\r\n#000110\"Größe\"\r\n"), text.Text);

                // BM330: plain text through Charset.txt (142 is 'Ä'), taken once the line is quiet.
                f.SelectedBloodMixer = BloodMixer.BM330;
                Assert.True(f.ReceiveConfiguration());
                // The window's messages run for 800 ms before the mixer writes, so the BM330 job
                // has been started before any byte arrives.
                App.Pump(() => false, 800);
                // For a BM330 the bytes are written raw, with no frame around them.
                m.Write(App.Cat(Encoding.ASCII.GetBytes("$01\"M"), new byte[] { 142 }, Encoding.ASCII.GetBytes("\"\r\n$03\"1234\"\r\n")));
                // The byte 142 comes back as 'Ä', and the ASCII bytes around it are unchanged.
                Assert.True(App.Pump(() => text.Text == "$01\"MÄ\"\r\n$03\"1234\"\r\n"), text.Text);
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void ConfigurationTextRoundTripsThroughDataSet()
        {
            FormMain f = App.Start();
            try
            {
                // Every line kind; the relative validator has a two-digit index.
                string conf =
                    "$01\"MIX1\"\r\n" +
                    "$02\"*\"\r\n" +
                    "$03\"1234\"\r\n" +
                    "$04[10\"Mann,Frau\",11K,12C,NAD,05,10,20]\r\n" +
                    "$05\"REW\"\r\n" +
                    "%01\"AB\"03\r\n" +
                    "&01\"***\"15\r\n" +
                    "#000110\"Gender\"\r\n" +
                    "#100111\"Weight\"!KG!\r\n" +
                    "#029912\"Height\";%01,&01\r\n";
                DataSetBm ds = new DataSetBm();
                DSHandler dsh = new DSHandler(ds);
                // As these tests use it, ParseConfig returns false when no line was refused and
                // true when a line was refused. Here all ten lines must be accepted.
                Assert.False(dsh.ParseConfig(conf, BloodMixer.BM330_1));
                // The two digits after the quoted text of &01, "15", become the validator's
                // StartIndex.
                Assert.Equal(15, ds.RelativeValidator.Single().StartIndex);
                // BuildConfig must rebuild the text exactly: the same line order, the same
                // formatting and CR LF after every line.
                Assert.Equal(conf, dsh.BuildConfig());
                // A successful parse shows no message box at all.
                Assert.Empty(App.MessageBoxes);
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void BadConfigurationLinesAreRejected()
        {
            FormMain f = App.Start();
            try
            {
                DataSetBm ds = new DataSetBm();
                DSHandler dsh = new DSHandler(ds);

                // A validator id used twice: the line is refused, parsing stops there.
                Assert.True(dsh.ParseConfig("%01\"AB\"03\r\n%01\"CD\"04\r\n#000110\"Q\"\r\n", BloodMixer.BM330));
                Assert.Equal("AB", ds.AbsoluteValidator.Single().MustContain);
                Assert.Empty(ds.BarCodeQuestion);
                // One Note box is shown for the refused line.
                Assert.True(ShownNote(1));

                // An unknown point of time: its own message, then the line's.
                Assert.True(dsh.ParseConfig("#900110\"Q\"\r\n", BloodMixer.BM330));
                Assert.Empty(ds.BarCodeQuestion);
                // The box count rises from 1 to 3, so this one bad line shows two boxes.
                Assert.True(ShownNote(3));

                // An information code used twice.
                Assert.True(dsh.ParseConfig("#000110\"Q\"\r\n#100110\"R\"\r\n", BloodMixer.BM330));
                Assert.Equal("Q", ds.BarCodeQuestion.Single().StartText);
                // The count rises from 3 to 5. The first question is kept, and the second, with
                // the same information code, is dropped.
                Assert.True(ShownNote(5));
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void EditedConfigurationReturnsToMainWindow()
        {
            FormMain f = App.Start();
            try
            {
                f.SelectedBloodMixer = BloodMixer.BM550;
                TextBox text = Find<TextBox>(f, "tbText");
                text.Text = "$01\"MIX550\"\r\n$03\"1234\"\r\n$05\"REW\"\r\n#000110\"Donor\"!END!\r\n";
                // The item is looked up by name among the drop-down items of the top-level menus.
                // Single fails if the item is missing or appears twice.
                ToolStripItem edit = Find<MenuStrip>(f, "menuStrip1").Items.OfType<ToolStripMenuItem>()
                    .SelectMany(i => i.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Name == "editConfigToolStripMenuItem");
                // Edit opens FormConfigurationTool modally; this timer plays the user: once the text
                // is parsed into the form, it renames the mixer and clicks OK (or gives up).
                int ticks = 0;
                // This is the Windows Forms timer, so its ticks run on the test's thread inside
                // the modal dialog's own message loop, while PerformClick below is still blocked.
                var user = new Timer { Interval = 100 };
                user.Tick += (o, e) =>
                {
                    FormConfigurationTool tool = Application.OpenForms.OfType<FormConfigurationTool>().FirstOrDefault();
                    if (tool == null) return;
                    TextBox identity = Find<TextBox>(tool, "tbMixerIdentity");
                    // Waiting for "MIX550" proves the dialog has parsed the main window's text
                    // before the timer changes anything.
                    if (identity.Text == "MIX550")
                    {
                        identity.Text = "MIX551";
                        Find<Button>(tool, "btnOK").PerformClick();
                    }
                    // 50 ticks of 100 ms is about 5 s. Closing the tool then lets PerformClick
                    // return, so the assert fails instead of the test hanging.
                    if (++ticks > 50) tool.Close();
                };
                user.Start();
                try { edit.PerformClick(); }
                finally { user.Dispose(); }
                // Only the $01 line changes. The other lines, including the question's !END! stop
                // text, come back exactly as they went in.
                Assert.Equal("$01\"MIX551\"\r\n$03\"1234\"\r\n$05\"REW\"\r\n#000110\"Donor\"!END!\r\n", text.Text);
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void RelativeValidatorNeedsAtLeastOneCharacter()
        {
            FormMain f = App.Start();
            try
            {
                DataSetBm ds = new DataSetBm();
                using (FormConfigValidator v = new FormConfigValidator(false, null, ds))
                {
                    v.Show();
                    // Start position 5 with 0 characters is the case the range check must refuse.
                    Find<TextBox>(v, "tbInput1").Text = "5";
                    Find<TextBox>(v, "tbInput2").Text = "0";
                    Find<Button>(v, "btnOK").PerformClick();
                    // Refused: the range message, no row, the dialog stays open.
                    Assert.True(ShownNote(1));
                    Assert.Empty(ds.RelativeValidator);
                    // The dialog stays open, so the user can correct the value.
                    Assert.True(v.Visible);

                    Find<TextBox>(v, "tbInput2").Text = "3";
                    Find<Button>(v, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, v.DialogResult);
                    DataSetBm.RelativeValidatorRow row = ds.RelativeValidator.Single();
                    Assert.Equal(5, row.StartIndex);
                    Assert.Equal(3, row.RelevantCount);
                    // Still a single box: the accepted click added no message.
                    Assert.Single(App.MessageBoxes);
                }
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void EditedRepeatedQuestionIsNotCountedAgainstTheRepeatLimit()
        {
            FormMain f = App.Start();
            try
            {
                DataSetBm ds = new DataSetBm();
                DSHandler dsh = new DSHandler(ds);
                // All three question lines must be accepted, so the limit checks below start from
                // a valid data set.
                Assert.False(dsh.ParseConfig("#029922\"Q22\"!S1!\r\n#029923\"Q23\"!S2!\r\n#009924\"Q24\"\r\n", BloodMixer.BM550));
                DataSetBm.BarCodeQuestionRow q22 = ds.BarCodeQuestion.Single(q => q.InformationCode == "22");
                // Editing one of the two repeated questions is accepted.
                using (FormBarCodeQuestion b = new FormBarCodeQuestion(ds, q22))
                {
                    b.Show();
                    Find<TextBox>(b, "tbStopText").Text = "S9";
                    Find<Button>(b, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, b.DialogResult);
                    Assert.Equal("S9", q22.StopText);
                    // Saving an edit of a question already in the data set shows no message.
                    Assert.Empty(App.MessageBoxes);
                }
                // A third repeated question is still refused.
                DataSetBm.BarCodeQuestionRow q24 = ds.BarCodeQuestion.Single(q => q.InformationCode == "24");
                using (FormBarCodeQuestion b = new FormBarCodeQuestion(ds, q24))
                {
                    b.Show();
                    // Index 1 of the repeat-count list is the choice the test expects to exceed
                    // the limit. After the refusal, q24 keeps its repeat count "0".
                    Find<ComboBox>(b, "cbRepeatCount").SelectedIndex = 1;
                    Find<TextBox>(b, "tbStopText").Text = "S3";
                    Find<Button>(b, "btnOK").PerformClick();
                    Assert.True(ShownNote(1));
                    Assert.Equal("0", q24.RepeatCountRow.CfgId);
                }
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void ConfigurationIsSentLineByLineToBm550AndAtOnceToBm330()
        {
            FormMain f = App.Start();
            try
            {
                Mixer m = Mixer.Line(3);
                // BM550: one 'D' frame a line, each answered by an ACK frame; success is a Note
                // (a failure would be an Error) and data collection resumes.
                f.SelectedBloodMixer = BloodMixer.BM550;
                // True here only means the send job started. The frames and the Note below show
                // that it worked.
                Assert.True(f.SendConfiguration("$01\"MIX550\"\r\n#000110\"Größe\"\r\n"));
                foreach (string line in new[] { "$01\"MIX550\"\r\n", "#000110\"Größe\"\r\n" })
                {
                    // Each 'D' frame carries one line's UTF-8 bytes, CR LF included, so "Größe"
                    // takes two bytes each for 'ö' and 'ß'.
                    Assert.Equal(Bytes((byte)'D', Encoding.UTF8.GetBytes(line)), m.ReadFrame());
                    // The mixer answers each line before it reads the next frame, in the same
                    // order as a mixer acknowledging line by line.
                    m.Send((byte)'D', new byte[] { 0x06 });
                }
                // A single Note is shown only after both lines have been acknowledged.
                Assert.True(App.Pump(() => ShownNote(1)), string.Join("|", App.MessageBoxes));
                Assert.True(App.Pump(() => f._ComHandler.comMode == ComMode.DataCollection));

                // BM330: the whole text in one write through Charset.txt.
                f.SelectedBloodMixer = BloodMixer.BM330;
                Assert.True(f.SendConfiguration("$01\"MÄ\"\r\n$03\"1234\"\r\n"));
                // ReadAll returns after 1000 ms without new bytes. The whole text is compared as
                // one unframed byte array, with 'Ä' sent as 142.
                Assert.Equal(App.Cat(Encoding.ASCII.GetBytes("$01\"M"), new byte[] { 142 }, Encoding.ASCII.GetBytes("\"\r\n$03\"1234\"\r\n")), m.ReadAll(1000));
                // The count goes from 1 to 2: this job's own Note follows the BM550 Note.
                Assert.True(App.Pump(() => ShownNote(2)), string.Join("|", App.MessageBoxes));
                Assert.True(App.Pump(() => f._ComHandler.comMode == ComMode.DataCollection));
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void CommandIsSentAsOneByteFrame()
        {
            FormMain f = App.Start();
            try
            {
                Mixer m = Mixer.Line(3);
                Assert.True(f.SendCommand('R'));
                // The frame's data is only the command byte, so its length field is 1.
                Assert.Equal(new byte[] { (byte)'R' }, m.ReadFrame());
                // Sending a command also ends with a Note, and afterwards data collection resumes.
                Assert.True(App.Pump(() => ShownNote(1)), string.Join("|", App.MessageBoxes));
                Assert.True(App.Pump(() => f._ComHandler.comMode == ComMode.DataCollection));
            }
            finally { App.Stop(f); }
        }
    }
}
