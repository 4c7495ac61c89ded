// Stand-in for a blood mixer (BM330, BM330 1.0, BM550): plays the mixer's side of BmCom's jobs
// over a serial line (the mixerN end of a stubs/serial-line.sh pty pair) or over UDP.
// Frames: SOH 0x01, SOHINV 0xFE, length high, length low, command, data, checksum.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class Mixer
{
    const string Usage = @"usage: mono Mixer.exe COMMAND [--option value ...]
  record   --port P [--type A|B|F] [--name N] [--text T | --file F] [--seq N] [--charset Charset.txt]
  status   --port P [--name N] [--mode N] [--vol N] [--set N] [--flow N] [--events N] [--time HH:MM]
  sendconf --port P --kind plain|C|H --file F [--name N] [--block 200] [--charset Charset.txt]
  recvconf --port P --kind 550|330 [--quiet 3] [--charset Charset.txt]
  recvcmd  --port P
  firmware --port P --outdir D [--versions 1.00,1.00,1.00,1.00]
  mkfw     --type 0-3|MXR_BOOT|MXR_MAIN|DSP_BOOT|DSP_MAIN --version V --out F (--image F | --random N)
  P is the mixer end of a serial line (e.g. /tmp/bmcom/mixer1) or 'udp':
    --bind 127.0.0.2 (own address)  --to 127.0.0.1 (program)  --udp-port 10000
  --timeout S: wait for an answer (5)   --wait S: wait for the program to start sending (60)
  A record or configuration text gets CR LF added unless it ends in a line feed.";

    const byte ACK = 0x06;
    static readonly string[] Types = { "MXR_BOOT", "MXR_MAIN", "DSP_BOOT", "DSP_MAIN" };
    static readonly Encoding Latin1 = Encoding.GetEncoding(28591), Utf8 = new UTF8Encoding(false);
    static readonly Dictionary<string, string> Opt = new Dictionary<string, string>();
    static readonly BlockingCollection<byte> Rx = new BlockingCollection<byte>();
    static Dictionary<char, byte> c2b;
    static Dictionary<byte, char> b2c;
    static Action<byte[]> write;

    class Frame { public byte Cmd; public byte[] Data; }

    static int Main(string[] args)
    {
        int rc;
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            if (args.Length == 0 || args.Length % 2 == 0) throw new ArgumentException("");
            for (int i = 1; i < args.Length; i += 2)
            {
                if (!args[i].StartsWith("--")) throw new ArgumentException("");
                Opt[args[i].Substring(2)] = args[i + 1];
            }
            if (Opt.ContainsKey("charset")) LoadCharset(Opt["charset"]);
            if (args[0] != "mkfw") Open(Get("port", null));
            switch (args[0])
            {
                case "record": rc = Record(); break;
                case "status": rc = Status(); break;
                case "sendconf": rc = SendConf(); break;
                case "recvconf": rc = RecvConf(); break;
                case "recvcmd": rc = RecvCmd(); break;
                case "firmware": rc = Firmware(); break;
                case "mkfw": rc = MkFw(); break;
                default: throw new ArgumentException("");
            }
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine(e.Message.Length > 0 ? e.Message + "\n" + Usage : Usage);
            rc = 2;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("error: " + e.Message);
            rc = 2;
        }
        Console.Out.Flush();
        Environment.Exit(rc); // the reader thread may sit in a blocking read
        return rc;
    }

    static string Get(string key, string def)
    {
        string v;
        if (Opt.TryGetValue(key, out v)) return v;
        if (def == null) throw new ArgumentException("missing --" + key);
        return def;
    }
    static double Num(string key, string def) { return double.Parse(Get(key, def), CultureInfo.InvariantCulture); }
    static DateTime After(string key, string def) { return DateTime.Now.AddSeconds(Num(key, def)); }
    static int Fail(string msg) { Console.WriteLine("FAIL: " + msg); return 1; }

    // ---- line: serial (pty, already raw) or UDP; received bytes go to Rx ----
    static void Open(string port)
    {
        Func<byte[]> read;
        if (port == "udp")
        {
            int p = (int)Num("udp-port", "10000");
            var u = new UdpClient();
            u.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            u.Client.Bind(new IPEndPoint(IPAddress.Parse(Get("bind", "127.0.0.2")), p));
            var to = new IPEndPoint(IPAddress.Parse(Get("to", "127.0.0.1")), p);
            write = b => u.Send(b, b.Length, to);
            read = () => { var ep = new IPEndPoint(IPAddress.Any, 0); return u.Receive(ref ep); };
        }
        else
        {
            // Two unbuffered streams: Mono's FileStream writes back read-buffered bytes otherwise.
            var r = new FileStream(port, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            var w = new FileStream(port, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            write = b => { w.Write(b, 0, b.Length); w.Flush(); };
            var buf = new byte[4096];
            read = () => buf.Take(r.Read(buf, 0, buf.Length)).ToArray();
        }
        var t = new Thread(() =>
        {
            try { while (true) { var b = read(); if (b.Length == 0) Thread.Sleep(50); foreach (var x in b) Rx.Add(x); } }
            catch (Exception e) { Console.WriteLine("line closed: " + e.Message); }
        });
        t.IsBackground = true;
        t.Start();
    }

    static void Send(byte cmd, byte[] data)
    {
        var f = new List<byte> { 0x01, 0xFE, (byte)((data.Length + 1) >> 8), (byte)(data.Length + 1), cmd };
        f.AddRange(data);
        f.Add((byte)(cmd + data.Sum(b => b)));
        write(f.ToArray());
    }

    static int ReadByte(DateTime until)
    {
        byte b;
        return Rx.TryTake(out b, Math.Max(0, (int)(until - DateTime.Now).TotalMilliseconds)) ? b : -1;
    }

    // The next frame with a good checksum, or null if none is complete by 'until'.
    static Frame ReadFrame(DateTime until)
    {
        int prev = -1, b;
        while ((b = ReadByte(until)) >= 0)
        {
            if (prev != 0x01 || b != 0xFE) { prev = b; continue; }
            prev = -1;
            int hi = ReadByte(until), lo = ReadByte(until), len = hi * 256 + lo;
            if (hi < 0 || lo < 0) return null;
            if (len < 1) continue;
            var body = new byte[len + 1]; // command, data, checksum
            for (int i = 0; i <= len; i++) { int c = ReadByte(until); if (c < 0) return null; body[i] = (byte)c; }
            byte sum = 0;
            for (int i = 0; i < len; i++) sum += body[i];
            if (sum == body[len]) return new Frame { Cmd = body[0], Data = body.Skip(1).Take(len - 1).ToArray() };
            Console.WriteLine("dropped a frame with a bad checksum");
        }
        return null;
    }

    static string Show(Frame f)
    {
        string c = f.Cmd >= 32 && f.Cmd < 127 ? "'" + (char)f.Cmd + "'" : f.Cmd.ToString();
        return string.Format("frame cmd {0}, {1} data bytes: {2}", c, f.Data.Length, BitConverter.ToString(f.Data));
    }

    // Waits for the ACK frame: same command, the echoed bytes, then ACK.
    static bool WaitAck(byte cmd, byte[] echo)
    {
        var until = After("timeout", "5");
        Frame f;
        while ((f = ReadFrame(until)) != null)
        {
            Console.WriteLine("received " + Show(f));
            if (f.Cmd == cmd && f.Data.Length == echo.Length + 1 && f.Data[echo.Length] == ACK
                && f.Data.Take(echo.Length).SequenceEqual(echo)) return true;
        }
        return false;
    }

    // ---- text: Charset.txt lines "#<byte>=<char>" (';' starts a comment); else Latin-1 ----
    static void LoadCharset(string path)
    {
        c2b = new Dictionary<char, byte>();
        b2c = new Dictionary<byte, char>();
        foreach (var raw in File.ReadAllLines(path, Latin1))
        {
            if (!raw.StartsWith("#")) continue;
            var l = raw.Substring(1);
            if (l.IndexOf(';') >= 0) l = l.Substring(0, l.IndexOf(';'));
            var p = l.Split('=');
            byte v;
            if (p.Length < 2 || !byte.TryParse(p[0].Trim(), out v)) continue;
            var s = p[1].Trim().Replace("'", "");
            if (s.Length == 1 && !c2b.ContainsKey(s[0]) && !b2c.ContainsKey(v)) { c2b[s[0]] = v; b2c[v] = s[0]; }
        }
    }
    static byte[] Enc330(string s)
    {
        if (c2b == null) return Latin1.GetBytes(s);
        byte v;
        return s.Select(c => c2b.TryGetValue(c, out v) ? v : c < 128 ? (byte)c : (byte)'?').ToArray();
    }
    static string Dec330(byte[] b)
    {
        if (b2c == null) return Latin1.GetString(b);
        char c;
        return new string(b.Select(x => x < 128 ? (char)x : b2c.TryGetValue(x, out c) ? c : '?').ToArray());
    }
    static byte[] Name(Func<string, byte[]> enc)
    {
        return enc(Get("name", "BM1")).Concat(Enumerable.Repeat((byte)' ', 8)).Take(8).ToArray();
    }
    static string Text()
    {
        string t = Opt.ContainsKey("file") ? File.ReadAllText(Opt["file"], Encoding.UTF8) : Get("text", "donation record");
        return t.EndsWith("\n") ? t : t + "\r\n";
    }

    // ---- commands ----
    static int Record()
    {
        string type = Get("type", "F");
        string text = Text();
        byte[] data;
        if (type == "A") data = Name(Enc330).Concat(Enc330(text)).ToArray();
        else if (type == "B") data = Name(Latin1.GetBytes).Concat(Latin1.GetBytes(text)).ToArray();
        else if (type == "F")
        {
            uint seq = uint.Parse(Get("seq", "1"));
            var s = new[] { (byte)seq, (byte)(seq >> 8), (byte)(seq >> 16), (byte)(seq >> 24) };
            data = Name(Utf8.GetBytes).Concat(s).Concat(Utf8.GetBytes(text)).ToArray();
        }
        else throw new ArgumentException("--type must be A, B or F");
        Send((byte)type[0], data);
        Console.WriteLine("sent record '{0}', {1} data bytes", type, data.Length);
        if (!WaitAck((byte)type[0], data.Take(8).ToArray())) return Fail("no ACK frame");
        Console.WriteLine("ACK received");
        return 0;
    }

    static int Status()
    {
        var d = new byte[22];
        Name(Latin1.GetBytes).CopyTo(d, 0);
        d[8] = byte.Parse(Get("mode", "1"));
        string[] u16 = { "vol", "set", "flow", "events" };
        for (int i = 0; i < 4; i++)
        {
            ushort v = ushort.Parse(Get(u16[i], "0"));
            d[9 + 2 * i] = (byte)v;
            d[10 + 2 * i] = (byte)(v >> 8);
        }
        string time = Get("time", DateTime.Now.ToString("HH:mm"));
        if (time.Length != 5) throw new ArgumentException("--time must be HH:MM");
        Encoding.ASCII.GetBytes(time).CopyTo(d, 17);
        Send((byte)'G', d);
        Console.WriteLine("sent status 'G': " + BitConverter.ToString(d));
        return 0;
    }

    static int SendConf()
    {
        string kind = Get("kind", null), text = Text();
        if (kind == "plain")
        {
            var b = Enc330(text);
            write(b);
            Console.WriteLine("sent {0} bytes of plain text", b.Length);
            Thread.Sleep(200);
            return 0;
        }
        if (kind != "C" && kind != "H") throw new ArgumentException("--kind must be plain, C or H");
        bool h = kind == "H";
        byte[] all = (h ? Utf8 : Latin1).GetBytes(text), name = Name(h ? (Func<string, byte[]>)Utf8.GetBytes : Latin1.GetBytes);
        int size = (int)Num("block", "200");
        var pieces = new List<byte[]>();
        for (int pos = 0; pos < all.Length;)
        {
            int n = Math.Min(size, all.Length - pos);
            while (h && n > 1 && pos + n < all.Length && (all[pos + n] & 0xC0) == 0x80) n--; // no cut inside a UTF-8 character
            pieces.Add(all.Skip(pos).Take(n).ToArray());
            pos += n;
        }
        if (pieces.Count > 255) return Fail("text needs more than 255 blocks");
        for (int i = 0; i < pieces.Count; i++)
        {
            var head = name.Concat(new[] { (byte)pieces.Count, (byte)(i + 1) }).ToArray();
            Send((byte)kind[0], head.Concat(pieces[i]).ToArray());
            Console.WriteLine("sent block {0}/{1} ({2} text bytes)", i + 1, pieces.Count, pieces[i].Length);
            if (!WaitAck((byte)kind[0], head)) return Fail("no ACK frame for block " + (i + 1));
        }
        Console.WriteLine("configuration sent, {0} blocks acknowledged", pieces.Count);
        return 0;
    }

    static int RecvConf()
    {
        string kind = Get("kind", null);
        var until = After("wait", "60");
        if (kind == "330")
        {
            var bytes = new List<byte>();
            int b;
            while ((b = ReadByte(until)) >= 0) { bytes.Add((byte)b); until = After("quiet", "3"); }
            if (bytes.Count == 0) return Fail("nothing received");
            Console.WriteLine("received {0} bytes:", bytes.Count);
            Console.Write(Dec330(bytes.ToArray()));
            return 0;
        }
        if (kind != "550") throw new ArgumentException("--kind must be 550 or 330");
        int lines = 0;
        Frame f;
        while ((f = ReadFrame(until)) != null)
        {
            until = After("quiet", "3");
            if (f.Cmd != 'D') { Console.WriteLine("ignored " + Show(f)); continue; }
            string line = Utf8.GetString(f.Data);
            Send((byte)'D', new[] { ACK });
            Console.WriteLine("line {0}: {1}{2}", ++lines, line.TrimEnd('\r', '\n'), line.EndsWith("\r\n") ? "" : "   (no CR LF at the end)");
        }
        if (lines == 0) return Fail("no configuration line received");
        Console.WriteLine("received {0} lines", lines);
        return 0;
    }

    static int RecvCmd()
    {
        var f = ReadFrame(After("wait", "60"));
        if (f == null) return Fail("no frame received");
        Console.WriteLine("received " + Show(f));
        Console.WriteLine("command: " + (char)f.Cmd);
        return 0;
    }

    static int Firmware()
    {
        string outdir = Get("outdir", null);
        var own = Get("versions", "1.00,1.00,1.00,1.00").Split(',').Select(v => BitConverter.GetBytes(float.Parse(v, CultureInfo.InvariantCulture))).ToArray();
        if (own.Length != 4) throw new ArgumentException("--versions needs 4 numbers");
        Send(0, new byte[] { 0xFF }.Concat(own.SelectMany(v => v)).ToArray());
        Console.WriteLine("asked versions, own: " + Get("versions", "1.00,1.00,1.00,1.00"));
        var a = ReadFrame(After("timeout", "5"));
        if (a == null) return Fail("no answer to the version query");
        Console.WriteLine("received " + Show(a));
        if (a.Cmd != 0 || a.Data.Length != 17 || a.Data[0] != 0xFF) return Fail("bad answer to the version query");
        Directory.CreateDirectory(outdir);
        for (byte t = 0; t < 4; t++)
        {
            var offer = a.Data.Skip(1 + 4 * t).Take(4).ToArray();
            float ver = BitConverter.ToSingle(offer, 0);
            if (offer.All(x => x == 0)) { Console.WriteLine("{0}: no file offered", Types[t]); continue; }
            bool forced = offer.SequenceEqual(new byte[] { 10, 215, 35, 60 });
            float mine = BitConverter.ToSingle(own[t], 0);
            // Only a newer version, or the forced offer, is taken.
            if (!forced && ver <= mine) { Console.WriteLine("{0}: offered {1:0.00}, already at {2:0.00}", Types[t], ver, mine); continue; }
            Console.WriteLine("{0}: updating to {1:0.00}{2}", Types[t], ver, forced ? " (forced update)" : "");
            var image = new List<byte>();
            for (int blk = 0; ; blk++)
            {
                Send(1, new[] { t, (byte)blk, (byte)(blk >> 8) });
                var f = ReadFrame(After("timeout", "5"));
                if (f == null) return Fail(string.Format("no answer for {0} block {1}", Types[t], blk));
                if (f.Cmd == 2) return Fail(string.Format("server refused {0} block {1}", Types[t], blk));
                if (f.Cmd != 0 || f.Data.Length < 3 || f.Data.Length > 259 || f.Data[0] != t || f.Data[1] + 256 * f.Data[2] != blk)
                    return Fail("bad answer: " + Show(f));
                image.AddRange(f.Data.Skip(3));
                if (blk % 64 == 0 || f.Data.Length < 259) Console.WriteLine("{0} block {1}: {2} bytes, {3} in all", Types[t], blk, f.Data.Length - 3, image.Count);
                if (f.Data.Length < 259) break;
            }
            string path = Path.Combine(outdir, Types[t] + ".bin");
            File.WriteAllBytes(path, image.ToArray());
            Console.WriteLine("{0}: wrote {1} bytes to {2}", Types[t], image.Count, path);
        }
        Console.WriteLine("firmware update done");
        return 0;
    }

    static int MkFw()
    {
        string ts = Get("type", null);
        int type = Array.IndexOf(Types, ts);
        if (type < 0 && !(int.TryParse(ts, out type) && type >= 0 && type < 4)) throw new ArgumentException("bad --type");
        byte[] image;
        if (Opt.ContainsKey("image")) image = File.ReadAllBytes(Opt["image"]);
        else { image = new byte[int.Parse(Get("random", null))]; new Random().NextBytes(image); }
        var ver = BitConverter.GetBytes(float.Parse(Get("version", null), CultureInfo.InvariantCulture));
        File.WriteAllBytes(Get("out", null), new[] { (byte)type }.Concat(ver).Concat(image).ToArray());
        Console.WriteLine("wrote {0}: {1} version {2}, {3} image bytes", Opt["out"], Types[type], Opt["version"], image.Length);
        return 0;
    }
}
