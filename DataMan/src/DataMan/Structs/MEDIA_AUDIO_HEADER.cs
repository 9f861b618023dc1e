/*
 * Audio frame header packed to 16 bytes (1+1+2+4+4+4) with no padding, so it can be marshaled to
 * or from a raw buffer field by field.
 */
using System;
using System.Runtime.InteropServices;

namespace DataMan.Structs
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MEDIA_AUDIO_HEADER
    {
        public byte stream_type;	    // 音声ストリーム
        public byte codec_type;		// コーデック
        public UInt16 frame_sequence;	// フレーム順序
        public UInt32 frame_size;		// 1フレーム長
        public Int32 rec_time_high;	// 録音時刻 High
        public Int32 rec_time_low;	// 録音時刻 Low
    }
}
