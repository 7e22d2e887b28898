// Stand-in for the time server that MyNetman's UNET client talks to: TCP on 127.0.0.1, UNET framing
// ([ushort payload length][short msgType][payload]). Each type-48 message is answered with a type-48
// message: the same fields (MyNetman.MyMessagenN's order) with STIMEN set to the server's UtcNow ticks.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine.Networking;

namespace GameServer
{
    public static class TimeServer
    {
        // Listens on the port (0: any free one) and returns the port it listens on.
        public static int Start(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        static void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                byte[] header = new byte[4];
                try
                {
                    while (true)
                    {
                        stream.ReadExactly(header, 0, 4);
                        byte[] payload = new byte[header[0] | header[1] << 8];
                        stream.ReadExactly(payload, 0, payload.Length);
                        if ((header[2] | header[3] << 8) == 48) Reply(stream, new NetworkReader(payload));
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        static void Reply(NetworkStream stream, NetworkReader reader)
        {
            byte[] messageToSend = reader.ReadBytesAndSize();
            ulong timen = reader.ReadPackedUInt64();
            reader.ReadPackedUInt64();
            uint nind = reader.ReadPackedUInt32();
            ulong ndatatimen = reader.ReadPackedUInt64();
            uint taskn = reader.ReadPackedUInt32();

            var writer = new NetworkWriter();
            writer.WriteBytesFull(messageToSend);
            writer.WritePackedUInt64(timen);
            writer.WritePackedUInt64((ulong)DateTime.UtcNow.Ticks);
            writer.WritePackedUInt32(nind);
            writer.WritePackedUInt64(ndatatimen);
            writer.WritePackedUInt32(taskn);
            byte[] payload = writer.ToArray();
            byte[] frame = new byte[4 + payload.Length];
            frame[0] = (byte)payload.Length;
            frame[1] = (byte)(payload.Length >> 8);
            frame[2] = 48;
            payload.CopyTo(frame, 4);
            stream.Write(frame, 0, frame.Length);
        }
    }
}
