using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace DALDANOR.BQ
{
    /// <summary>
    /// TCP client of NetworkMgr. Frames both ways: [u16 big-endian body length][u16 big-endian MsgId][body],
    /// the body being the base64 text of the protobuf bytes (see SendHandler.Send).
    /// </summary>
    public class BQSocket
    {
        const int MAX_CONNECT_TIME = 3;
        PacketProc procs;
        IPEndPoint ep;
        Socket socket;
        byte[] recvBuf = new byte[Constants.DEF_MAX_PACKET_SIZE];
        int recvLen = 0;
        Queue<byte[]> sendQueue = new Queue<byte[]>();

        public void AddPacketProcs(PacketProc proc)
        {
            procs += proc;
        }

        public void DelPacketProcs(PacketProc proc)
        {
            procs -= proc;
        }

        public void Reset()
        {
            CloseSocket(false);
            recvLen = 0;
            lock (sendQueue)
            {
                sendQueue.Clear();
            }
        }

        public void SetIPEP(IPEndPoint ipep)
        {
            ep = ipep;
        }

        /// <summary>
        /// Starts connecting and returns at once; the result moves NetworkMgr to e_connect (then
        /// EditorConnected), or back to e_tryconnect until MAX_CONNECT_TIME failures, then e_disconnect.
        /// </summary>
        public bool Connect()
        {
            CloseSocket(false);
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            NetworkMgr.instance.SetConState(NetworkMgr.SockState.e_connecting);
            socket.BeginConnect(ep, OnConnect, socket);
            return true;
        }

        void OnConnect(IAsyncResult ar)
        {
            Socket s = (Socket)ar.AsyncState;
            if (s != socket)
                return;
            try
            {
                s.EndConnect(ar);
            }
            catch (Exception e)
            {
                Debuger.Log("connect failed: " + e.Message);
                NetworkMgr.m_connet_time++;
                if (NetworkMgr.m_connet_time < MAX_CONNECT_TIME)
                {
                    NetworkMgr.instance.SetConState(NetworkMgr.SockState.e_tryconnect);
                }
                else
                {
                    NetworkMgr.m_connet_time = 0;
                    NetworkMgr.instance.SetConState(NetworkMgr.SockState.e_disconnect);
                }
                return;
            }
            NetworkMgr.m_connet_time = 0;
            NetworkMgr.instance.EditorConnected();
            NetworkMgr.instance.SetConState(NetworkMgr.SockState.e_connect);
        }

        /// <summary>
        /// Main thread, every frame: hands each complete received frame to the handlers, then sends the queue.
        /// </summary>
        public void Proc()
        {
            try
            {
                while (Dispatch() && socket.Poll(0, SelectMode.SelectRead))
                {
                    int n = socket.Receive(recvBuf, recvLen, Math.Min(Constants.DEF_MAX_IO_BUF, recvBuf.Length - recvLen), SocketFlags.None);
                    if (n == 0)
                        throw new SocketException((int)SocketError.ConnectionReset);
                    recvLen += n;
                }
                while (socket != null)
                {
                    byte[] data;
                    lock (sendQueue)
                    {
                        if (sendQueue.Count == 0)
                            break;
                        data = sendQueue.Dequeue();
                    }
                    socket.Send(data);
                }
            }
            catch (SocketException e)
            {
                Lost(e);
            }
            catch (ObjectDisposedException e)
            {
                Lost(e);
            }
        }

        /// <summary>
        /// The connection is lost: the socket closes and NetworkMgr disconnects.
        /// </summary>
        void Lost(Exception e)
        {
            Debuger.Log("socket error: " + e.Message);
            CloseSocket(false);
            NetworkMgr.instance.SetConState(NetworkMgr.SockState.e_disconnect);
        }

        /// <summary>
        /// Calls the handlers for every complete frame in the buffer; false once a handler closed the socket.
        /// </summary>
        bool Dispatch()
        {
            while (socket != null && recvLen >= 4)
            {
                int len = (recvBuf[0] << 8) | recvBuf[1];
                if (recvLen < 4 + len)
                    break;
                int id = (recvBuf[2] << 8) | recvBuf[3];
                byte[] body = Convert.FromBase64String(Encoding.UTF8.GetString(recvBuf, 4, len));
                recvLen -= 4 + len;
                Array.Copy(recvBuf, 4 + len, recvBuf, 0, recvLen);
                if (procs != null)
                    foreach (PacketProc proc in procs.GetInvocationList())
                        proc(id, new MemoryStream(body));
            }
            return socket != null;
        }

        public void AddSendData(byte[] data, int len)
        {
            byte[] copy = new byte[len];
            Array.Copy(data, copy, len);
            lock (sendQueue)
            {
                sendQueue.Enqueue(copy);
            }
        }

        /// <summary>
        /// final: the game quits, so the handlers go too.
        /// </summary>
        public void CloseSocket(bool final)
        {
            if (socket != null)
            {
                socket.Close();
                socket = null;
            }
            if (final)
                procs = null;
        }
    }
}
