using System;
using System.IO;
using TelmeTec;

namespace BmCom
{
    public class ByteData
    {
        public byte[] data;
        public uint count;

        public ByteData(uint size)
        {
            data = new byte[size];
            count = size;
        }
    }

    /// <summary>
    /// A firmware file of a BM550 package: byte 0 the COM_FTYPE, bytes 1-4 the version as a
    /// 32-bit float (low byte first), then the image.
    /// </summary>
    public class FirmwareFile
    {
        private const int BlockSize = 256;
        private byte[] _Content;

        public COM_FTYPE fileType;
        public float version_float;
        public bool isInitiated;

        public bool init(string path)
        {
            isInitiated = false;
            try
            {
                _Content = File.ReadAllBytes(path);
            }
            catch
            {
                return false;
            }

            if (_Content.Length < 5 || _Content[0] >= (byte)COM_FTYPE.MAX)
            {
                return false;
            }

            fileType = (COM_FTYPE)_Content[0];
            version_float = MixerFile.ToFloat(_Content[1], _Content[2], _Content[3], _Content[4]);
            isInitiated = true;
            return true;
        }

        public ByteData getVersion()
        {
            ByteData _data = new ByteData(4);
            Array.Copy(_Content, 1, _data.data, 0, 4);
            return _data;
        }

        /// <summary>
        /// The type byte, the block number (low byte first) and up to 256 image bytes from
        /// block*256; null for another type or a block past the image's end.
        /// </summary>
        public ByteData getBlock(COM_FTYPE type, ushort block)
        {
            int _ImageLength = _Content.Length - 5;
            int _Start = block * BlockSize;

            if (type != fileType || _Start > _ImageLength)
            {
                return null;
            }

            int _Count = Math.Min(BlockSize, _ImageLength - _Start);
            ByteData _data = new ByteData((uint)(_Count + 3));
            _data.data[0] = (byte)type;
            _data.data[1] = (byte)(block & 0xFF);
            _data.data[2] = (byte)(block >> 8);
            Array.Copy(_Content, 5 + _Start, _data.data, 3, _Count);
            return _data;
        }
    }

    /// <summary>
    /// The version of one file as a mixer reports it.
    /// </summary>
    public class MixerFile
    {
        public COM_FTYPE fileType;
        public float version_float;

        public MixerFile(COM_FTYPE type, byte b0, byte b1, byte b2, byte b3)
        {
            fileType = type;
            version_float = ToFloat(b0, b1, b2, b3);
        }

        public static float ToFloat(byte b0, byte b1, byte b2, byte b3)
        {
            byte[] _Bytes = { b0, b1, b2, b3 };
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(_Bytes);
            }
            return BitConverter.ToSingle(_Bytes, 0);
        }
    }

    /// <summary>
    /// Decodes the BM550 data frames.
    /// </summary>
    public static class packetDecoder
    {
        /// <summary>
        /// 'F': sender name (8 bytes), sequence number (4 bytes, low first), record text (UTF-8).
        /// </summary>
        public static bool decodeDataCollectionFromBM550(BmPacket p)
        {
            if (p.RawData.Length < 13)
            {
                return false;
            }

            p._BloodMixer = BloodMixer.BM550;
            p.SenderName = System.Text.Encoding.UTF8.GetString(p.RawData, 0, 8);
            p.SeqNo = BitConverter.ToUInt32(p.RawData, 8);
            p.DataField = System.Text.Encoding.UTF8.GetString(p.RawData, 12, p.RawData.Length - 12);
            return true;
        }

        /// <summary>
        /// 'G': identity, mode, volume, set and flow counters, event bits and "HH:MM".
        /// </summary>
        public static RealTimeStatus decodeRealTimeDataFromBM550(BmPacket p)
        {
            byte[] d = p.RawData;

            if (d.Length < 22)
            {
                return null;
            }

            RealTimeStatus _r = new RealTimeStatus();
            _r.MixerIdentity = System.Text.Encoding.UTF8.GetString(d, 0, 8).TrimEnd(' ');
            _r.mode = d[8] > (byte)DONATION_PROGRESSMODE.UNKNOWN ? DONATION_PROGRESSMODE.UNKNOWN : (DONATION_PROGRESSMODE)d[8];
            _r.volCtr = BitConverter.ToUInt16(d, 9);
            _r.setCtr = BitConverter.ToUInt16(d, 11);
            _r.flowCtr = BitConverter.ToUInt16(d, 13);

            int e = BitConverter.ToUInt16(d, 15);
            _r.Event_InternalBatteryError = (e & 0x0001) != 0;
            _r.Event_ExternalBatteryError = (e & 0x0002) != 0;
            _r.Event_BatteryEmpty = (e & 0x0004) != 0;
            _r.Event_EEPROM = (e & 0x0008) != 0;
            _r.Event_Clock = (e & 0x0010) != 0;
            _r.Event_BatteryLow = (e & 0x0020) != 0;
            _r.Event_Calibrate = (e & 0x0040) != 0;
            _r.Event_Tare = (e & 0x0080) != 0;
            _r.Event_SealerTempAlarm = (e & 0x0100) != 0;
            _r.Event_FlowLow = (e & 0x0200) != 0;
            _r.Event_FlowHigh = (e & 0x0400) != 0;
            _r.Event_Time = (e & 0x0800) != 0;
            _r.Event_AbortedDonation = (e & 0x1000) != 0;
            _r.Event_SecondStick = (e & 0x2000) != 0;
            _r.Event_ChecksumError = (e & 0x4000) != 0;

            _r.datetime = System.Text.Encoding.ASCII.GetString(d, 17, 5);
            return _r;
        }
    }
}
