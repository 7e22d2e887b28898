/*
 * Turns each game event into one warning line in Unity's log. Each public method builds a text
 * from its own event name and then, for each argument, the argument's name, a semicolon and its
 * value, separated by spaces, and passes it to LognN. No state is kept and no order of calls is
 * needed.
 */
using UnityEngine;

namespace FootBallnN
{
    /// <summary>
    /// The game's analytics events. The analytics service is not here: each event is logged in one line.
    /// </summary>
    public class AnaliticknN
    {
        /// <summary>
        /// Every event passes through here, so the "AnaliticknN " prefix is on every line and lets
        /// them be found among other warnings in the log.
        /// </summary>
        private void LognN(string eventn)
        {
            Debug.LogWarning("AnaliticknN " + eventn);
        }

        /// <summary>
        /// For example, AloneGoalnN(5, 2, true) logs "AnaliticknN AloneGoalnN coins; 5 numGame; 2
        /// BGN; True", since a bool concatenates as True or False.
        /// </summary>
        public void AloneGoalnN(int coins, int numGame, bool BGN)
        {
            LognN("AloneGoalnN coins; " + coins + " numGame; " + numGame + " BGN; " + BGN);
        }

        public void AloneGoalnNinviten(int coins, int numGame, bool BGN)
        {
            LognN("AloneGoalnNinviten coins; " + coins + " numGame; " + numGame + " BGN; " + BGN);
        }

        public void AloneGoalnNfindgamen(int coins, int numGame, bool BGN)
        {
            LognN("AloneGoalnNfindgamen coins; " + coins + " numGame; " + numGame + " BGN; " + BGN);
        }

        public void MultyGoalnN(int coins, int numGame, bool BGN)
        {
            LognN("MultyGoalnN coins; " + coins + " numGame; " + numGame + " BGN; " + BGN);
        }

        public void AllVsAllnN(int coins, int numGame, bool BGN)
        {
            LognN("AllVsAllnN coins; " + coins + " numGame; " + numGame + " BGN; " + BGN);
        }

        public void NPenaltynN(int coins, int numGame, bool BGN)
        {
            LognN("NPenaltynN coins; " + coins + " numGame; " + numGame + " BGN; " + BGN);
        }

        public void InGameScnreenN1(bool NDefaultConerCamnN)
        {
            LognN("InGameScnreenN1 NDefaultConerCamnN; " + NDefaultConerCamnN);
        }

        /// <summary>
        /// The float is turned into text with the current culture, so 1.5 may appear as "1,5" where
        /// a comma is the decimal mark.
        /// </summary>
        public void InGameScnreenN2(float ZoomScalenN)
        {
            LognN("InGameScnreenN2 ZoomScalenN; " + ZoomScalenN);
        }

        public void InGameScnreenN3(bool HittButtonsnN)
        {
            LognN("InGameScnreenN3 HittButtonsnN; " + HittButtonsnN);
        }

        public void MinNPingnN(int minNPingn)
        {
            LognN("MinNPingnN minNPingn; " + minNPingn);
        }

        public void TutonrIsEndN1(bool TutonrIsEndN)
        {
            LognN("TutonrIsEndN1 TutonrIsEndN; " + TutonrIsEndN);
        }

        /// <summary>
        /// Events with no arguments log only the prefix and their name, here "AnaliticknN
        /// TutonrIsEndN2".
        /// </summary>
        public void TutonrIsEndN2()
        {
            LognN("TutonrIsEndN2");
        }

        public void CnreateTeamnN()
        {
            LognN("CnreateTeamnN");
        }

        public void InviteFnriendN()
        {
            LognN("InviteFnriendN");
        }

        public void NotShowThisMessagenN()
        {
            LognN("NotShowThisMessagenN");
        }

        public void NRecentlyGamenN()
        {
            LognN("NRecentlyGamenN");
        }

        /// <summary>
        /// A null agen concatenates as an empty string, so the line then ends just after "agen; ".
        /// </summary>
        public void MyAgenN(string agen)
        {
            LognN("MyAgenN agen; " + agen);
        }

        public void StanrtGameScnreenNMondenN(int MondenN, int NumTextunrenN, int NumBootChoosenN)
        {
            LognN("StanrtGameScnreenNMondenN MondenN; " + MondenN + " NumTextunrenN; " + NumTextunrenN + " NumBootChoosenN; " + NumBootChoosenN);
        }

        public void StanrtGameScnreenNNoConerN(bool OnlineN, int MusicLevelsnN, bool SoundOnN)
        {
            LognN("StanrtGameScnreenNNoConerN OnlineN; " + OnlineN + " MusicLevelsnN; " + MusicLevelsnN + " SoundOnN; " + SoundOnN);
        }

        /// <summary>
        /// Arguments appear in the line in the order of the parameters, each after its own name.
        /// </summary>
        public void StanrtGameScnreenNYesConerN(bool OnlineN, int ScaleCamnN, int MusicLevelsnN, bool SoundOnN)
        {
            LognN("StanrtGameScnreenNYesConerN OnlineN; " + OnlineN + " ScaleCamnN; " + ScaleCamnN + " MusicLevelsnN; " + MusicLevelsnN + " SoundOnN; " + SoundOnN);
        }
    }
}
