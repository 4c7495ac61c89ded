using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using net.gartaren.BmCom;
using Xunit;

namespace BmCom.Tests
{
    [Collection("App")]
    public class FirmwareTests
    {
        /// <summary>
        /// The main window's text box, where the server and the upgrade write their messages.
        /// </summary>
        private static string Text(FormMain f)
        {
            return f.Controls.Find("tbText", true).Single().Text;
        }

        /// <summary>A firmware file: type byte, version float (low byte first), the image.</summary>
        private static byte[] FwFile(COM_FTYPE type, float version, byte[] image)
        {
            // BitConverter uses the host's byte order, so this gives the low-byte-first layout
            // only on little-endian machines.
            return App.Cat(new byte[] { (byte)type }, BitConverter.GetBytes(version), image);
        }

        /// <summary>
        /// A fixed seed gives the same bytes on every call, so Image(300, 3) twice yields equal
        /// images.
        /// </summary>
        private static byte[] Image(int size, int seed)
        {
            var image = new byte[size];
            new Random(seed).NextBytes(image);
            return image;
        }

        /// <summary>
        /// Writes a package with MXR_MAIN 1.05 and DSP_MAIN 2.00 (no file for the boot types) and
        /// starts the server on it.
        /// </summary>
        private static void StartServer(FormMain f, bool force, byte[] mxrImage, byte[] dspImage)
        {
            string zip = App.Dir + "/pkg.zip";
            using (var z = new Ionic.Zip.ZipFile())
            {
                z.AddEntry("MXR_MAIN.fw", FwFile(COM_FTYPE.MXR_MAIN, 1.05f, mxrImage));
                z.AddEntry("DSP_MAIN.fw", FwFile(COM_FTYPE.DSP_MAIN, 2.00f, dspImage));
                z.Save(zip);
            }
            // StartFirmwareServer reports whether it accepted the package; force is passed through
            // unchanged.
            Assert.True(f.StartFirmwareServer(zip, force));
            // The server opens the port (and discards what came before) only after reading the
            // package; its status label then says it is listening.
            var labels = f.Controls.OfType<StatusStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>());
            // labels is a lazy query, so each pump re-reads the status items; all three parts must
            // appear before the mixer may send.
            Assert.True(App.Pump(() => labels.Any(i =>
                i.Text.StartsWith(CurrentCulture._Sentences.FormMain_ComMode_FirmwareServer) &&
                i.Text.Contains(App.Port(4)) && i.Text.Contains(CurrentCulture._Sentences.FormMain_PortStatus_Listening))));
        }

        /// <summary>The version query of a mixer whose four files are all at 1.00.</summary>
        private static byte[] VersionQuery()
        {
            // The leading 0xFF is echoed in the reply, followed by one float per file type.
            byte[] v = BitConverter.GetBytes(1.00f);
            return App.Cat(new byte[] { 0xFF }, v, v, v, v);
        }

