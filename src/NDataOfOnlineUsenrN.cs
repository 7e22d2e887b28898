/*
 * Holds a player's name and two selection numbers passed to the constructor; all three fields stay
 * public and writable.
 */
using UnityEngine;

namespace FootBallnN
{
    public class NDataOfOnlineUsenrN
    {
        public string MyNamenN;
        public int NumnPersChoosenN;
        public int NumBootChoosenN;
        public NDataOfOnlineUsenrN(string MyNamen, int NumnPersChoosenN, int NumBootChoosenN)
        {
            this.MyNamenN = MyNamen;
            this.NumnPersChoosenN = NumnPersChoosenN;
            this.NumBootChoosenN = NumBootChoosenN;
        }
    }
}
