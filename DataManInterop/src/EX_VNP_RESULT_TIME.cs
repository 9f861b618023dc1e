/*
 * Lays out a record of a 10-byte ID, a 65-byte name and an unsigned count for native marshaling,
 * packed without padding into 79 bytes.
 */
using System.Runtime.InteropServices;

namespace DataManInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class EX_VNP_RESULT_TIME
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Object_ID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 65)]
        public byte[] Object_name;
        public uint count;
        /// <summary>
        /// Allocates each array at its SizeConst length, so every field starts at its full fixed
        /// size.
        /// </summary>
        public EX_VNP_RESULT_TIME()
        {
            Object_ID = new byte[10];
            Object_name = new byte[65];
        }
    }
}
