namespace BmCom
{
    /// <summary>
    /// Command bytes of the serial and UDP frames.
    /// </summary>
    public enum BmCommand : byte
    {
        FirmwareVersion = 0,
        DataRequest = 1,
        DonationRecord = (byte)'A',
        DonationRecord1 = (byte)'B',
        Configuration = (byte)'C',
        ConfigurationLine = (byte)'D',
        DonationRecord550 = (byte)'F',
        UpdateRealTimeStatus550 = (byte)'G',
        Configuration550 = (byte)'H'
    }
}
