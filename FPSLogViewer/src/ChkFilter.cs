/*
 * Decides whether a log row passes a user filter. A checked CheckBox or RadioButton lets every row
 * through. An unchecked one rejects rows whose text contains the filter, ignoring case under the
 * current culture. The two-filter overloads reject a row only when both texts contain their
 * filters.
 */
using System;
using System.Windows.Forms;

namespace FPSLogViewer
{
    class ChkFilter
    {
        public static string NIS_LOG_USER_CONTROL = "UserControl";
        public static string NIS_LOG_SYSTEM = "system";
        public static string NIS_LOG_EVENT = "event";
        public static string NIS_LOG_IV_OCCUR = "VA occur";
        public static string NIS_LOG_MOTION = "Motion";
        public static string NIS_LOG_ALARM = "Alarm";
        public static string NIS_LOG_VLOSS = "Video Loss";
        public static string NIS_LOG_DEVICE = "Device";
        public static string NIS_LOG_AD = "Audio";

        public static string FPS_LOG_TOTALFPS = "TotalFPS";
        public static string FPS_LOG_BANDWIDTH = "Bandwidth";

        /// <summary>
        /// Returns false only when the box is unchecked and sFilter occurs in sText; for example,
        /// with an unchecked box, filter "Alarm" rejects "Alarm on ch1" but keeps "Motion".
        /// </summary>
        public static bool Check(CheckBox checkBox, string sFilter, string sText)
        {
            if (false == checkBox.Checked)
            {
                if (sText.IndexOf(sFilter, StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rejects only when sText contains sFilter and sText2 contains sFilter2; when the first
        /// check passes, the second is never evaluated and the row is kept.
        /// </summary>
        public static bool Check(CheckBox checkBox,
            string sFilter, string sText,
            string sFilter2, string sText2)
        {
            if (false == checkBox.Checked)
            {
                if (false == Check(checkBox, sFilter, sText))
                {
                    return Check(checkBox, sFilter2, sText2);
                }
            }

            return true;
        }

        public static bool Check(RadioButton radio, string sFilter, string sText)
        {
            if (false == radio.Checked)
            {
                if (sText.IndexOf(sFilter, StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    return false;
                }
            }

            return true;
        }

        public static bool Check(RadioButton radio,
            string sFilter, string sText,
            string sFilter2, string sText2)
        {
            if (false == radio.Checked)
            {
                if (false == Check(radio, sFilter, sText))
                {
                    return Check(radio, sFilter2, sText2);
                }
            }

            return true;
        }
    }
}
