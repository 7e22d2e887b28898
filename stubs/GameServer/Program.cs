// Stand-in for the game's servers on 127.0.0.1: starts each of them and runs until killed.
using System;
using System.Threading;

namespace GameServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            int timePort = TimeServer.Start(int.Parse(Environment.GetEnvironmentVariable("FOOTBALL_TIME_SERVER_PORT") ?? "4444"));
            Console.WriteLine("time server on 127.0.0.1:" + timePort);
            new GameUdpServer(int.Parse(Environment.GetEnvironmentVariable("FOOTBALL_GAME_SERVER_PORT") ?? "28005")).Start();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
