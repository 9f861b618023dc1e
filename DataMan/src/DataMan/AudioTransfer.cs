/*
 * Splits one outgoing audio frame into chunks and keeps a media header up to date for each chunk.
 * SetAudioFrame builds the header and stores the frame. Each later call to GetAudioBytes returns
 * the next chunk and changes that same header object: the first chunk sets is_extension, the last
 * sets is_marker, packet_sequence counts up from 0, and length holds the chunk size. TransferSize
 * must be set before the first GetAudioBytes call, and zero or less means the whole frame goes out
 * as a single chunk. Callers read PacketHeader after each GetAudioBytes call, because the next
 * call overwrites it.
 */
using System;
using DataMan.Enumerations;
using DataMan.Structs;

namespace DataMan
{
    class AudioTransfer
    {
        private VNP_MEDIA_HEADER _packetHeader = null;

        private byte[] _frame = null;

        /// <summary>
        /// Count of frame bytes already handed out; 0 means no chunk has been produced yet, which
        /// is what selects the first-chunk branch.
        /// </summary>
        private int _position = 0;

        /// <summary>
        /// Largest chunk in bytes; zero or negative disables splitting.
        /// </summary>
        private int _transferSize = 0;

        public VNP_MEDIA_HEADER PacketHeader
        {
            get { return _packetHeader; }
        }

        public int TransferSize
        {
            set { _transferSize = value; }
        }

        public void SetAudioFrame(byte[] cameraID2, ushort frameSequence, byte[] frame)
        {
            _packetHeader = new VNP_MEDIA_HEADER
            {
                majorversion = VNP_HEADER.VNP_VERSION_MAJOR,
                minorversion = VNP_HEADER.VNP_VERSION_MINOR,
                type = (byte)VNPE_PACKET_TYPE.VNP_PACKET_MEDIA,
                media_type = (byte)VNP_MEDIA_TYPE.AUDIO,
                frame_sequence = frameSequence
            };

            // dev_id must already exist and hold at least cameraID2.Length bytes from index 0,
            // otherwise CopyTo throws.
            cameraID2.CopyTo(_packetHeader.dev_id, 0);

            // The frame is held by reference, so single-chunk results return this same array
            // rather than a new buffer.
            _frame = frame;
        }

        public byte[] GetAudioBytes()
        {
            byte[] buffer;

            if (_position == 0)
            {
                _packetHeader.is_extension = 1;
                _packetHeader.is_marker = 0;             
                _packetHeader.packet_sequence = 0;

                // Example with a 2500-byte frame and size 1024: first call returns 1024 bytes
                // (sequence 0, extension 1), second 1024 (sequence 1), third 452 with the marker
                // set (sequence 2), and a fourth returns null because _position equals 2500.
                if (_transferSize > 0)
                {
                    if (_frame.Length <= _transferSize)
                    {
                        _packetHeader.is_marker = 1;
                        _packetHeader.length = (uint)_frame.Length;

                        _position = _frame.Length;

                        return _frame;
                    }

                    _packetHeader.length = (uint)_transferSize;

                    buffer = new byte[_transferSize];

                    Array.Copy(_frame, buffer, _transferSize);

                    _position = _transferSize;

                    return buffer;
                }

                _packetHeader.is_marker = 1;
                _packetHeader.length = (uint)_frame.Length;

                _position = _frame.Length;

                return _frame;
            }

            // Every chunk after the first clears is_extension and takes the next packet_sequence.
            if (_position > 0 && _position < _frame.Length)
            {
                _packetHeader.is_extension = 0;
                _packetHeader.is_marker = 0;
                _packetHeader.packet_sequence++;

                int left = _frame.Length - _position;

                if (left <= _transferSize)
                {
                    _packetHeader.is_marker = 1;
                    _packetHeader.length = (uint)left;

                    buffer = new byte[left];

                    Array.Copy(_frame, _position, buffer, 0, left);
                    _position += left;

                    return buffer;
                }

                _packetHeader.length = (uint)_transferSize;

                buffer = new byte[_transferSize];

                Array.Copy(_frame, _position, buffer, 0, _transferSize);
                _position += _transferSize;

                return buffer;
            }

            // Null tells the caller's send loop that the frame is exhausted.
            return null;
        }
    }
}
