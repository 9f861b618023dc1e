namespace DataMan.EventArgs
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hidden from COM by ComVisible(false); each property reads and writes its own field with no
    /// checks.
    /// </summary>
    [ComVisible(false)]
    public class MediaEventArgs : EventArgs
    {
        #region Props & Fields

        public int Timezone
        {
            get => _timezone;
            set => _timezone = value;
        }
        /// <summary>
        /// Accepts any byte, 0 to 255.
        /// </summary>
        public byte Daylight
        {
            get => _daylight;
            set => _daylight = value;
        }
        /// <summary>
        /// Typed as object, so handlers must cast it; it stays null until set.
        /// </summary>
        public object MediaStream
        {
            get => _mediaStream;
            set => _mediaStream = value;
        }
        private int _timezone;
        private byte _daylight;
        private object _mediaStream;
        #endregion
    }
}
