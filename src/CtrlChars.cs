/*
 * Shared control byte values; SOHINV and NACK are the bitwise complements of SOH and ACK.
 */
namespace BmCom
{
    public static class CtrlChars
    {
        public static byte SOH = 0x01;
        public static byte SOHINV = 0xfe;
        public static byte ETX = 0x03;
        public static byte ACK = 0x06;
        public static byte NACK = 0xf9;
    }
}
