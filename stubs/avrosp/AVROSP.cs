// Stand-in for the AVROSP programmer that BmCom runs for a BM330 firmware upgrade:
//   AVROSP.exe -dATxmega128A1 -e -if"file.hex" -pf -vf -cCOM3
// It checks the Intel HEX file and tells what it would do; it never opens the port.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

class Avrosp
{
    static void Say(string s) { Console.Out.Write(s + "\n"); Console.Out.Flush(); }

    static int Main(string[] args)
    {
        string device = null, file = null, port = null;
        bool erase = false, program = false, verify = false;
        foreach (var a in args)
        {
            if (a.StartsWith("-d")) device = a.Substring(2);
            else if (a.StartsWith("-if")) file = a.Substring(3).Trim('"');
            else if (a.StartsWith("-c")) port = a.Substring(2);
            else if (a == "-e") erase = true;
            else if (a == "-pf") program = true;
            else if (a == "-vf") verify = true;
            else { Say("Unknown option: " + a); return 2; }
        }
        if (device == null || port == null || ((program || verify) && file == null))
        {
            Say("usage: AVROSP.exe -d<device> -c<port> [-e] [-if<hex file>] [-pf] [-vf]");
            return 2;
        }
        Say("AVROSP stand-in: device " + device + " on port " + port + " (port not opened)");

        long low = long.MaxValue, high = -1, count = 0;
        if (file != null)
        {
            Say("Reading HEX file " + file);
            string error = ReadHex(file, ref low, ref high, ref count);
            if (error != null) { Say("Error: " + error); return 1; }
        }
        if (erase) Say("Erasing chip");
        if (program) Say(string.Format("Programming flash: {0} bytes from 0x{1:X6} to 0x{2:X6}", count, count > 0 ? low : 0, count > 0 ? high : 0));
        // Verification always reports OK in this stub, because nothing is read back from a device;
        // the real AVROSP reads the flash through the port and compares it with the file.
        if (verify) Say(string.Format("Verifying flash: {0} bytes from 0x{1:X6} to 0x{2:X6} OK", count, count > 0 ? low : 0, count > 0 ? high : 0));
        Say("Done");
        return 0;
    }

    // Checks every record; returns null when the file is good, else what is wrong.
    static string ReadHex(string file, ref long low, ref long high, ref long count)
    {
        string[] lines;
        try { lines = File.ReadAllLines(file); }
        catch (Exception e) { return "cannot read " + file + ": " + e.Message; }
        long bas = 0;
        for (int n = 1; n <= lines.Length; n++)
        {
            string l = lines[n - 1].Trim();
            if (l.Length == 0) continue;
            string at = "line " + n + ": ";
            if (l[0] != ':') return at + "record does not start with ':'";
            if (l.Length % 2 == 0 || l.Length < 11) return at + "record too short or odd number of hex digits";
            if (!l.Skip(1).All(Uri.IsHexDigit)) return at + "not a hex digit";
            var b = Enumerable.Range(0, l.Length / 2).Select(i => byte.Parse(l.Substring(1 + 2 * i, 2), NumberStyles.HexNumber)).ToArray();
            if (b[0] + 5 != b.Length) return at + "byte count " + b[0] + " does not match the record length";
            if (b.Sum(x => x) % 256 != 0) return at + "checksum error";
            int type = b[3], addr = b[1] * 256 + b[2];
            switch (type)
            {
                case 0:
                    if (b[0] == 0) break;
                    low = Math.Min(low, bas + addr);
                    high = Math.Max(high, bas + addr + b[0] - 1);
                    count += b[0];
                    break;
                case 1:
                    return b[0] == 0 ? null : at + "EOF record with data";
                case 2:
                case 4:
                    if (b[0] != 2) return at + "extended address record needs 2 data bytes";
                    bas = (b[4] * 256 + b[5]) * (type == 2 ? 16L : 65536L);
                    break;
                case 3:
                case 5:
                    break; // start address: nothing to program
                default:
                    return at + "unknown record type " + type;
            }
        }
        return "no EOF record";
    }
}
