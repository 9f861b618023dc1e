/*
 * Carries one device notification to event subscribers: a sequence number, event and response
 * codes with a description, timezone and daylight values, the command and subcommand bytes being
 * answered, and an untyped Data payload that handlers must cast.
 */
using System;
using System.Runtime.InteropServices;
using DataMan.Enumerations;
using DataMan.Structs;

namespace DataMan.EventArgs
{
    [ComVisible(false)]
    public class DeviceEventArgs : System.EventArgs
    {
        public UInt16 Seq { get; set; }

        public EventCode EventCode { get; set; }
        public ResponseCode ResponseCode { get; set; }
        public Description Description { get; set; }
        public Int32 Timezone { get; set; }
        public Byte Daylight { get; set; }

        public Object Data { get; set; }
        public Byte Command { get; set; }
        public Byte SubCommand { get; set; }
    }
}
