/*
 * A device media session that picks a TCP, UDP or multicast connection according to MediaProtocol,
 * links the stream with a media-link command, and reassembles incoming video and audio packets
 * into frames delivered in order. Connect creates or replaces _socketConnection and wires its
 * callbacks. A Connect_OK reply makes OnConnect send the link request, and its reply reaches
 * OnResultToAuthenticate through OnResponse, which switches the connection's endpoint on success.
 * Media callbacks pass through OnMedia, which under _thisLock hands packets to OnVideo or OnAudio.
 * These group packets by media_session into sorted frame lists, drop stale incomplete frames and
 * fire complete frames from the front. Outgoing audio is chunked by AudioTransfer, and one static
 * timer logs and resets statistics shared by all instances every five seconds.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Collections.Generic;

using System.Threading;

using DataMan.Network;
using DataMan.Enumerations;
using DataMan.EventArgs;
using DataMan.Structs;
using DataMan.Diagnostics;

namespace DataMan
{
    class StorageMediaSession : MediaSession
    {
        #region private variables and properties
        /// <summary>
        /// Must be set before Connect: it selects the connection class, and any value other than
        /// TCP, UDP or MULTICAST makes Connect throw.
        /// </summary>
        private byte _mediaProtocol;
        /// <summary>
        /// Sent as mtype in the link request, cast to the TCP connection's constructor type, and
        /// compared with PLAYBACK in OnVideo.
        /// </summary>
        private byte _mediaType;
        #endregion

        #region public variables and propperties
        public bool IsConnected
        {
            get
            {
               return _socketConnection != null && _socketConnection.IsConnection;
            }
        }

        public byte MediaProtocol
        {
            get { return _mediaProtocol; }
            set { _mediaProtocol = value; }
        }

        public byte MediaType
        {
            get { return _mediaType; }
            set { _mediaType = value; }
        }
        #endregion

        /// <summary>
        /// One list per media session ID, found by MediaID; the 1024 is only the initial capacity.
        /// </summary>
        protected List<VideoStreamList> _videoStreamLists = new List<VideoStreamList>(1024);
        protected List<AudioStreamList> _audioStreamLists = new List<AudioStreamList>(1024);

        private object _thisLock = new object();

        /// <summary>
        /// Set by StartAudioTransfer and copied into each outgoing audio header's dev_id.
        /// </summary>
        private byte[] _cameraID2 = null;
        /// <summary>
        /// Post-incremented per sent frame, so numbering starts at 0 and wraps from 65535 to 0.
        /// </summary>
        private ushort _frameSequence = 0;

        /// <summary>
        /// Tracks whether search reception is on, so StartReceiveSearch and EndReceiveSearch are
        /// called only when the state changes.
        /// </summary>
        private bool _receiveSearch = true;

        /// <summary>
        /// Static, so these totals cover every session; OnVideo and OnAudio add to them once per
        /// received packet, not once per assembled frame.
        /// </summary>
        private static double videoFrameCount = 0;
        private static double audioFrameCount = 0;
        private static double videoFrameLength = 0;
        private static double audioFrameLength = 0;
        
        /// <summary>
        /// Created by the first instance only; it first fires after 5000 ms and then every 5000 ms.
        /// </summary>
        private static Timer timer = null;

        public StorageMediaSession(string address, int port) : base(address, port)
        {
            Address = address;
            
            if (timer == null)
            {
                timer = new Timer(OnTimer);
                timer.Change(5000, 5000);
            }
        }

        /// <summary>
        /// Example: 30 video and 10 audio packets in a period log "40 images received", and all
        /// four totals then return to 0.
        /// </summary>
        private void OnTimer(object state)
        {
            double count = videoFrameCount + audioFrameCount;

            if (count > 0)
            {
                Debug.WriteLine(string.Format("[5 sec] {0} images received. " +
                    "(Video({1}, {3} bytes), Audio({2}, {4} bytes))",
                    count, videoFrameCount, audioFrameCount, videoFrameLength, audioFrameLength));
            }

            videoFrameCount = 0;
            audioFrameCount = 0;
            videoFrameLength = 0;
            audioFrameLength = 0;
        }

        public void Connect()
        {
            if (MediaProtocol == (byte)VNPE_PROTOCOL.TCP)
            {
                lock (_thisLock)
                {
                    if (_socketConnection != null)
                    {
                        // An existing connection of another protocol type is torn down, its worker
                        // closed, and replaced; one of the matching type is reused as is, with its
                        // callbacks already wired.
                        if (_socketConnection.GetType() != typeof(TCPConnection))
                        {
                            _socketConnection.Disconnect();
                            _socketConnection.CloseWorker();
                            _socketConnection = null;
                        }
                    }

                    if (_socketConnection == null)
                    {
                        _socketConnection = new TCPConnection((VNP_MREQ_MTYPE)MediaType);

                        _socketConnection.Connect_Callback += OnConnect;
                        _socketConnection.Disconnect_Callback += OnDisconnect;
                        _socketConnection.Send_Callback += OnSend;
                        _socketConnection.Response_Callback += OnResponse;
                        _socketConnection.Media_Callback += OnMedia;
                    }
                }
            }
            else if (MediaProtocol == (byte)VNPE_PROTOCOL.UDP)
            {
                lock (_thisLock)
                {
                    if (_socketConnection != null)
                    {
                        // Unlike the TCP branch, a connection of another type only has its worker
                        // closed before being replaced.
                        if (_socketConnection.GetType() != typeof(UDPConnection))
                        {
                            _socketConnection.CloseWorker();
                            _socketConnection = null;
                        }
                    }

                    if (_socketConnection == null)
                    {
                        _socketConnection = new UDPConnection();

                        _socketConnection.Connect_Callback += OnConnect;
                        _socketConnection.Disconnect_Callback += OnDisconnect;
                        _socketConnection.Send_Callback += OnSend;
                        _socketConnection.Response_Callback += OnResponse;
                        _socketConnection.Media_Callback += OnMedia;
                    }
                }
            }
            else if (MediaProtocol == (byte)VNPE_PROTOCOL.MULTICAST)
            {
                lock (_thisLock)
                {
                    if (_socketConnection != null)
                    {
                        if (_socketConnection.GetType() != typeof(MulticastConnection))
                        {
                            _socketConnection.CloseWorker();
                            _socketConnection = null;
                        }
                    }

                    if (_socketConnection == null)
                    {
                        _socketConnection = new MulticastConnection();

                        _socketConnection.Connect_Callback += OnConnect;
                        _socketConnection.Disconnect_Callback += OnDisconnect;
                        _socketConnection.Send_Callback += OnSend;
                        _socketConnection.Response_Callback += OnResponse;
                        _socketConnection.Media_Callback += OnMedia;
                    }
                }
            }
            else
            {
                // Thrown before any address lookup, leaving the current connection in place.
                throw new ArgumentException();
            }

            String hostName = Address;

            // An address starting with a letter is treated as a host name and resolved by DNS,
            // taking the first IPv4 address; anything else, such as a dotted number, is used
            // unchanged, as is a name with no IPv4 result. An empty Address throws here.
            if ((hostName[0] >= 'A' && hostName[0] <= 'Z') ||
                (hostName[0] >= 'a' && hostName[0] <= 'z'))
            {
                IPHostEntry dns = Dns.GetHostEntry(hostName);

                for (int i = 0; i < dns.AddressList.Length; i++)
                {
                    if (dns.AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        hostName = dns.AddressList[i].ToString();

                        break;
                    }
                }
            }

            _socketConnection.Connect(hostName, Port);
        }

        /// <summary>
        /// Sends the media-link request; length is the marshalled size of the body, and session is
        /// the SessionID already held by the session.
        /// </summary>
        protected void Authenticate()
        {
            VNP_CMD_HEADER packetHeader = new VNP_CMD_HEADER
            {
                majorversion = VNP_HEADER.VNP_VERSION_MAJOR,
                minorversion = VNP_HEADER.VNP_VERSION_MINOR,
                type = (byte)VNPE_CMD_TYPE.REQUEST,
                command = (byte)VNPE_COMMAND_ID.CMD_MEDIA_LINK,
                length = (uint)Marshal.SizeOf(typeof(VNP_MEDIA_LINK)),
                session = SessionID
            };

            VNP_MEDIA_LINK packetBody = new VNP_MEDIA_LINK
            {
                mtype = MediaType
            };

            _socketConnection.BeginSend(packetHeader, packetBody);
        }

        /// <summary>
        /// The disconnect request goes out only while connected, but the worker is always closed.
        /// The connection object is kept, so a later Connect with the same protocol reuses it.
        /// </summary>
        public void Disconnect()
        {
            if (_socketConnection == null)
                return;

            if (_socketConnection.IsConnection)
            {
                _socketConnection.Disconnect();
            }
        
            _socketConnection.CloseWorker();
        }

        public void CloseWorker()
        {
            if (_socketConnection == null)
                return;

            _socketConnection.CloseWorker();
        }

        public bool StartMulticast(Int32 multicastPort)
        {
            if (_socketConnection == null)
                return false;

            return _socketConnection.StartMulticast(multicastPort);
        }

        public void JoinMulticastGroup(IPAddress multicastAddress)
        {
            if (_socketConnection == null)
                return;

            _socketConnection.JoinMulticastGroup(multicastAddress);
        }

        public void DropMulticastGroup(IPAddress multicastAddress)
        {
            if (_socketConnection == null)
                return;

            _socketConnection.DropMulticastGroup(multicastAddress);
        }

        public void StartAudioTransfer(byte[] cameraID2)
        {
            _cameraID2 = cameraID2;
        }

        /// <summary>
        /// TCP sends each frame whole, while UDP and multicast use 1024-byte chunks. For example,
        /// 2500 bytes over UDP gives three sends of 1024, 1024 and 452 bytes. StartAudioTransfer
        /// and Connect must have been called first.
        /// </summary>
        public void SendAudioFrame(byte[] frame)
        {
            //send 1024 bytes on UDP
            AudioTransfer audioTransfer = new AudioTransfer
            {
                TransferSize = MediaProtocol == (byte)VNPE_PROTOCOL.TCP ? 0 : 1024
            };

            audioTransfer.SetAudioFrame(_cameraID2, _frameSequence++, frame);

            byte[] audioBytes = audioTransfer.GetAudioBytes();

            while (audioBytes != null)
            {
                // The header passed is the one GetAudioBytes has just updated for this chunk.
                _socketConnection.BeginSend(audioTransfer.PacketHeader, audioBytes);

                audioBytes = audioTransfer.GetAudioBytes();
            }
        }

        /// <summary>
        /// The connect result reaches subscribers first; the link request follows only on
        /// Connect_OK.
        /// </summary>
        private void OnConnect(StateObject state)
        {
            FireResponse(state.EventArgs);

            if (state.EventArgs.ResponseCode == ResponseCode.Connect_OK)
            {
                Authenticate();
            }
        }

        private void OnDisconnect(StateObject state)
        {
            FireResponse(state.EventArgs);
        }

        private void OnSend(StateObject state)
        {
        }

        private void OnResponse(StateObject state)
        {
            Packet<VNP_CMD_HEADER> response = state.Packet as Packet<VNP_CMD_HEADER>;

            if (response != null)
            {
                VNP_CMD_HEADER packetHeader = response.PacketHeader;

                // Keep-alive replies end here, before both event raising and the log line.
                if (packetHeader.command == (byte)VNPE_COMMAND_ID.CMD_ALIVE)
                {
                    return;
                }

                switch ((VNPE_COMMAND_ID)packetHeader.command)
                {
                    case VNPE_COMMAND_ID.CMD_MEDIA_LINK:
                        
                        // Subscribers therefore receive Authenticate_OK or Authenticate_Failed
                        // first, and then MediaLink_OK whatever the result.
                        OnResultToAuthenticate(response);
                        FireResponse(new DeviceEventArgs
                        {
                            Seq = packetHeader.sequence,
                            ResponseCode = ResponseCode.MediaLink_OK,
                            Command = packetHeader.command,
                            SubCommand = packetHeader.command_sub
                        });
                        break;

                    default:
                        break;
                }

                SolralixDebug.WriteLine(string.Format(
                    "*** OnRes.SMS :\t cmd = {0}, sub_cmd = {1}, res = {2}, len = {3} ***",
                    (VNPE_COMMAND_ID)packetHeader.command,
                    (VNPE_SUB_COMMAND_ID)packetHeader.command_sub,
                    (VNPE_RESPONSE_CODE)packetHeader.rescode,
                    packetHeader.length));
            }
        }

        protected void OnResultToAuthenticate(Packet<VNP_CMD_HEADER> packet)
        {
            VNP_CMD_HEADER responseHeader = packet.PacketHeader;

            // A zero rescode is success: subscribers are told and the connection switches to its
            // network endpoint.
            if (responseHeader.rescode == 0)
            {
                FireResponse(new DeviceEventArgs
                {
                    Seq = responseHeader.sequence,
                    ResponseCode = ResponseCode.Authenticate_OK,
                    Command = responseHeader.command,
                    SubCommand = responseHeader.command_sub
                });

                _socketConnection.ChangeNetworkEndPoint();
            }
            else if (responseHeader.rescode == 0x1101 || responseHeader.rescode == 0x1009)
            {
                // For these two codes failure is reported but the connection stays open; any other
                // nonzero code also disconnects below.
                FireResponse(new DeviceEventArgs
                {
                    Seq = responseHeader.sequence,
                    ResponseCode = ResponseCode.Authenticate_Failed,
                    Command = responseHeader.command,
                    SubCommand = responseHeader.command_sub
                });
            }
            else
            {
                FireResponse(new DeviceEventArgs
                {
                    Seq = responseHeader.sequence,
                    ResponseCode = ResponseCode.Authenticate_Failed,
                    Command = responseHeader.command,
                    SubCommand = responseHeader.command_sub
                });

                // Disconnect also closes the connection's worker.
                Disconnect();
            }
        }

        /// <summary>
        /// The lock serializes all reassembly and event raising across callbacks, so FireVideo and
        /// FireAudio run while it is held. Sound-detection packets are wrapped directly as one
        /// video stream without reassembly, and other media types are ignored.
        /// </summary>
        protected void OnMedia(StateObject state)
        {
            Packet<VNP_MEDIA_HEADER> packet = state.Packet as Packet<VNP_MEDIA_HEADER>;

            if (packet != null)
            {
                VNP_MEDIA_HEADER packetHeader = packet.PacketHeader;

                lock (_thisLock)
                {
                    if (packetHeader.media_type == (byte)VNP_MEDIA_TYPE.VIDEO)
                    {
                        OnVideo(packet);
                    }
                    else if (packetHeader.media_type == (byte)VNP_MEDIA_TYPE.AUDIO)
                    {
                        OnAudio(packet);
                    }
                    else if (packetHeader.media_type == (byte)VNP_MEDIA_TYPE.SOUND_DETECTION)
                    {
                        VideoStream videoStream = new VideoStream(packet);

                        FireVideo(videoStream);
                    }   
                }
            }
        }

        protected void OnVideo(Packet<VNP_MEDIA_HEADER> packet)
        {
            videoFrameCount++;
            videoFrameLength += packet.PacketStreamLength;

            VNP_MEDIA_HEADER packetHeader = packet.PacketHeader;

            // Frames are grouped per media_session; a packet joins the frame in that group with
            // the same frame_sequence, or starts a new frame placed by InsertSorted.
            VideoStreamList videoStreamList = _videoStreamLists.Find
            (
                delegate(VideoStreamList item)
                {
                    return item.MediaID == packetHeader.media_session;
                }
            );

            if (videoStreamList != null)
            {
                int index = videoStreamList.FindIndex
                (
                    delegate(VideoStream videoStream)
                    {
                        return videoStream.FrameSequence == packetHeader.frame_sequence;
                    }
                );

                if (index != -1)
                {
                    videoStreamList[index].AddVideoPacket(packet);
                }
                else
                {
                    VideoStream videoStream = new VideoStream();

                    videoStream.AddVideoPacket(packet);

                    videoStreamList.InsertSorted(videoStream);
                }

                // If the head frame is incomplete, everything before the first complete frame with
                // FrameType 1 is dropped. Example: [A incomplete, B incomplete, C complete type 1]
                // gives index 2, removes A and B, and the next pass finds C complete and stops.
                // With no such frame, the list waits for more packets.
                while (videoStreamList.Count > 0)
                {
                    if (videoStreamList[0].StreamComplete)
                    {
                        break;
                    }

                    index = videoStreamList.FindIndex
                    (
                        delegate(VideoStream videoStream)
                        {
                            return videoStream.FrameType == 1 && videoStream.StreamComplete;
                        }
                    );

                    if (index != -1)
                    {
                        SolralixDebug.WriteLine(
                            String.Format("[NVR.SP] drops {0} incomplete video streams.", index));

                        videoStreamList.RemoveRange(0, index);
                    }
                    else
                    {
                        break;
                    }
                }

                // Fires complete frames from the front up to the first incomplete one. Example: [C
                // complete, D complete, E incomplete] fires C and D, removes 2 and leaves E.
                int count = videoStreamList.Count;
                int i;

                for (i = 0; i < count; i++)
                {
                    VideoStream videoStream = videoStreamList[i];

                    if (videoStream.StreamComplete)
                        FireVideo(videoStream);
                    else
                        break;
                }

                videoStreamList.RemoveRange(0, i);
            }
            else
            {
                // With no list for this session, a frame complete in one packet is fired at once
                // without creating a list; otherwise a new list is started with it.
                VideoStream videoStream = new VideoStream();

                videoStream.AddVideoPacket(packet);

                if (videoStream.StreamComplete)
                {
                    int count = FireVideo(videoStream);

                    // Only on this direct path: during playback, a FireVideo count above 50 ends
                    // search reception once, and any other count restarts it if it had been ended.
                    if (MediaType == (byte)VNP_MREQ_MTYPE.PLAYBACK && count > 50)
                    {
                        if (_receiveSearch)
                        {
                            _receiveSearch = false;

                            _socketConnection.EndReceiveSearch();
                        }
                    }
                    else
                    {
                        if (_receiveSearch == false)
                        {
                            _receiveSearch = true;

                            _socketConnection.StartReceiveSearch();
                        }
                    }
                }
                else
                {
                    VideoStreamList newVideoStreamList = new VideoStreamList();

                    newVideoStreamList.InsertSorted(videoStream);

                    _videoStreamLists.Add(newVideoStreamList);
                }
            }
        }

        /// <summary>
        /// Restarts search reception on the connection without changing _receiveSearch.
        /// </summary>
        public void BeginReceiveSearchBackup()
        {
            if (_socketConnection != null)
                _socketConnection.StartReceiveSearch();
        }

        /// <summary>
        /// Same reassembly as OnVideo, keyed by media_session and frame_sequence, but without
        /// search-reception switching.
        /// </summary>
        protected void OnAudio(Packet<VNP_MEDIA_HEADER> packet)
        {
            audioFrameCount++;
            audioFrameLength += packet.PacketStreamLength;

            VNP_MEDIA_HEADER packetHeader = packet.PacketHeader;

            AudioStreamList audioStreamList = _audioStreamLists.Find
            (
                delegate(AudioStreamList item)
                {
                    return item.MediaID == packetHeader.media_session;
                }
            );

            if (audioStreamList != null)
            {
                int index = audioStreamList.FindIndex
                (
                    delegate(AudioStream audioStream)
                    {
                        return audioStream.FrameSequence == packetHeader.frame_sequence;
                    }
                );

                if (index != -1)
                {
                    audioStreamList[index].AddAudioPacket(packet);
                }
                else
                {
                    AudioStream audioStream = new AudioStream();

                    audioStream.AddAudioPacket(packet);

                    audioStreamList.InsertSorted(audioStream);
                }
                   
                // previous frames error recovery
                while (audioStreamList.Count > 0)
                {
                    if (audioStreamList[0].StreamComplete)
                    {                  
                        break;
                    }

                    // Unlike video, any complete frame ends recovery, whatever its frame type.
                    index = audioStreamList.FindIndex
                    (
                        delegate(AudioStream audioStream)
                        {
                            return audioStream.StreamComplete;
                        }
                    );

                    if (index != -1)
                    {
                        SolralixDebug.WriteLine(
                            String.Format("[NVR.SP] drops {0} incomplete audio streams.", index));

                        audioStreamList.RemoveRange(0, index);
                    }
                    else
                    {
                        break;
                    }
                }

                int count = audioStreamList.Count;
                int i;

                for (i = 0; i < count; i++ )
                {
                    AudioStream audioStream = audioStreamList[i];

                    if (audioStream.StreamComplete) 
                        FireAudio(audioStream);
                    else
                        break;
                }

                audioStreamList.RemoveRange(0, i);
            }
            else
            {
                AudioStream audioStream = new AudioStream();

                audioStream.AddAudioPacket(packet);

                // A single-packet frame with no session list is fired directly, and no list is
                // created for it.
                if (audioStream.StreamComplete)
                {
                    FireAudio(audioStream);
                }
                else
                {
                    AudioStreamList newAudioStreamList = new AudioStreamList();

                    newAudioStreamList.InsertSorted(audioStream);

                    _audioStreamLists.Add(newAudioStreamList);
                }
            }
        }
    }
}
