// Stand-in for the sign-in / leaderboard / achievements / cloud-save service behind Unity's Social.
// The player's name comes from FOOTBALL_PLAYER_NAME (default "Player"); scores and achievements are
// kept in FOOTBALL_SAVE_DIR/social.txt, the cloud save in FOOTBALL_SAVE_DIR/cloud.dat.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
        string userName { get; }
        string id { get; }
    }

    public interface IAchievement
    {
        string id { get; }
        double percentCompleted { get; }
        bool completed { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }
            public string userName { get; private set; } = "";
            /// <summary>
            /// The id is the same string as the name here, whereas Unity's users carry an id of
            /// their own from the platform.
            /// </summary>
            public string id { get { return userName; } }

            /// <summary>
            /// Signs in at once and calls back before returning, with no way to fail; Unity's
            /// Authenticate goes through the platform's service, which can refuse.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                userName = Environment.GetEnvironmentVariable("FOOTBALL_PLAYER_NAME") ?? "Player";
                authenticated = true;
                callback(true);
            }
        }

        class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
            public bool completed { get { return percentCompleted >= 100.0; } }
        }

        static LocalUser user = new LocalUser();

        public static ILocalUser localUser { get { return user; } }

        internal static void Reset() { user = new LocalUser(); }

        static string FilePath(string file) { return Path.Combine(PlayerPrefs.Folder(), file); }

        // Lines "score<TAB>board<TAB>value" and "achievement<TAB>id<TAB>percent".
        static Dictionary<string, double> Load(string kind)
        {
            var values = new Dictionary<string, double>();
            if (File.Exists(FilePath("social.txt")))
                foreach (string line in File.ReadAllLines(FilePath("social.txt")))
                {
                    string[] p = line.Split('\t');
                    if (p.Length == 3 && p[0] == kind) values[p[1]] = double.Parse(p[2], CultureInfo.InvariantCulture);
                }
            return values;
        }

        static void Keep(string kind, string key, double value)
        {
            var lines = new List<string>();
            foreach (string other in new[] { "score", "achievement" })
            {
                Dictionary<string, double> values = Load(other);
                if (other == kind) values[key] = value;
                foreach (KeyValuePair<string, double> v in values)
                    lines.Add(other + "\t" + v.Key + "\t" + v.Value.ToString("R", CultureInfo.InvariantCulture));
            }
            Directory.CreateDirectory(PlayerPrefs.Folder());
            File.WriteAllLines(FilePath("social.txt"), lines);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated && (!Load("score").TryGetValue(board, out double best) || score > best)) Keep("score", board, score);
            callback(user.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated && (!Load("achievement").TryGetValue(achievementID, out double done) || progress > done)) Keep("achievement", achievementID, progress);
            callback(user.authenticated);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            var list = new List<IAchievement>();
            if (user.authenticated)
                foreach (KeyValuePair<string, double> a in Load("achievement")) list.Add(new Achievement { id = a.Key, percentCompleted = a.Value });
            callback(list.ToArray());
        }

        /// <summary>
        /// Prints each kept best score to the console instead of opening a platform view as Unity's
        /// does, and prints even when nobody has signed in.
        /// </summary>
        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, double> s in Load("score")) Console.WriteLine("Leaderboard " + s.Key + ": " + user.userName + " " + s.Value);
        }

        public static void ShowAchievementsUI()
        {
            foreach (KeyValuePair<string, double> a in Load("achievement")) Console.WriteLine("Achievement " + a.Key + ": " + a.Value + "%");
        }

        public static void SaveToCloud(byte[] data, Action<bool> callback)
        {
            if (user.authenticated)
            {
                Directory.CreateDirectory(PlayerPrefs.Folder());
                File.WriteAllBytes(FilePath("cloud.dat"), data);
            }
            callback(user.authenticated);
        }

        public static void LoadFromCloud(Action<bool, byte[]> callback)
        {
            if (!user.authenticated) callback(false, null);
            else callback(true, File.Exists(FilePath("cloud.dat")) ? File.ReadAllBytes(FilePath("cloud.dat")) : null);
        }
    }
}
