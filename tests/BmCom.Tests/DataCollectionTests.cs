/*
 * Drives the running main window with simulated mixers and checks data collection from end to end.
 * Serial and UDP records must be acknowledged with an ACK frame. Each record must be written once
 * to a log file per mixer, and serial records must also be listed in the records view. Each test
 * starts the app with App.Start and stops it in finally, so a failed assertion does not leave the
 * window or its ports open. The last test watches the process's open sockets through /proc/self/fd
 * while the UDP server retries a port held by another socket, and times how long StopListen takes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BmCom.Tests
{
    /// <summary>
    /// The "App" collection makes xUnit run these tests one after another with the other classes,
    /// not in parallel against the same shared app state and ports.
    /// </summary>
    [Collection("App")]
    public class DataCollectionTests
    {
        /// <summary>
        /// Searches the whole control tree; Single fails the test if the list is absent or found
        /// twice.
        /// </summary>
        private static ListView Records(FormMain f)
        {
            return f.Controls.Find("lvRecords", true).OfType<ListView>().Single();
        }

        [Fact]
        public void SerialRecordsAreLoggedAcknowledgedAndShown()
        {
            FormMain f = App.Start();
            try
            {
                {
                    // One mixer on each of two serial lines, so both serial inputs are exercised.
                    Mixer m1 = Mixer.Line(1), m2 = Mixer.Line(2);
                    // The condition never holds, so Pump only runs the app for 1.5 s and lets it
                    // open its ports before the mixers send.
                    App.Pump(() => false, 1500);
                    // BM330 'A': byte 142 is 'Ä' in Charset.txt.
                    byte[] a = App.Cat(App.Name("MIX330"), Encoding.ASCII.GetBytes("rec "), new byte[] { 142 }, Encoding.ASCII.GetBytes("\r\n"));
                    m1.Send((byte)'A', a);
                    // The acknowledgement echoes the command byte and the mixer name, then 0x06,
                    // the ASCII ACK.
                    Assert.Equal(App.Cat(new byte[] { (byte)'A' }, App.Name("MIX330"), new byte[] { 0x06 }), m1.ReadFrame());
                    // BM330 1.0 'B' on the second port.
                    m2.Send((byte)'B', App.Cat(App.Name("MIX3301"), Encoding.GetEncoding("iso-8859-1").GetBytes("B rec ü\r\n")));
                    Assert.Equal(App.Cat(new byte[] { (byte)'B' }, App.Name("MIX3301"), new byte[] { 0x06 }), m2.ReadFrame());
                    // A repeat is acknowledged but not logged twice.
                    m1.Send((byte)'A', a);
                    // Only some reply is required here; the log file check below shows the repeat
                    // was not written.
                    Assert.NotNull(m1.ReadFrame());
                }
                // Both serial mixers log to their name plus .bcd, and MIX330's file holds the
                // record once although it was sent twice.
                Assert.Equal("rec Ä\r\n", File.ReadAllText(App.Dir + "/logs/MIX330.bcd", Encoding.GetEncoding("iso-8859-1")));
                Assert.Equal("B rec ü\r\n", File.ReadAllText(App.Dir + "/logs/MIX3301.bcd", Encoding.GetEncoding("iso-8859-1")));
                // Three rows for three frames: the view lists the repeated record even though the
                // log holds it once.
                Assert.True(App.Pump(() => Records(f).Items.Count == 3));
                Assert.Equal("MIX330", Records(f).Items[0].SubItems[1].Text);
            }
            finally { App.Stop(f); }
        }

        [Fact]
        public void Bm550RecordOverUdpIsLoggedOnceAndAcknowledged()
        {
            FormMain f = App.Start();
            try
            {
                // Without a line number the mixer talks over UDP.
                using (Mixer m = new Mixer())
                {
                    App.Pump(() => false, 1000);
                    // The four bytes after the name are the sequence number, low byte first: 7
                    // here.
                    byte[] rec = App.Cat(App.Name("MIX550"), new byte[] { 7, 0, 0, 0 }, Encoding.UTF8.GetBytes("550 rec ü\r\n"));
                    m.Send((byte)'F', rec);
                    // The ACK is read by its length: the ACK byte must be counted in it.
                    Assert.Equal(App.Cat(new byte[] { (byte)'F' }, App.Name("MIX550"), new byte[] { 0x06 }), m.ReadFrame());
                    // Same sequence number: it is acknowledged, and the log check shows it is not
                    // written.
                    m.Send((byte)'F', rec);
                    Assert.NotNull(m.ReadFrame());
                    // Index 8 is the first sequence byte after the eight-byte name field, so this
                    // sends the same text as sequence 8, a new record.
                    rec[8] = 8;
                    m.Send((byte)'F', rec);
                    Assert.NotNull(m.ReadFrame());
                }
                // Two copies, for sequences 7 and 8; the repeat of 7 was dropped. BM550 logs use
                // .bce and UTF-8.
                Assert.Equal("550 rec ü\r\n550 rec ü\r\n", File.ReadAllText(App.Dir + "/logs/MIX550.bce", Encoding.UTF8));
            }
            finally { App.Stop(f); }
        }

        /// <summary>
        /// readlink resolves each /proc/self/fd entry; on Linux a socket descriptor reads as
        /// "socket:[inode]".
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int readlink(string path, byte[] buf, int size);

        [Fact]
        public void UdpServerWaitingForABusyPortStopsAtOnceAndLeavesNoSockets()
        {
            int port = App.UdpPort + 1;
            using (var busy = new System.Net.Sockets.UdpClient())
            {
                // Mono sets ReuseAddress on every new socket; without it the port is taken.
                busy.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress, false);
                busy.Client.Bind(new System.Net.IPEndPoint(System.Net.IPAddress.Any, port));
                // The port is freed after 12 s; the server must not wait for that to stop.
                var free = new System.Threading.Timer(o => busy.Close(), null, 12000, System.Threading.Timeout.Infinite);
                // The callback sets the UDP port in the settings before the window starts, so the
                // server keeps trying the busy port.
                FormMain f = App.Start(s => s.udpServerPortNumber = port);
                try
                {
                    var link = new byte[64];
                    // The link buffer is reused for each entry; n > 0 means readlink succeeded.
                    Func<int> sockets = () => Directory.GetFileSystemEntries("/proc/self/fd")
                        .Count(d => { int n = readlink(d, link, link.Length); return n > 0 && Encoding.ASCII.GetString(link, 0, n).StartsWith("socket:"); });
                    App.Pump(() => false, 1500);
                    // The baseline is taken after the server has started and made its first
                    // attempts.
                    int before = sockets();
                    App.Pump(() => false, 4000);
                    // Over four more seconds of retries, at most one socket may be added, so each
                    // failed attempt must release its socket.
                    Assert.True(sockets() - before <= 1, (sockets() - before) + " sockets more");
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    f._udphandler.StopListen();
                    // StopListen must return within 3 s while the port is still held.
                    Assert.True(watch.ElapsedMilliseconds < 3000, watch.ElapsedMilliseconds + " ms");
                }
                finally { App.Stop(f); free.Dispose(); }
            }
        }
    }
}
