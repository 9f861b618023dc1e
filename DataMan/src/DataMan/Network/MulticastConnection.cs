/*
 * Receives media over a UDP multicast socket that this class owns, and passes connecting, sending
 * and endpoint changes to an inner UDPConnection whose callbacks it forwards to its own
 * subscribers. The constructor starts a worker thread straight away. OnReceive parses each
 * datagram's header, queues only media packets in a list guarded by a lock, and signals an event;
 * OnThread waits for that signal, drains the list and raises the media callback for each packet.
 * StartMulticast must bind the socket before JoinMulticastGroup has any effect. Disconnect and
 * each failure path close the socket, ask the worker to stop and join its thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;

using DataMan.Enumerations;
using DataMan.Structs;

namespace DataMan.Network
{
    class MulticastConnection : SocketConnection
    {
        /// <summary>
        /// Created on the first Connect; Disconnect, CloseWorker, ChangeNetworkEndPoint and
        /// BeginSend dereference it, so Connect has to come first.
        /// </summary>
        private UDPConnection _UDPConnection = null;

        /// <summary>
        /// Hand-off from the socket callback to OnThread; all adds and drains happen under
        /// _thisLock.
        /// </summary>
        private List<StateObject> _stateList = new List<StateObject>();

        private object _thisLock = new object();

        private Worker _worker = new Worker();
        private Thread _thread = null;

        /// <summary>
        /// Auto-reset, so one Set releases one wait and then clears itself.
        /// </summary>
        private AutoResetEvent _waiter = new AutoResetEvent(false);

        /// <summary>
        /// Starts as the bound local endpoint, then is passed by ref to each receive, which
        /// overwrites it with the datagram's source.
        /// </summary>
        private EndPoint _sender = null;

        /// <summary>
        /// The worker thread starts here, so each instance has a running worker until Disconnect,
        /// CloseWorker or a receive failure stops it.
        /// </summary>
        public MulticastConnection()
        {
            _thread = new Thread(_worker.DoWork);
            _thread.Start(this);
        }

        public override void Connect(string address, int port)
        {
            // Reusing the inner connection on later calls keeps its callbacks subscribed exactly
            // once.
            if (_UDPConnection == null)
            {
                _UDPConnection = new UDPConnection();

                _UDPConnection.Connect_Callback += OnConnect;
                _UDPConnection.Disconnect_Callback += OnDisconnect;
                _UDPConnection.Send_Callback += OnSend;
                _UDPConnection.Response_Callback += OnResponse;
                _UDPConnection.Media_Callback += OnMedia;
            }

            _UDPConnection.Connect(address, port);
        }

        private void CloseSocket()
        {
            if (_socket != null)
            {
                _socket.Close();
                _socket = null;
            }
        }

        public override void Disconnect()
        {
            // Inner connection first, then the multicast socket; the join then blocks until the
            // worker thread has exited.
            _UDPConnection.Disconnect();

            CloseSocket();

            _worker.RequestStop();
            _thread.Join();
        }

        public override void ChangeNetworkEndPoint()
        {
            _UDPConnection.ChangeNetworkEndPoint();
        }

        public override bool StartMulticast(Int32 multicastPort)
        {
            try
            {
                CloseSocket();

                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                // A 64 KB receive buffer; ReuseAddress lets several sockets bind the same
                // multicast port.
                _socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 64 * 1024);
                _socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

                // IPAddress.Any binds the port on all local interfaces.
                _sender = new IPEndPoint(IPAddress.Any, multicastPort);
                _socket.Bind(_sender);

                BeginReceive(_buf.Length);

                return true;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString(), "[MulticastConnection.StartMulticast]");

                CloseSocket();

                _worker.RequestStop();
                _thread.Join();

                return false;
            }
        }

        public override void CloseWorker()
        {
            _UDPConnection.CloseWorker();

            _worker.RequestStop();
            _thread.Join();
        }

        public override void JoinMulticastGroup(IPAddress multicastAddress)
        {
            try
            {
                if (_socket != null)
                {
                    // Use the AddMembership option to join a multicast group.
                    _socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(multicastAddress, IPAddress.Any));
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString(), "[MulticastConnection.JoinMulticastGroup]");
            }
        }

        public override void DropMulticastGroup(IPAddress multicastAddress)
        {
            try
            {
                if (_socket != null)
                {
                    // Use the DropMembership option to leave a multicast group.
                    _socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.DropMembership, new MulticastOption(multicastAddress));
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString(), "[MulticastConnection.DropMulticastGroup]");
            }
        }

        public override void BeginSend<T>(T packetHeader)
        {
            _UDPConnection.BeginSend(packetHeader);
        }

        public override void BeginSend<T1, T2>(T1 packetHeader, T2 packetBody)
        {
            _UDPConnection.BeginSend(packetHeader, packetBody);
        }

        public override void BeginSend<T1, T2>(T1 packetHeader, T2 packetBody, byte[] extendedData)
        {
            _UDPConnection.BeginSend(packetHeader, packetBody, extendedData);
        }

        /// <summary>
        /// Requests are clamped to the shared buffer's length, and nothing is posted when the
        /// socket is null.
        /// </summary>
        protected override void BeginReceive(int size)
        {
            try
            {
                if (size > _buf.Length)
                    size = _buf.Length;

                if (_socket != null)
                {
                    // The socket passed as state lets OnReceive check that a completion belongs to
                    // the current socket.
                    _socket.BeginReceiveFrom(_buf, 0, size, SocketFlags.None, ref _sender,
                        new AsyncCallback(OnReceive), _socket);
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString(), "[MulticastConnection.BeginReceive]");

                CloseSocket();

                _worker.RequestStop();
                _thread.Join();
            }
        }

        protected override void OnConnect(IAsyncResult ar)
        {
        }

        protected override void OnDisconnect(IAsyncResult ar)
        {
        }

        protected override void OnSend(IAsyncResult ar)
        {
        }        
        
        protected override void OnReceive(IAsyncResult ar)
        {
            try
            {
                // A receive begun on a socket that has since been closed or replaced ends here;
                // whoever closed it has dealt with the worker, and a new socket is left alone.
                if (ar.AsyncState != _socket)
                    return;

                int receivedBytes = 0;

                if (_socket != null)
                {
                    receivedBytes = _socket.EndReceiveFrom(ar, ref _sender);
                }

                // Zero bytes ends reception and stops the worker.
                if (receivedBytes == 0)
                {                    
                    CloseSocket();

                    _worker.RequestStop();
                    _thread.Join();
                }
                else
                {
                    // Only the common header is parsed here, to read the packet type; media
                    // packets are parsed again below with the media header.
                    Packet<VNP_HEADER> packet = new Packet<VNP_HEADER>(_buf, receivedBytes);

                    VNP_HEADER udpHeader = packet.PacketHeader;

                    if (udpHeader.type == (byte)VNPE_PACKET_TYPE.VNP_PACKET_COMMAND)
                    {
                        // ignore
                    }
                    else if (udpHeader.type == (byte)VNPE_PACKET_TYPE.VNP_PACKET_EVENT)
                    {
                        // ignore
                    }
                    else if (udpHeader.type == (byte)VNPE_PACKET_TYPE.VNP_PACKET_MEDIA)
                    {
                        // Built from the parsed packet's stream and length, then queued for
                        // OnThread instead of being raised on the socket thread.
                        StateObject state = new StateObject
                        {
                            Packet = new Packet<VNP_MEDIA_HEADER>(packet.PacketStream, packet.PacketStreamLength)
                        };

                        lock (_thisLock)
                        {
                            _stateList.Add(state);
                        }

                        _waiter.Set();
                    }

                    // The next receive is posted only after this datagram is handled, so at most
                    // one receive is outstanding; dropped command and event packets do not stop
                    // reception.
                    BeginReceive(_buf.Length); 
                }              
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString(), "[MulticastConnection.OnReceive]");

                CloseSocket();

                _worker.RequestStop();
                _thread.Join();
            }
        }
        
        /// <summary>
        /// These receive hooks do nothing here; traffic arrives through OnReceive and the inner
        /// connection's callbacks.
        /// </summary>
        protected override void OnResponse()
        {
        }

        protected override void OnEvent() 
        {

        }
        
        protected override void OnMedia()
        {
        }

        /// <summary>
        /// Forwards each callback of the inner UDPConnection to this connection's own subscribers.
        /// </summary>
        private void OnConnect(StateObject state)
        {
            FireConnect_Callback(state);
        }

        private void OnDisconnect(StateObject state)
        {
            FireDisconnect_Callback(state);
        }

        private void OnSend(StateObject state)
        {
            FireSend_Callback(state);
        }

        private void OnResponse(StateObject state)
        {
            FireResponse_Callback(state);
        }

        private void OnMedia(StateObject state)
        {
            FireMedia_Callback(state);
        }

        public override void OnThread()
        {
            // The wait ends after at most 1000 ms whether or not a signal arrived; the list check
            // below then decides whether there is work.
            _waiter.WaitOne(1000, false);

            if (_stateList.Count > 0)
            {
                // Copying under the lock and firing outside it keeps subscriber code from blocking
                // OnReceive while it queues packets.
                List<StateObject> stateList = new List<StateObject>();

                lock (_thisLock)
                {
                    stateList.AddRange(_stateList);

                    _stateList.Clear();
                }

                foreach (StateObject state in stateList)
                    FireMedia_Callback(state);
            }
        }

        /// <summary>
        /// Behaves like Disconnect(); the description argument is not used.
        /// </summary>
        public override void Disconnect(Description description)
        {
            _UDPConnection.Disconnect();

            CloseSocket();

            _worker.RequestStop();
            _thread.Join();
        }      
    }
}
