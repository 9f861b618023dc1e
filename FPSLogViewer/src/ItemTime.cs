/*
 * Checks whether a time string lies inclusively between start and end strings, comparing text
 * rather than parsed times.
 */
using System;

namespace FPSLogViewer
{
    class ItemTime
    {
        public static bool Check(String sStartTime, String sEndTime, String sTime)
        {
            if ((sStartTime.CompareTo(sTime) <= 0) && (sEndTime.CompareTo(sTime) >= 0))
            {

                return true;
            }

            return false;
        }
    }
}
