// Stand-in for the game's UDP server (127.0.0.1, port from the constructor, default 28005): it answers
// the lobby and match protocol as the client code (ClientnUNDP, ExecutenPacksnN, CreateNPackFnromBytenN)
// speaks it. It keeps no canned answers: every reply is made from what the players sent.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class GameUdpServer
    {
        const int Marker = 78625;

        class Player
        {
            public IPEndPoint EndPoint;
            public string Name;
            public int LastNum;          // number of the last packet sent to this player
            public int Pers, Boot;
            public Room Room;
            public bool Answered3 = true;
            public bool InMatch;
            public long Heard;           // when it last sent anything, on the server's clock
        }

        class Room
        {
            public List<Player> Members = new List<Player>();   // in join order: index 0 is the owner
            public int OwnerTeam;
            public bool WaitsForMatch;
            public int PingTag;
            public Dictionary<int, KeyValuePair<Player, int>> Pings = new Dictionary<int, KeyValuePair<Player, int>>();
            public Player Asker2;
        }

        readonly Dictionary<IPEndPoint, Player> players = new Dictionary<IPEndPoint, Player>();
        readonly List<Player> waiting = new List<Player>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        long lastResend;
        Socket socket;
        Thread thread;
        volatile bool running;

        public int Port { get; private set; }

        public GameUdpServer(int port = 28005)
        {
            Port = port;
        }

        public void Start()
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(new IPEndPoint(IPAddress.Loopback, Port));
            Port = ((IPEndPoint)socket.LocalEndPoint).Port;
            socket.ReceiveTimeout = 250;
            running = true;
            thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
            Console.WriteLine("game server on 127.0.0.1:" + Port);
        }

        public void Stop()
        {
            running = false;
            thread.Join();
            socket.Close();
        }

        void Run()
        {
            byte[] buffer = new byte[512];
            while (running)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int count = 0;
                try
                {
                    count = socket.ReceiveFrom(buffer, ref from);
                }
                catch (SocketException)
                {
                }
                if (count > 0)
                {
                    byte[] data = new byte[count];
                    Array.Copy(buffer, data, count);
                    Handle(data, (IPEndPoint)from);
                }
                if (clock.ElapsedMilliseconds - lastResend > 1000)
                {
                    lastResend = clock.ElapsedMilliseconds;
                    foreach (Player p in new List<Player>(players.Values))
                    {
                        if (clock.ElapsedMilliseconds - p.Heard > 10000)
                            Forget(p);          // quit without a word: as if it had sent -23
                        else if (!p.Answered3)
                            SendTask3(p);
                    }
                }
            }
        }

        void Handle(byte[] data, IPEndPoint from)
        {
            if (data.Length < 4 || BitConverter.ToInt32(data, 0) != Marker)
                return;
            Player p;
            if (players.TryGetValue(from, out p))
                p.Heard = clock.ElapsedMilliseconds;
            if (data.Length == 4)
            {
                socket.SendTo(data, from);              // server search: the marker comes back
                return;
            }
            if (data.Length == 8)
            {
                byte[] reply = new byte[8];             // heartbeat: [marker][players in game]
                Put(reply, 0, Marker);
                Put(reply, 4, players.Count);
                socket.SendTo(reply, from);
                return;
            }
            if (data.Length < 16)
                return;
            int task = BitConverter.ToInt32(data, 8);
            if (p == null && task != -25)
                return;
            if (task < 0)
                Console.WriteLine("task " + task + " from " + (p == null ? from.ToString() : p.Name));

            switch (task)
            {
                case -25:
                    if (p == null)
                    {
                        p = new Player();
                        p.EndPoint = from;
                        p.Heard = clock.ElapsedMilliseconds;
                        players[from] = p;
                    }
                    p.Name = Text(data, 16, data.Length - 16);
                    List<byte> signIn = new List<byte>(Encoding.Unicode.GetBytes(p.Name));
                    signIn.AddRange(BitConverter.GetBytes(players.Count));
                    Send(p, Packet(-25, signIn));
                    break;
                case -16:
                    List<byte> list = new List<byte>();
                    foreach (Player o in players.Values)
                    {
                        if (o != p)
                            list.AddRange(Str(o.Name));
                    }
                    Send(p, Packet(-16, list));
                    break;
                case -21:
                    SetLooks(p, data);
                    Send(p, data);
                    if (waiting.Contains(p))
                        break;
                    if (p.Room != null)
                        Leave(p);
                    waiting.Add(p);
                    if (waiting.Count >= 2)
                    {
                        Room room = new Room();
                        room.Members.AddRange(waiting.GetRange(0, 2));
                        waiting.RemoveRange(0, 2);
                        foreach (Player m in room.Members)
                            m.Room = room;
                        StartMatch(room);
                    }
                    break;
                case -15:
                    Send(p, Packet(-14, Str(p.Name)));     // the owner's ack: only -14 clears InviteIsNotGetBacknN
                    waiting.Remove(p);
                    if (p.Room != null && p.Room.Members[0] != p)
                        Leave(p);
                    if (p.Room == null)
                    {
                        p.Room = new Room();
                        p.Room.Members.Add(p);
                    }
                    p.Room.OwnerTeam = BitConverter.ToInt32(data, 16);
                    for (int at = 20; at + 4 <= data.Length; at += 4 + BitConverter.ToInt32(data, at))
                    {
                        string name = Text(data, at + 4, BitConverter.ToInt32(data, at));
                        foreach (Player o in players.Values)
                        {
                            if (o.Name == name && o != p)
                                Send(o, Packet(-14, Str(p.Name)));
                        }
                    }
                    break;
                case -12:
                    string owner = Text(data, 16, data.Length - 16);
                    Room joined = null;
                    foreach (Player o in players.Values)
                    {
                        if (o.Name == owner && o.Room != null && o.Room.Members[0] == o)
                            joined = o.Room;
                    }
                    if (joined == null)
                        break;
                    Send(p, data);
                    if (p.Room != joined)
                    {
                        waiting.Remove(p);
                        if (p.Room != null)
                            Leave(p);
                        joined.Members.Add(p);
                        p.Room = joined;
                    }
                    SendRosters(joined);
                    break;
                case -11:
                    SetLooks(p, data);
                    break;
                case -24:
                    if (p.Room == null)
                        break;
                    foreach (Player o in p.Room.Members)
                    {
                        if (o != p)
                            Send(o, data);
                    }
                    break;
                case -20:
                    Send(p, data);
                    waiting.Remove(p);
                    if (p.Room != null)
                        Leave(p);
                    break;
                case -9:
                    SetLooks(p, data);
                    Send(p, data);
                    if (p.Room != null && !p.Room.Members.Exists(m => !m.Answered3))
                        StartMatch(p.Room);
                    break;
                case -19:
                    p.Answered3 = true;
                    break;
                case -23:
                    Forget(p);
                    break;
                case 1:
                case 2:
                case 13:
                case 14:
                case 15:
                    Relay(p, task, data);
                    break;
            }
        }

        // From a client, 1, 2 and 13 go to the host; from the host, 14 and 15 go to the others and its
        // answers to 1 and 2 go to the client that asked. A forwarded 1 carries a tag in place of the
        // client's number (the host echoes int 16); the answer gets the client's number back.
        void Relay(Player p, int task, byte[] data)
        {
            Room room = p.Room;
            if (room == null)
                return;
            Player host = Order(room)[0];
            if (p != host && (task == 1 || task == 2 || task == 13))
            {
                if (task == 1)
                {
                    room.PingTag++;
                    room.Pings[room.PingTag] = new KeyValuePair<Player, int>(p, BitConverter.ToInt32(data, 16));
                    Put(data, 16, room.PingTag);
                }
                if (task == 2)
                    room.Asker2 = p;
                Send(host, data);
            }
            else if (p == host && (task == 14 || task == 15))
            {
                foreach (Player o in room.Members)
                {
                    if (o != host)
                        Send(o, data);
                }
            }
            else if (p == host && task == 1)
            {
                KeyValuePair<Player, int> asker;
                if (!room.Pings.Remove(BitConverter.ToInt32(data, 16), out asker))
                    return;
                Put(data, 16, asker.Value);
                Send(asker.Key, data);
            }
            else if (p == host && task == 2 && room.Asker2 != null)
                Send(room.Asker2, data);
            else
                return;

            // The first match packet of each player tells that its match scene is running.
            p.InMatch = true;
            if (room.WaitsForMatch && !room.Members.Exists(m => !m.InMatch))
            {
                room.WaitsForMatch = false;
                Console.WriteLine("all in the match: -18");
                foreach (Player m in room.Members)
                    Send(m, Packet(-18, new List<byte>()));
            }
        }

        void StartMatch(Room room)
        {
            Console.WriteLine("match of " + room.Members.Count + ", host " + Order(room)[0].Name);
            room.WaitsForMatch = true;
            foreach (Player m in room.Members)
            {
                m.Answered3 = false;
                m.InMatch = false;
                SendTask3(m);
            }
        }

        // The match order, which the rosters show too: the owner at index OwnerTeam (its team is its index
        // % 2), the others in join order in the other indexes; index 0 is the host.
        static List<Player> Order(Room room)
        {
            List<Player> order = room.Members.GetRange(1, room.Members.Count - 1);
            order.Insert(Math.Min(room.OwnerTeam, order.Count), room.Members[0]);
            return order;
        }

        // Task 3: [players][this player's index], then per player [boot, ball as 2 bytes each][int L][name].
        void SendTask3(Player p)
        {
            List<Player> order = Order(p.Room);
            List<byte> body = new List<byte>();
            body.AddRange(BitConverter.GetBytes(order.Count));
            body.AddRange(BitConverter.GetBytes(order.IndexOf(p)));
            foreach (Player m in order)
            {
                body.AddRange(BitConverter.GetBytes((short)m.Boot));
                body.AddRange(BitConverter.GetBytes((short)m.Pers));
                body.AddRange(Str(m.Name));
            }
            Send(p, Packet(3, body));
        }

        // Roster -11: [team][int L][name] per player in the match order.
        void SendRosters(Room room)
        {
            List<Player> order = Order(room);
            List<byte> body = new List<byte>();
            for (int i = 0; i < order.Count; i++)
            {
                body.AddRange(BitConverter.GetBytes(i % 2));
                body.AddRange(Str(order[i].Name));
            }
            foreach (Player m in room.Members)
                Send(m, Packet(-11, body));
        }

        void Forget(Player p)
        {
            waiting.Remove(p);
            if (p.Room != null)
                Leave(p);
            players.Remove(p.EndPoint);
        }

        void Leave(Player p)
        {
            Room room = p.Room;
            room.Members.Remove(p);
            p.Room = null;
            p.Answered3 = true;
            foreach (Player o in room.Members)
                Send(o, Packet(-10, new List<byte>(Encoding.Unicode.GetBytes(p.Name))));
        }

        static void SetLooks(Player p, byte[] data)
        {
            p.Pers = BitConverter.ToInt32(data, 16);
            p.Boot = BitConverter.ToInt32(data, 20);
        }

        static byte[] Packet(int task, List<byte> body)
        {
            List<byte> packet = new List<byte>();
            packet.AddRange(BitConverter.GetBytes(Marker));
            packet.AddRange(BitConverter.GetBytes(0));
            packet.AddRange(BitConverter.GetBytes(task));
            packet.AddRange(BitConverter.GetBytes(0));
            packet.AddRange(body);
            return packet.ToArray();
        }

        // Length at 4 = the datagram's size, number at 12 = this player's next number.
        void Send(Player p, byte[] packet)
        {
            byte[] data = (byte[])packet.Clone();
            Put(data, 4, data.Length);
            p.LastNum++;
            Put(data, 12, p.LastNum);
            socket.SendTo(data, p.EndPoint);
        }

        static List<byte> Str(string s)
        {
            List<byte> bytes = new List<byte>(BitConverter.GetBytes(s.Length * 2));
            bytes.AddRange(Encoding.Unicode.GetBytes(s));
            return bytes;
        }

        static string Text(byte[] data, int at, int length)
        {
            return Encoding.Unicode.GetString(data, at, length);
        }

        static void Put(byte[] data, int at, int value)
        {
            BitConverter.GetBytes(value).CopyTo(data, at);
        }
    }
}
