/*
 * Three status byte values, 0 to 2, in assignable static fields.
 */
namespace BmCom
{
    public static class STSChars
    {
        public static byte OK = 0x00;
        public static byte Pending = 0x01;
        public static byte Fail = 0x02;
    }
}
