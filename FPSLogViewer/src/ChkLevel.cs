/*
 * Accepts a log level only when its number is at or below the common level loaded once from
 * IniControl.
 */
using System;

namespace FPSLogViewer
{
    class ChkLevel
    {
        static int iLevel = IniControl.LoadCommonLevel();

        public static bool Check(string sText)
        {
            if (Convert.ToInt32(sText) <= iLevel)
            {
                return true;
            }

            return false;
        }
    }
}
