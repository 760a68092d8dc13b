// Stand-in for the profile editor's byte helpers: the two conversions that RATTE's reports use.
namespace Saitek.Helpers
{
    public static class GeneralHelpers
    {
        public static ushort ToUShort(byte[] data, int offset, bool littleEndian)
        {
            if (littleEndian)
            {
                return (ushort)(data[offset] | (data[offset + 1] << 8));
            }
            return (ushort)((data[offset] << 8) | data[offset + 1]);
        }

        /// <summary>
        /// High byte first: 800 gives 0x03, 0x20.
        /// </summary>
        public static byte[] ToBigEndianByteArray(ushort value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }
    }
}
