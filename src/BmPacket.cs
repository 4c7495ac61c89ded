/*
 * Holds the fields of one packet, with nullable Block and BlockCount left null unless set. Clone
 * returns a copy whose RawData is a new array with the same bytes, so changing either packet's
 * bytes leaves the other unchanged. ToString shows the numeric fields in hex.
 */
using System;

namespace BmCom
{
    public class BmPacket
    {
        public BloodMixer _BloodMixer = BloodMixer.None;
        public UInt16 PacketLength;
        public Byte   Command;
        /// <summary>
        /// Starts as an empty array rather than null, so Clone can read its Length on a new packet.
        /// </summary>
        public byte[] RawData = new byte[0];
        public string DataField = "";
        public string SenderName;
        public Byte? Block;
        public Byte? BlockCount;
        public Byte   crc;
        public UInt32 SeqNo;

        //This method does a clone or deep copy
        public BmPacket Clone()
        {
            var newObj = new BmPacket
                             {
                             _BloodMixer = this._BloodMixer,
                             PacketLength = this.PacketLength,
                             Command = this.Command,
                             DataField = this.DataField,
                             SenderName = this.SenderName,
                             Block = this.Block,
                             BlockCount = this.BlockCount,
                             crc = this.crc,
                             SeqNo = this.SeqNo,
                             RawData = new byte[this.RawData.Length]
                             };
            for (int i = 0; i < this.RawData.Length; i++)
            {
                newObj.RawData[i] = this.RawData[i];
            }
            return newObj;

        }

        public override string ToString()
        {
            // PacketLength 10, Command 6 and crc 255 give "Length=000A ,Command=06, Data=...,
            // checksum=FF".
            return (String.Format("Length={0} ,Command={1}, Data={2}, checksum={3}", PacketLength.ToString("X4"), Command.ToString("X2"), DataField, crc.ToString("X2")));
        }
    }
}
