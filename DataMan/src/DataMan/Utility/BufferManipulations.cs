/*
 * Extension method that returns true when arr2 begins with every byte of arr1; either array being
 * null gives false, and an empty arr1 gives true.
 */
using DataMan.Structs;

namespace DataMan.Utility
{
    static class BufferManipulations
    {
        public static bool CompareByteArrays(this byte[] arr1, byte[] arr2)
        {
            if (arr1 == null || arr2 == null)
                return false;

            int i = 0, l = arr1.Length;
            while (i < l && i < arr2.Length && arr1[i] == arr2[i])
                i++;
            // Example: {1,2} against {1,2,3} stops at i = 2 = l, giving true; {1,2,3} against
            // {1,2} stops at 2, giving false.
            return (i == l);
        }
    }
}
