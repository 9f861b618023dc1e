namespace DataMan.EventArgs
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Not exposed to COM; the fields carry no validation, so any int offset, byte flag or null
    /// stream passes through unchanged.
    /// </summary>
    [ComVisible(false)]
    public class MediaEventArgs : EventArgs
    {
        #region Props & Fields

        public int Timezone
        {
            get => mpZone;
            set => mpZone = value;
        }
        public byte Daylight
        {
            get => mpLight;
            set => mpLight = value;
        }
        /// <summary>
        /// Typed as object, so listeners must cast it themselves.
        /// </summary>
        public object MediaStream
        {
            get => TimelineStream;
            set => TimelineStream = value;
        }
        private int mpZone;
        private byte mpLight;
        private object TimelineStream;
        #endregion
    }
}
