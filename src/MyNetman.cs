/*
 * Connects a Unity networking client to a time server and sends it timestamped messages.
 * SetupClient opens the connection and registers ClientIsConnected and OnGetMsgN; once connected,
 * npingnN sends a first message. ClientSend builds each MyMessagenN from the connection id and the
 * current UTC ticks. setTimenN turns a server time plus half of npingn1 into STIMENstaticn, which
 * GetSTIMENstaticn returns.
 */
using UnityEngine;
using UnityEngine.Networking;


namespace FootBallnN
{
    public class MyNetman 
    {
        public long limitn = 12;
        enum MyenN
        {

            BIGN,
            SEND

        }

        NetworkClient myClientn;
        int CountSends = 0;
        long convenrt_msn = 10000;
        bool sendGetMyn;
        bool BGN;
        long npingn1;
        public int nindN;
        long STIMENstaticn;
        long STIMENgotovn;
        long subtntactn = 636769234097480418;
        long BEGIN_ADVANCE_CLIENT_TIMEN;
        public void SetupClient()
        {
            Debug.LogWarning("SetupClient begin ");
            myClientn = new NetworkClient();
            CountSends = 0;
            // Host and port come from FOOTBALL_TIME_SERVER and FOOTBALL_TIME_SERVER_PORT, with
            // fixed defaults when they are unset; int.Parse throws if the port value is not a
            // number.
            myClientn.Connect(System.Environment.GetEnvironmentVariable("FOOTBALL_TIME_SERVER") ?? "192.168.0.100", int.Parse(System.Environment.GetEnvironmentVariable("FOOTBALL_TIME_SERVER_PORT") ?? "4444"));
            myClientn.RegisterHandler(32, ClientIsConnected);
            // Messages of type 48, the same type ClientSend uses, go to OnGetMsgN.
            myClientn.RegisterHandler(48, OnGetMsgN);
            Debug.LogWarning("SetupClient end ");
        }

        void ClientIsConnected(NetworkMessage netMsg)
        {
           
            npingnN();
        }

        void setTimenN(long STIMEN)
        {

            BEGIN_ADVANCE_CLIENT_TIMEN = System.DateTime.UtcNow.Ticks;


            // Adds half of npingn1 to the server time; BEGIN_ADVANCE_CLIENT_TIMEN keeps the local
            // UTC ticks taken at that moment.
            STIMENstaticn = STIMEN + npingn1 / 2;
        }
        public void OnGetMsgN(NetworkMessage netMsg)
        {
            MyMessagenN message = netMsg.ReadMessage<MyMessagenN>();
            // Elapsed ticks, in 100-nanosecond units, since the message's timen stamp.
            long pingn3 = System.DateTime.UtcNow.Ticks - message.timen;
        }
        void npingnN()
        {
            // Sends only while CountSends is 0, after resetting npingn1 to -1.
            if (CountSends == 0)
            {
                npingn1 = -1;
                ClientSend(null, (int)MyenN.SEND);
            }
        }

        public long GetSTIMENstaticn()
        {
            return STIMENstaticn;
        }
        
        public void ClientSend(byte[] messageToSend, int taskn)
        {
           
            MyMessagenN nm = new MyMessagenN();
            nm.taskn = taskn;
            // Reads the connection id, so myClientn must already have a connection.
            nm.nind = myClientn.connection.connectionId;
            nm.ndatatimen = System.DateTime.UtcNow.Ticks;
            nm.timen = System.DateTime.UtcNow.Ticks;
            nm.messageToSend = messageToSend;
            myClientn.Send(48, nm);
            Debug.LogWarning("Send");
        }

        public class MyMessagenN : MessageBase
        {
            public byte[] messageToSend;
            public long timen;
            public long STIMEN;
            public int nind;
            public long ndatatimen;
            public int taskn;
            /// <summary>
            /// Field order here must match Deserialize exactly; longs are cast to unsigned for
            /// packing and cast back on read, which keeps their bits.
            /// </summary>
            public override void Serialize(NetworkWriter writer)
            {
                writer.WriteBytesFull(messageToSend);
                writer.WritePackedUInt64((ulong)timen);
                writer.WritePackedUInt64((ulong)STIMEN);
                writer.WritePackedUInt32((uint)nind);
                writer.WritePackedUInt64((ulong)ndatatimen);
                writer.WritePackedUInt32((uint)taskn);
            }
            public override void Deserialize(NetworkReader reader)
            {
                messageToSend = reader.ReadBytesAndSize();
                timen = (long)reader.ReadPackedUInt64();
                STIMEN = (long)reader.ReadPackedUInt64();
                nind = (int)reader.ReadPackedUInt32();
                ndatatimen = (long)reader.ReadPackedUInt64();
                taskn = (int)reader.ReadPackedUInt32();
            }
        }
    }
}
