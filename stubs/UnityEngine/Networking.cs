// Stand-in for Unity's UNET client (UnityEngine.Networking): a small TCP transport. Each message is
// framed [ushort payload length][short msgType][payload], little-endian. Received messages are queued
// by a background thread and handed to their handlers on the main thread at the start of
// EngineLoop.Frame, as Unity does; message type 32 (connect) is queued when the connection is made.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace UnityEngine.Networking
{
    public delegate void NetworkMessageDelegate(NetworkMessage netMsg);

    public abstract class MessageBase
    {
        public virtual void Serialize(NetworkWriter writer) { }
        public virtual void Deserialize(NetworkReader reader) { }
    }

    public class NetworkWriter
    {
        readonly MemoryStream stream = new MemoryStream();

        // A length prefix, then the bytes; null goes out as empty.
        public void WriteBytesFull(byte[] buffer)
        {
            int n = buffer == null ? 0 : buffer.Length;
            // A buffer longer than 65535 bytes keeps only the low 16 bits of its length, yet all
            // its bytes are written. For example, 70000 bytes get a prefix of 4464 and readers
            // lose their place. UNET instead logs an error and writes nothing.
            stream.WriteByte((byte)n);
            stream.WriteByte((byte)(n >> 8));
            if (n > 0) stream.Write(buffer, 0, n);
        }

        public void WritePackedUInt32(uint value) { WritePackedUInt64(value); }

        // 7 bits a byte, low bits first; the high bit says more follow.
        public void WritePackedUInt64(ulong value)
        {
            // This is not UNET's packed layout, which keeps values up to 240 in one byte. Here 200
            // goes out as 0xC8 0x01, so these bytes do not match what UNET writes.
            while (value >= 0x80)
            {
                stream.WriteByte((byte)(value | 0x80));
                value >>= 7;
            }
            stream.WriteByte((byte)value);
        }

        public byte[] ToArray() { return stream.ToArray(); }
    }

    public class NetworkReader
    {
        readonly byte[] buffer;
        int pos;

        public NetworkReader(byte[] buffer) { this.buffer = buffer; }

        // An empty array reads back as null, as in Unity.
        public byte[] ReadBytesAndSize()
        {
            int n = buffer[pos] | buffer[pos + 1] << 8;
            pos += 2;
            if (n == 0) return null;
            byte[] bytes = new byte[n];
            Array.Copy(buffer, pos, bytes, 0, n);
            pos += n;
            return bytes;
        }

        public uint ReadPackedUInt32() { return (uint)ReadPackedUInt64(); }

        public ulong ReadPackedUInt64()
        {
            ulong value = 0;
            for (int shift = 0; ; shift += 7)
            {
                byte b = buffer[pos++];
                value |= (ulong)(b & 0x7f) << shift;
                if (b < 0x80) return value;
            }
        }
    }

    public class NetworkConnection
    {
        public int connectionId;
    }

    public class NetworkMessage
    {
        public short msgType;
        public NetworkConnection conn;
        public NetworkReader reader;

        public TMsg ReadMessage<TMsg>() where TMsg : MessageBase, new()
        {
            var msg = new TMsg();
            msg.Deserialize(reader);
            return msg;
        }
    }

    public class NetworkClient
    {
        readonly ConcurrentQueue<NetworkMessage> received = new ConcurrentQueue<NetworkMessage>();
        TcpClient tcp;
        NetworkStream stream;

        public NetworkClient() { EngineLoop.BeforeUpdate += Dispatch; }

        public Dictionary<short, NetworkMessageDelegate> handlers { get; } = new Dictionary<short, NetworkMessageDelegate>();
        public NetworkConnection connection { get; private set; }

        public void RegisterHandler(short msgType, NetworkMessageDelegate handler) { handlers[msgType] = handler; }

        public void Connect(string serverIp, int serverPort)
        {
            connection = new NetworkConnection { connectionId = 1 };
            tcp = new TcpClient();
            new Thread(() => Receive(serverIp, serverPort)) { IsBackground = true }.Start();
        }

        void Receive(string host, int port)
        {
            try
            {
                tcp.Connect(host, port);
                stream = tcp.GetStream();
                Post(32, new byte[0]);
                byte[] header = new byte[4];
                while (true)
                {
                    stream.ReadExactly(header, 0, 4);
                    byte[] payload = new byte[header[0] | header[1] << 8];
                    stream.ReadExactly(payload, 0, payload.Length);
                    Post((short)(header[2] | header[3] << 8), payload);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
            {
                Debug.LogWarning("NetworkClient: " + e.Message);
            }
        }

        void Post(short msgType, byte[] payload)
        {
            received.Enqueue(new NetworkMessage { msgType = msgType, conn = connection, reader = new NetworkReader(payload) });
        }

        void Dispatch()
        {
            while (received.TryDequeue(out NetworkMessage msg))
                if (handlers.TryGetValue(msg.msgType, out NetworkMessageDelegate handler)) handler(msg);
        }

        public bool Send(short msgType, MessageBase msg)
        {
            if (stream == null) return false;
            var writer = new NetworkWriter();
            msg.Serialize(writer);
            byte[] payload = writer.ToArray();
            byte[] frame = new byte[4 + payload.Length];
            frame[0] = (byte)payload.Length;
            frame[1] = (byte)(payload.Length >> 8);
            frame[2] = (byte)msgType;
            frame[3] = (byte)(msgType >> 8);
            payload.CopyTo(frame, 4);
            stream.Write(frame, 0, frame.Length);
            return true;
        }
    }
}
