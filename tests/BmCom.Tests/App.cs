using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BmCom;
using Xunit;

namespace BmCom.Tests
{
    /// <summary>
    /// Starts the main window the way Program.Main does, with the settings pointed at a fresh
    /// folder, the serial lines of stubs/serial-line.sh and a test UDP port. Everything runs on the
    /// test's thread; Pump lets the handlers' BeginInvoke calls reach the window.
    /// </summary>
    public static class App
    {
        public static readonly int UdpPort = int.Parse(Environment.GetEnvironmentVariable("BMCOM_UDP_PORT") ?? "10500");
        public static readonly string TtyDir = Environment.GetEnvironmentVariable("BMCOM_TTY_DIR") ?? "/tmp/bmcom";
        public static readonly List<string> MessageBoxes = new List<string>();
        public static string Dir;

        public static string Port(int n) { return TtyDir + "/com" + n; }

        public static FormMain Start(Action<BmComApp> settings = null)
        {
            Dir = Path.Combine(Path.GetTempPath(), "bmcomtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir + "/logs");
            Directory.CreateDirectory(Dir + "/sync");
            BmComApp s = BmComApp.Instance;
            s.DataCollectionPort = Port(1);
            s.DataCollectionPort2 = Port(2);
            s.ConfigPort = Port(3);
            s.FirmwarePort = Port(4);
            s.FirmwareEnabled = true;
            s.DataCollectionLogPath = Dir + "/logs/";
            s.DataCollectionSynchPath = Dir + "/sync/";
            s.DataCollectionFileExtension = ".bcd";
            s.DataCollectionFileExtension2 = ".bce";
            s.DataCollectionFileEncoding1 = "iso-8859-1";
            s.DataCollectionFileEncoding2 = "utf-8";
            s.udpServerPortNumber = UdpPort;
            s.AutomaticRealTimeMonitor = true;
            s.UseOldNewLineStyle = false;
            if (settings != null) settings(s);

            MessageBoxes.Clear();
            FormMain f = new FormMain();
            Program._mainForm = f;
            f.Show();
            // Closes the message boxes that the jobs show, keeping their text.
            var closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (o, e) =>
            {
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(m => m.GetType().Name == "MessageBoxForm").ToList())
                {
                    MessageBoxes.Add(MessageText(m) + " " + m.Text);
                    m.Close();
                }
            };
            closer.Start();
            f.FormClosed += (o, e) => closer.Dispose();
            Pump(() => f._ComHandler != null);
            return f;
        }

        /// <summary>
        /// Mono's message box keeps its text in a field, not in a control.
        /// </summary>
        public static string MessageText(Form m)
        {
            return (string)m.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(m);
        }

        public static void Stop(FormMain f)
        {
            f.Close();
            f.Dispose();
            Pump(() => false, 300);
        }

        public static bool Pump(Func<bool> done, int ms = 8000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(10);
            }
            return done();
        }

        public static byte[] Frame(byte cmd, byte[] data)
        {
            var f = new List<byte> { 0x01, 0xFE, (byte)((data.Length + 1) >> 8), (byte)(data.Length + 1), cmd };
            f.AddRange(data);
            f.Add((byte)(cmd + data.Sum(b => b)));
            return f.ToArray();
        }

        public static byte[] Name(string name)
        {
            return System.Text.Encoding.ASCII.GetBytes(name.PadRight(8));
        }

        public static byte[] Cat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }
    }

    /// <summary>
    /// The mixer's end of a line: a pty of stubs/serial-line.sh or a UDP socket on 127.0.0.2.
    /// Received bytes are gathered by a background thread, so the test's thread can pump.
    /// </summary>
    public class Mixer : IDisposable
    {
        private readonly BlockingCollection<byte> _Rx = new BlockingCollection<byte>();
        private readonly Action<byte[]> _Write;
        private readonly IDisposable _Line;
        private readonly List<byte> _Buf = new List<byte>();

        private static readonly Dictionary<int, Mixer> _Lines = new Dictionary<int, Mixer>();

        /// <summary>
        /// The mixer's end of serial line n, opened once for the run (a blocked read on a pty
        /// can't be called off, so a second reader would take the bytes); what is left from an
        /// earlier test is dropped.
        /// </summary>
        public static Mixer Line(int n)
        {
            Mixer m;
            if (!_Lines.TryGetValue(n, out m))
            {
                _Lines[n] = m = new Mixer(n);
            }
            App.Pump(() => false, 300);
            byte b;
            while (m._Rx.TryTake(out b)) { }
            m._Buf.Clear();
            return m;
        }

        private Mixer(int n)
        {
            var r = new FileStream(App.TtyDir + "/mixer" + n, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            var w = new FileStream(App.TtyDir + "/mixer" + n, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            _Write = b => { w.Write(b, 0, b.Length); w.Flush(); };
            _Line = w;
            var buf = new byte[4096];
            Reader(() => buf.Take(r.Read(buf, 0, buf.Length)).ToArray(), r);
        }

        public Mixer()
        {
            var u = new UdpClient();
            u.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            u.Client.Bind(new IPEndPoint(IPAddress.Parse("127.0.0.2"), App.UdpPort));
            var to = new IPEndPoint(IPAddress.Loopback, App.UdpPort);
            _Write = b => u.Send(b, b.Length, to);
            _Line = u;
            Reader(() => { var ep = new IPEndPoint(IPAddress.Any, 0); return u.Receive(ref ep); }, null);
        }

        private void Reader(Func<byte[]> read, IDisposable extra)
        {
            var t = new Thread(() =>
            {
                try { while (true) { foreach (var b in read()) _Rx.Add(b); } }
                catch { }
                if (extra != null) extra.Dispose();
            });
            t.IsBackground = true;
            t.Start();
        }

        public void Write(byte[] b) { _Write(b); }

        public void Send(byte cmd, byte[] data) { _Write(App.Frame(cmd, data)); }

        /// <summary>
        /// The next frame read by its length, pumping the window meanwhile; null on a time-out.
        /// Returns the command and the data; a bad checksum fails the test.
        /// </summary>
        public byte[] ReadFrame(int ms = 8000)
        {
            List<byte> bytes = _Buf;
            App.Pump(() =>
            {
                byte b;
                while (_Rx.TryTake(out b)) bytes.Add(b);
                int s = bytes.FindIndex(x => x == 0x01);
                bytes.RemoveRange(0, s < 0 ? bytes.Count : s);
                return bytes.Count >= 5 && bytes.Count >= bytes[2] * 256 + bytes[3] + 5;
            }, ms);
            if (bytes.Count < 5 || bytes.Count < bytes[2] * 256 + bytes[3] + 5) return null;
            int len = bytes[2] * 256 + bytes[3];
            Assert.Equal(0xFE, bytes[1]);
            byte sum = 0;
            for (int i = 4; i < 4 + len; i++) sum += bytes[i];
            Assert.Equal(sum, bytes[4 + len]);
            byte[] frame = bytes.Skip(4).Take(len).ToArray();
            bytes.RemoveRange(0, len + 5);
            return frame;
        }

        /// <summary>
        /// All bytes until the line has been quiet for quietMs.
        /// </summary>
        public byte[] ReadAll(int quietMs = 2500)
        {
            var bytes = new List<byte>();
            DateTime last = DateTime.Now;
            App.Pump(() =>
            {
                byte b;
                while (_Rx.TryTake(out b)) { bytes.Add(b); last = DateTime.Now; }
                return (DateTime.Now - last).TotalMilliseconds > quietMs;
            }, 20000);
            return bytes.ToArray();
        }

        public void Dispose() { _Line.Dispose(); }
    }
}