        [Fact]
        public void FirmwareServerAnswersVersionsAndServesEveryBlock()
        {
            FormMain f = App.Start();
            try
            {
                // MXR_MAIN ends with a short block; DSP_MAIN ends at a block boundary, so its
                // last block carries no image bytes.
                byte[] mxr = Image(600, 1), dsp = Image(256, 2);
                StartServer(f, false, mxr, dsp);
                // Reading the package logs each file's type and version.
                Assert.True(App.Pump(() => Text(f).Contains("FileType MXR_MAIN, Version 1.05") && Text(f).Contains("FileType DSP_MAIN, Version 2.00")));
                Mixer m = Mixer.Line(4);
                m.Send((byte)BmCommand.FirmwareVersion, VersionQuery());
                byte[] zero = new byte[4];
                // Status 0x00, the echoed 0xFF, then four floats: zero in the two slots whose
                // types the package lacks, and 1.05 and 2.00 for the packed files.
                Assert.Equal(App.Cat(new byte[] { 0x00, 0xFF }, zero, BitConverter.GetBytes(1.05f), zero, BitConverter.GetBytes(2.00f)), m.ReadFrame());

                foreach (var file in new[] { Tuple.Create(COM_FTYPE.MXR_MAIN, mxr), Tuple.Create(COM_FTYPE.DSP_MAIN, dsp) })
                {
                    var got = new List<byte>();
                    for (int block = 0; ; block++)
                    {
                        // Request: the file type, then the block number low byte first.
                        byte[] req = { (byte)file.Item1, (byte)block, (byte)(block >> 8) };
                        m.Send((byte)BmCommand.DataRequest, req);
                        byte[] r = m.ReadFrame();
                        Assert.NotNull(r);
                        // Each reply starts with status 0x00 and echoes the three request bytes;
                        // the remaining bytes are image data.
                        Assert.Equal(App.Cat(new byte[] { 0x00 }, req), r.Take(4).ToArray());
                        got.AddRange(r.Skip(4));
                        // A block with fewer than 256 image bytes is the last. 600 bytes come as
                        // 256, 256 and 88; 256 bytes come as one full block and then block 1 with
                        // none.
                        if (r.Length - 4 < 256) break;
                    }
                    Assert.Equal(file.Item2, got.ToArray());
                }
                // The empty final block of DSP_MAIN is logged as block 1.
                Assert.True(App.Pump(() => Text(f).Contains("Sending DSP_MAIN, block 1")));
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void ForcedServerReplacesRunningOneOffersVersion001AndStops()
        {
            FormMain f = App.Start();
            try
            {
                // A running server is replaced by the forced one.
                StartServer(f, false, Image(300, 3), Image(10, 4));
                // Same images with force set; the first server must be replaced, not left running.
                StartServer(f, true, Image(300, 3), Image(10, 4));
                Mixer m = Mixer.Line(4);
                m.Send((byte)BmCommand.FirmwareVersion, VersionQuery());
                // The forced version is the float 0.01, lower than any mixer's.
                byte[] zero = new byte[4], forced = { 10, 215, 35, 60 };
                // Every packed file is offered at the forced value; the absent types stay zero.
                Assert.Equal(App.Cat(new byte[] { 0x00, 0xFF }, zero, forced, zero, forced), m.ReadFrame());

                // MXR_BOOT is not in the package: Fail status with one zero data byte.
                m.Send((byte)BmCommand.DataRequest, new byte[] { (byte)COM_FTYPE.MXR_BOOT, 0, 0 });
                Assert.Equal(new byte[] { STSChars.Fail, 0 }, m.ReadFrame());
                // The log shows both the forced mode and the refused request.
                Assert.True(App.Pump(() => Text(f).Contains("Force update") && Text(f).Contains("Rejected MXR_BOOT, block 0")));

                // Stopped, the server answers no more.
                Assert.True(f.StopFirmware());
                m.Send((byte)BmCommand.DataRequest, new byte[] { (byte)COM_FTYPE.MXR_MAIN, 0, 0 });
                // No frame within 1500 ms means the stopped server did not reply.
                Assert.Null(m.ReadFrame(1500));
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void FirmwareFileRejectsShortFilesAndUnknownTypesAndBlocksPastTheEnd()
        {
            // A unique temporary folder keeps concurrent runs from sharing the file.
            string dir = Path.Combine(Path.GetTempPath(), "bmcomfw-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Writes the bytes to one file and returns the parsed FirmwareFile, or null when
                // init refuses it.
                Func<byte[], FirmwareFile> read = bytes =>
                {
                    File.WriteAllBytes(dir + "/f", bytes);
                    var fw = new FirmwareFile();
                    return fw.init(dir + "/f") ? fw : null;
                };
                // One type byte and three bytes: shorter than the five-byte type-and-version
                // header.
                Assert.Null(read(new byte[] { 1, 0, 0, 0 }));
                // COM_FTYPE.MAX itself is refused as a type, as is the value 7.
                Assert.Null(read(FwFile(COM_FTYPE.MAX, 1f, new byte[10])));
                Assert.Null(read(FwFile((COM_FTYPE)7, 1f, new byte[10])));
                // A path that does not exist gives false.
                Assert.False(new FirmwareFile().init(dir + "/missing"));

                FirmwareFile ok = read(FwFile(COM_FTYPE.DSP_BOOT, 1.5f, Image(300, 5)));
                Assert.NotNull(ok);
                Assert.Equal(1.5f, ok.version_float);
                // Blocks are given only for the file's own type.
                Assert.Null(ok.getBlock(COM_FTYPE.DSP_MAIN, 0));
                // Block 0 takes 256 of the 300 bytes, leaving 44 for block 1; count includes three
                // bytes besides those 44.
                Assert.Equal(3 + 44, (int)ok.getBlock(COM_FTYPE.DSP_BOOT, 1).count);
                // Block 2 starts past the end of a 300-byte image.
                Assert.Null(ok.getBlock(COM_FTYPE.DSP_BOOT, 2));
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void Bm330UpgradeRunsAvrospAndShowsItsOutput()
        {
            FormMain f = App.Start();
            try
            {
                string hex = App.Dir + "/fw.hex";
                // An Intel HEX file: one record of 16 data bytes at address 0, then the
                // end-of-file record.
                File.WriteAllText(hex, ":10000000000102030405060708090A0B0C0D0E0F78\r\n:00000001FF\r\n");
                // UpgradeFirmware returns as soon as it has started; completion is signalled by a
                // message box.
                Assert.True(f.UpgradeFirmware(hex));
                // Up to 20 s for the programmer to finish.
                Assert.True(App.Pump(() => App.MessageBoxes.Count > 0, 20000));
                Assert.StartsWith(CurrentCulture._Sentences.FormMain_MessageBox_FirmwareCompleted, App.MessageBoxes.Single());
                Assert.Contains("Programming flash: 16 bytes", Text(f));
                Assert.Contains("Verifying flash: 16 bytes from 0x000000 to 0x00000F OK", Text(f));
                Assert.Contains("port " + App.Port(4), Text(f));
                // After the upgrade, the handler is back in data collection mode.
                Assert.Equal(ComMode.DataCollection, f._ComHandler.comMode);

                // A broken file: AVROSP's own error text is shown.
                File.WriteAllText(hex, ":10000000000102030405060708090A0B0C0D0E0F00\r\n:00000001FF\r\n");
                App.MessageBoxes.Clear();
                Assert.True(f.UpgradeFirmware(hex));
                Assert.True(App.Pump(() => App.MessageBoxes.Count > 0, 20000));
                Assert.Contains("Error: line 1: checksum error", Text(f));
                Assert.DoesNotContain("Programming", Text(f));
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void StopEndsAnUpgradeWhileTheProgrammerIsSilent()
        {
            // AVROSPPath is static, so the real value is kept and restored in finally.
            string avrosp = Program.AVROSPPath;
            FormMain f = App.Start();
            try
            {
                // A programmer that writes a line, then works without a word for 20 s.
                Program.AVROSPPath = App.Dir;
                File.WriteAllText(App.Dir + "/AVROSP.exe", "#!/bin/sh\necho Erasing chip\nexec sleep 20\n");
                // Makes the script executable; WaitForExit ensures this is done before the upgrade
                // starts.
                System.Diagnostics.Process.Start("chmod", "+x " + App.Dir + "/AVROSP.exe").WaitForExit();
                // An end record alone is enough for UpgradeFirmware to start.
                File.WriteAllText(App.Dir + "/fw.hex", ":00000001FF\r\n");
                Assert.True(f.UpgradeFirmware(App.Dir + "/fw.hex"));
                // Two seconds let the script print its line and enter its sleep.
                App.Pump(() => false, 2000);
                var watch = System.Diagnostics.Stopwatch.StartNew();
                Assert.True(f.StopFirmware());
                // StopFirmware must end the silent programmer within 5 s instead of waiting out
                // its 20 s sleep.
                Assert.True(watch.ElapsedMilliseconds < 5000, watch.ElapsedMilliseconds + " ms");
            }
            finally
            {
                Program.AVROSPPath = avrosp;
                App.Stop(f);
            }
        }
    }
}
