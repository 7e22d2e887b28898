/*
 * Runs a UDP client that probes each configured server address for round-trip time, connects to
 * the fastest one that answered, and then keeps talking to it from background threads. The
 * constructor starts SendMainN on its own thread. That loop alternates between
 * FindSenrvenN/NReConnectnN, which connect to one address at a time, and SendNPingn/ListenNPingn,
 * which time the echoes of a 4-byte marker. The final reconnect starts Listen, which passes
 * datagrams through NPacketIsGotnN and CreateNPackFnromBytenN into ExecutenPacksnN. Each lobby
 * message is built in the shared _updateMessage buffer under lockn, and SocketMainN chooses
 * between the Socket path and the static UdpClient path.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace FootBallnN
{
    public class ClientnUNDP
    {
        #region Socket
        /// <summary>
        /// UDP socket used both for probing and for the session; Close sets it to null, which also
        /// ends the SendMainN loop.
        /// </summary>
        Socket listeningSocket;
        /// <summary>
        /// Parsed from an environment variable with a fallback; a non-numeric value makes int.Parse
        /// throw while fields initialise, before the constructor's try block, so the caller sees
        /// the exception.
        /// </summary>
        int remotePort = int.Parse(Environment.GetEnvironmentVariable("FOOTBALL_GAME_SERVER_PORT") ?? "28005"); // порт сервера

        #endregion

        const int CountOfSenrvenrsnN = 1;
        /// <summary>
        /// One entry per candidate server; it must hold at least CountOfSenrvenrsnN entries,
        /// because SenrvenNPingIsChecknN is sized by that constant and its indexes are used here.
        /// </summary>
        string[] ServerAddress = new string[] { Environment.GetEnvironmentVariable("FOOTBALL_GAME_SERVER") ?? "203.0.113.10" };
        /// <summary>
        /// Marks which server indexes have already been connected to for probing; NReConnectnN sets
        /// an entry before connecting.
        /// </summary>
        bool[] SenrvenNPingIsChecknN = new bool[CountOfSenrvenrsnN];

        /// <summary>
        /// True sends through listeningSocket; false routes sends and closes through the static
        /// UdpClient.
        /// </summary>
        public bool SocketMainN = true;

        int PortClientnN = 8025;

        byte[] array = new byte[] { 0, 0, 36, 0, 0, 0 };

        private GnpgsnN instansen;

        Thread mySendThreadnN;
        Thread myListenThreadnN;

        private ExecutenPacksnN executenPacksnN;
        CreateNPackFnromBytenN createNPackFnromBytenN;

        volatile bool acknowledgen;
        /// <summary>
        /// Volatile because other threads set these flags while the send thread polls them;
        /// SenrveIsFoundN ends probing and SignIsInN switches from sign-in to in-game messages.
        /// </summary>
        volatile bool SenrveIsFoundN;
        volatile bool SignIsInN;

        /// <summary>
        /// Receive timeout in milliseconds applied while waiting for a ping reply; when it expires,
        /// ListenNPingn gives up on the current server.
        /// </summary>
        int StenpSendNpingn = 1005;

        int CountSenrveIsFoundN;

        /// <summary>
        /// Negative means no server has been picked yet; ListenNPingn replaces it with the index of
        /// the fastest responder.
        /// </summary>
        int NumChosenSenrvenN = -5;

        int NumChosenSenrveNown;

        float TimeSendNPingn;
        float MinNPingNown;
        /// <summary>
        /// Best round-trip so far, in the units of SystemTimen; a reply must be faster than this
        /// starting value for its server to be chosen.
        /// </summary>
        float MinNPingn = 555;

        SystemTimen systemTimen;

        bool ThisSenrveGotnNPingn;
        bool FindSenrveIsEndN;

        int CountSendsnNPingn;

        public string MyGoogleNamen;

        /// <summary>
        /// Guards _updateMessage so two callers cannot interleave bytes while one message is built
        /// and sent.
        /// </summary>
        public object lockn = new object();

        bool TESTN = false;

        /// <summary>
        /// Reused for every outgoing message; messagen clears it and writes the marker before each
        /// payload.
        /// </summary>
        List<byte> _updateMessage;

        /// <summary>
        /// Length of the datagram Listen received last; NPacketIsGotnN reads it instead of taking a
        /// parameter.
        /// </summary>
        int CountnReciveBytesnN;
        int NPackLengthNown;
        bool ExecutenNPackAvalablenN;

        /// <summary>
        /// Static, so every instance on the secondary path shares one UdpClient.
        /// </summary>
        private static UdpClient SenrvenN;

        /// <summary>
        /// Marker that messagen puts at the start of each message and that ping replies must echo
        /// as their only four bytes.
        /// </summary>
        private int checkn = 78625;

        /// <summary>
        /// Builds the timer, packet assembler and ExecutenPacksnN, registers ExecutenPacksnN with
        /// GnpgsnN.instancen, then starts the send thread; a failure in these steps is only logged.
        /// </summary>
        public ClientnUNDP(GnpgsnN instansen)
        {
            systemTimen = new SystemTimen();
            systemTimen.SetTimeBegin();

            createNPackFnromBytenN = new CreateNPackFnromBytenN();

            try
            {
                FindSenrveIsEndN = false;
                StaticnN.SenrveIsMissingnN = false;

                this.instansen = instansen;

                instansen.EXITFNROMGAMEN = false;

                _updateMessage = new List<byte>(512);

                executenPacksnN = new ExecutenPacksnN(systemTimen, this);

                GnpgsnN.instancen.SetExecutenPacksnN(executenPacksnN);
                // Setting the flag first makes SendMainN's first pass take the FindSenrvenN
                // branch, so a server is connected before any ping is sent.
                executenPacksnN.SetnNPingIsCalcn(true);

                mySendThreadnN = new Thread(new ThreadStart(this.SendMainN));
                mySendThreadnN.Start();
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.Message);
            }
            finally
            {
             
            }
        }

        public void SetSignIsInN()
        {
            SignIsInN = true;
        }

        public void ConnectnN(string ServerAddress)
        {
            if (SocketMainN)
            {
                ConnectBeginN1(ServerAddress);
            }
            else
            {
                ConnectBeginN2(ServerAddress);
            }
        }

        /// <summary>
        /// State machine on the send thread: probing while no server is found, sending the name
        /// about once a second until sign-in, then in-game presence about every two seconds. Each
        /// pass adds a 53 ms pause. The loop ends when EXITFNROMGAMEN is set, the socket is gone,
        /// or probing found nothing.
        /// </summary>
        public void SendMainN()
        {
            while (!instansen.EXITFNROMGAMEN)
            {
                // Probing is over and no server answered even once, so the missing-server flag is
                // raised for other code and this thread stops.
                if (FindSenrveIsEndN && CountSenrveIsFoundN == 0)
                {
                    StaticnN.SenrveIsMissingnN = true;
                    break;
                }

                if (!SenrveIsFoundN)
                {
                    // The flag toggles between phases: NReConnectnN clears it after connecting, so
                    // the next pass pings. ListenNPingn sets it after enough replies or a timeout,
                    // so the next pass connects to the next server.
                    if(executenPacksnN.GetnNPingIsCalcn())
                        FindSenrvenN();
                    else
                    {
                        SendNPingn();
                        ListenNPingn();
                    } 
                }

                else if (!SignIsInN)
                {
                    SendMyNamenN();
                    Thread.Sleep(1000);
                }

                else if (SignIsInN && !instansen.EXITFNROMGAMEN)
                {
                   SendMyInGamenN();
                    Thread.Sleep(2000);
                }

                Thread.Sleep(53);
                // Close leaves listeningSocket null, so closing the socket also ends this thread.
                if (listeningSocket == null)
                    break;
            }
            Debug.LogWarning("CountSenrveIsFoundN; " + CountSenrveIsFoundN+" END;");
        }

        /// <summary>
        /// If StaticnN already holds a chosen index, probing is skipped and that server is reused.
        /// Otherwise it connects to the first unprobed address and returns. Once all addresses are
        /// probed, it reconnects to the fastest one and marks the server as found.
        /// </summary>
        void FindSenrvenN()
        {
            if (StaticnN.NumChosenSenrvenN<0)
            {
                for (int i = 0; i < SenrvenNPingIsChecknN.Length; i++)
                {
                    if (!SenrvenNPingIsChecknN[i])
                    {
                        NReConnectnN(i);
                        return;
                    }
                }
            }
            else
            {
                NumChosenSenrvenN = StaticnN.NumChosenSenrvenN;
                CountSenrveIsFoundN = 1;
            }

            // Must be set before NReConnectnN, because ConnectBeginN1 starts the Listen thread
            // only when this is true and at least one server answered.
            FindSenrveIsEndN = true;
            if (CountSenrveIsFoundN > 0)
            {
                NReConnectnN(NumChosenSenrvenN);
                SenrveIsFoundN = true;
                StaticnN.NumChosenSenrvenN = NumChosenSenrvenN;  
            }
        }

        /// <summary>
        /// Clearing the ping flag first sends the loop into ping mode after the connect. If the
        /// connect throws (for example on an unparsable address), the flag is restored, so the next
        /// pass moves to the next unprobed index. NumChosenSenrveNown lets ListenNPingn credit
        /// replies to this index.
        /// </summary>
        void NReConnectnN(int n)
        {
            executenPacksnN.SetnNPingIsCalcn(false);
            SenrvenNPingIsChecknN[n] = true;

            NumChosenSenrveNown = n;
            CloseSocketnN();
            try
            {
                ConnectnN(ServerAddress[n]);
            }
            catch
            {
                executenPacksnN.SetnNPingIsCalcn(true);
            }
        }

        /// <summary>
        /// A ping is only the 4-byte marker; the send time is stored so ListenNPingn can compute
        /// the round-trip.
        /// </summary>
        void SendNPingn()
        {
            messagen();
            SendToSenrvenN(_updateMessage.ToArray());
            TimeSendNPingn = systemTimen.GetFloatSystemTimenN();
        }

        /// <summary>
        /// Waits for 4-byte replies equal to the marker. Each one measures the time since the last
        /// send, keeps the minimum with its server index, and sends the next ping until the reply
        /// counter passes 5. A receive timeout throws into the catch, which sets the flag so the
        /// loop moves on. Example: replies after 40, 30 and 35 leave MinNPingn at 30, tied to the
        /// current server.
        /// </summary>
        void ListenNPingn()
        {
            ThisSenrveGotnNPingn = false;
            listeningSocket.ReceiveTimeout = StenpSendNpingn;
            try
            {
                while (!instansen.EXITFNROMGAMEN && !ThisSenrveGotnNPingn)
                {
                    int CountnReciveBytesnN;
                    byte[] ndatan = new byte[128];

                    EndPoint senrvenN = new IPEndPoint(IPAddress.Any, 0);
                    // Drains all queued datagrams and keeps only the last one in ndatan, so stale
                    // replies do not count as separate pings.
                    do
                    {
                        CountnReciveBytesnN = listeningSocket.ReceiveFrom(ndatan, ref senrvenN);
                    } while (listeningSocket.Available > 0 && !instansen.EXITFNROMGAMEN);

                    if (CountnReciveBytesnN == 4)
                    {
                        if (BitConverter.ToInt32(ndatan, 0) == checkn)
                        {
                            MinNPingNown = systemTimen.GetFloatSystemTimenN() - TimeSendNPingn;

                            if (MinNPingNown<MinNPingn)
                            {
                                MinNPingn = MinNPingNown;
                                NumChosenSenrvenN = NumChosenSenrveNown;
                            }

                            // A server counts as found only on the first reply overall, not on
                            // every reply.
                            if (CountSendsnNPingn == 0)
                                CountSenrveIsFoundN++;

                            CountSendsnNPingn++;

                            if (CountSendsnNPingn > 5)
                            {
                                ThisSenrveGotnNPingn = true;
                                executenPacksnN.SetnNPingIsCalcn(true);
                            }
                            else
                            {
                                SendNPingn();
                            }
                        }
                    }                    
                }
            }
            catch (System.Exception)
            {
                executenPacksnN.SetnNPingIsCalcn(true);
            }
        }

        /// <summary>
        /// Like the other lobby senders below, it holds lockn for the whole clear-build-send
        /// sequence, and ExecutenPacksnN appends the payload after the marker.
        /// </summary>
        public void SendAsknowInvitenN()
        {
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.AnsInviteMessagen, _updateMessage, MyGoogleNamen);

                SendToSenrvenN(_updateMessage.ToArray());
            }
        }

        public void SendAsknowAcceptInvitenN()
        {
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.AcceptInvteInLobbyN, _updateMessage, MyGoogleNamen);

                SendToSenrvenN(_updateMessage.ToArray());
            }
        }

        public void SendGiveMyNamesInLobbynN()
        {
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.AnsInviteMessagen, _updateMessage, MyGoogleNamen);

                SendToSenrvenN(_updateMessage.ToArray());
            }
        }

        /// <summary>
        /// Fetches the name when it is empty and cuts it to 12 characters (a 15-character name
        /// keeps its first 12); if it is still empty, nothing is sent.
        /// </summary>
        public void SendMyNamenN()
        {
            lock (lockn)
            {
                if(MyGoogleNamen == null || MyGoogleNamen.Length == 0)
                    MyGoogleNamen = GnpgsnN.instancen.GetMyNamen();

                if (MyGoogleNamen != null && MyGoogleNamen.Length > 12)
                    MyGoogleNamen = MyGoogleNamen.Substring(0, 12);

                if (MyGoogleNamen != null && MyGoogleNamen.Length > 0)
                {
                    messagen();
                    executenPacksnN.SendInLobbynN((int)ConstnN.GiveMeMyNameN, _updateMessage, MyGoogleNamen);

                    SendToSenrvenN(_updateMessage.ToArray());
                }
            }
        }

        public void SendNRandomQuickGamenN()
        {
            Debug.LogWarning("SendNRandomQuickGamenN;");
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.RandomQuickGameN, _updateMessage);

                SendToSenrvenN(_updateMessage.ToArray());
            }
        }

        public void SendFnriendGamenN()
        {
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.GameWithFrienN, _updateMessage);

                SendToSenrvenN(_updateMessage.ToArray());
            }
        }

        public void SendChatnN(string ChatMessagenN)
        {
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.ChatMessagenN, _updateMessage, ChatMessagenN);
                byte[] data = _updateMessage.ToArray();
                if (!TESTN)
                {
                    SendToSenrvenN(data);
                }
            }
        }

        public void SendListGamenrsnN()
        {
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.ListGamenrsMessageN, _updateMessage);

                SendToSenrvenN(_updateMessage.ToArray());
            }
        }

        /// <summary>
        /// Sends the exit message and then closes the socket, which also ends SendMainN; the close
        /// is wrapped so a failure is only logged.
        /// </summary>
        public void SendExitnN()
        {
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.ExitFromGamenN, _updateMessage);

                SendToSenrvenN(_updateMessage.ToArray());
                try
                {
                    Close();
                }
                catch
                {
                    Debug.LogWarning("catch SendExitnN;");
                }
            }
        }

        public void SendExitFnromNRoomnN()
        {
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.ExitFromNRoom, _updateMessage);

                SendToSenrvenN(_updateMessage.ToArray());
            }
        }

        /// <summary>
        /// ExecutenPacksnN decides from the current time whether a presence message is due; if not,
        /// nothing is built or sent.
        /// </summary>
        void SendMyInGamenN()
        {
            lock (lockn)
            {
                if (!executenPacksnN.MustSendMyInGamenN(systemTimen.GetFloatSystemTimenN()))
                    return;

                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.InGamenN, _updateMessage);

                SendToSenrvenN(_updateMessage.ToArray());
            }
        }

        public void SendAsknownN()
        {
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.AnsInGamenN, _updateMessage);

                SendToSenrvenN(_updateMessage.ToArray());
            }
        }

        /// <summary>
        /// BitConverter writes the marker in the machine's byte order, so every message starts with
        /// these four bytes.
        /// </summary>
        private void messagen()
        {
            _updateMessage.Clear();
            _updateMessage.AddRange(BitConverter.GetBytes(checkn));           
        }

        /// <summary>
        /// Any send error, including one from a closed or null socket, is logged and swallowed, so
        /// callers get no failure signal.
        /// </summary>
        public void SendToSenrvenN(byte[] data)
        {
            try
            {
                if (SocketMainN)
                {
                    listeningSocket.Send(data);
                }
                else
                {
                    SendMessage(data);
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning("SendToSenrvenN catchn; " + ex.Message);
            }
        }

        public void CloseSocketnN()
        {
            if (SocketMainN)
            {
                Close();
            }
            else
            {
                ClosnN2();
            }
        }

        /// <summary>
        /// Reuses an existing socket or creates one. On UDP, Connect only fixes the default peer
        /// for Send and filters incoming datagrams; no handshake takes place. IPAddress.Parse
        /// throws on a malformed address, which NReConnectnN catches.
        /// </summary>
        private void ConnectBeginN1(string ServerAddress)
        {
            if (listeningSocket == null)
            {
                listeningSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            }

            IPEndPoint ipPoint = new IPEndPoint(IPAddress.Parse(ServerAddress), remotePort);
 
            // Connects to the IP address and port
            listeningSocket.Connect(ipPoint);

            // True only for the final connection after probing, so the long-running Listen thread
            // is not started for every probe.
            if (CountSenrveIsFoundN > 0 && FindSenrveIsEndN)
            {
                myListenThreadnN = new Thread(new ThreadStart(Listen));
                myListenThreadnN.Start();
            }
        }

        /// <summary>
        /// The toggle list is handed to ExecutenPacksnN to encode the invitees after the marker.
        /// </summary>
        public void SendInviteToGamenrsnN(System.Collections.ArrayList GameobjectTooglenN)
        {
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbyInvitenN((int)ConstnN.SendInviteN, _updateMessage, GameobjectTooglenN);

                SendToSenrvenN(_updateMessage.ToArray());
            }
        }

        public  void SendAcceptInvitenN()
        {
            lock (lockn)
            {
                messagen();
                executenPacksnN.SendInLobbynN((int)ConstnN.AcceptFromInviteN, _updateMessage, StaticnN.NameInvitenrN);

                SendToSenrvenN(_updateMessage.ToArray());
            }
        }

        /// <summary>
        /// Receives datagrams with an 8555 ms timeout. Each failure, including a timeout, is logged
        /// and the loop continues until EXITFNROMGAMEN is set; at that point the finally block
        /// closes the socket. Each received datagram goes through NPacketIsGotnN, and each complete
        /// packet is handed to GetInLobbynN.
        /// </summary>
        void Listen()
        {
            bool supply;
            try
            {
                listeningSocket.ReceiveTimeout = 8555;
                byte[] ndatan = new byte[512];
                Debug.LogWarning("Listen; ");
                while (!instansen.EXITFNROMGAMEN)
                {
                    try
                    {
                        supply = true;
                        EndPoint senrvenN = new IPEndPoint(IPAddress.Any, 0);
                        do
                        {
                            supply = false;
                            // The 512-byte buffer is reused for each datagram, so the assembler
                            // has to copy bytes out before the next receive.
                            CountnReciveBytesnN = listeningSocket.ReceiveFrom(ndatan, ref senrvenN);                         

                            if (NPacketIsGotnN(ndatan))
                            {
                                executenPacksnN.GetInLobbynN(createNPackFnromBytenN.GetndataExecutnN());
                            }                            
                        } while (listeningSocket.Available > 0 && !instansen.EXITFNROMGAMEN);
                        if (supply)
                        {
                            Thread.Sleep(16);
                        }                           
                    }
                    catch (System.Exception ex)
                    {                
                        Debug.LogWarning("Listen ExceptionN1; " +  ex.Message);
                    }
                   
                }
                Debug.LogWarning("END ListenN");
            }
            catch (System.Exception ex)
            {
                Debug.LogWarning("Listen ExceptionN2; " + ex.Message);
            }
            finally
            {
                if (instansen.EXITFNROMGAMEN)
                    Close();
            }
        }

        /// <summary>
        /// An 8-byte datagram starting with the marker carries a player count and is not a packet.
        /// Otherwise the first fragment's bytes 4 to 7 give the full packet length, and later
        /// fragments are appended until complete. Example: a 40-byte packet in one 40-byte datagram
        /// is ready at once, while a 600-byte one needs a second datagram.
        /// </summary>
        bool NPacketIsGotnN(byte[]data)
        {
            if (BitConverter.ToInt32(data, 0) == checkn && CountnReciveBytesnN == 8)
            {
                StaticnN.CountGamenrInGamenN = BitConverter.ToInt32(data, 4);
                return false;
            }

            ExecutenNPackAvalablenN = false;
            if (!createNPackFnromBytenN.GetnNPacketIsWaitnN())
            {
                NPackLengthNown = BitConverter.ToInt32(data, 4);
                createNPackFnromBytenN.CnreateMassivenN(data, NPackLengthNown, CountnReciveBytesnN);
                if (CountnReciveBytesnN == NPackLengthNown || createNPackFnromBytenN.CanExecutenN())
                {
                    // Completion was confirmed here, so the pending length is cleared before the
                    // packet is reported ready.
                    createNPackFnromBytenN.PacketIsWaitLegthnN = 0;
                    ExecutenNPackAvalablenN = true;
                }
            }
            else
            {
                NPackLengthNown = createNPackFnromBytenN.PacketIsWaitLegthnN;
                createNPackFnromBytenN.ConpyBytenN(data, CountnReciveBytesnN);

                if (createNPackFnromBytenN.CanExecutenN())
                {
                    ExecutenNPackAvalablenN = true;
                }
            }

            // A zero length means no packet is in progress, so nothing is executed even if the
            // ready flag is set.
            if (NPackLengthNown == 0)
                return false;

            return ExecutenNPackAvalablenN;
        }

        /// <summary>
        /// If Shutdown or Close throws, the catch still tries Close, and the finally always leaves
        /// the field null so the socket is not used again.
        /// </summary>
        private void Close()
        {
            try
            {
                if (listeningSocket != null)                
                {
                    listeningSocket.Shutdown(SocketShutdown.Both);
                    listeningSocket.Close();
                    listeningSocket = null;
                }
            }
            catch
            {
                try
                {
                    listeningSocket.Close();
                }
                catch
                {
                }
            }
            finally
            {
                listeningSocket = null;
            }
        }

        /// <summary>
        /// Each call creates a new shared UdpClient, connects it to the server port and starts a
        /// receiver thread.
        /// </summary>
        void ConnectBeginN2(string ServerAddress)
        {
            SenrvenN = new UdpClient();
            SenrvenN.Connect(ServerAddress, remotePort);

            Thread receiveThread = new Thread(new ThreadStart(ListenN2));
            receiveThread.Start();
        }

        // прослушивание входящих сообщений
        void ListenN2()
        {
            // Binds a second client to the fixed local port PortClientnN; any receive or bind
            // exception ends the thread and the finally closes the client.
            UdpClient receivingUdpClient = new UdpClient(PortClientnN);
            IPEndPoint RemoteIp = null;
            try
            {
                while (true)
                {
                    byte[] data = receivingUdpClient.Receive(ref RemoteIp);
                    string returnData = System.Text.Encoding.Unicode.GetString(data);
                }
            }
            catch (System.Exception)
            {
                return;
            }
            finally
            {
                receivingUdpClient.Close();
            }
        }

        /// <summary>
        /// Every send error on the shared client is swallowed.
        /// </summary>
        static void SendMessage(byte[] data)
        {
            try
            {
                SenrvenN.Send(data, data.Length);
            }
            catch (System.Exception)
            {
            }
            finally
            {
            }
        }

        /// <summary>
        /// Null check lets this run repeatedly; the shared field is cleared so the next connect
        /// creates a fresh client.
        /// </summary>
        static void ClosnN2()
        {
            if (SenrvenN != null)
            {
                SenrvenN.Close();
                SenrvenN = null;
            }
        }

    }
}
