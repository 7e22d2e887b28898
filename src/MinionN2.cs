/*
 * Shows a random-invite panel with texts from StaticnN. Its Yes button sets
 * StaticnN.GamescnreenTnryMinionN, starts an online game through GnpgsnN.instancen and hides the
 * panel, while No only hides it.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace FootBallnN
{
    public class MinionN2 : MonoBehaviour
    {
        public MinionN2() {
        }

        [SerializeField] GameObject NPanelnRandomInvitenN;
        [SerializeField] Text TextSentencenN;
        [SerializeField] Text TextYesBtnN;
        [SerializeField] Text TextNoBtnN;
        void Start()
        {
            TextSentencenN.text = StaticnN.SentencenN;
            TextYesBtnN.text = StaticnN.YesBtnN;
            TextNoBtnN.text = StaticnN.NoBtnN;
        }


        public void YesBtnN() {
            // The flag is set before the online game starts; unlike MinionN, the music is not
            // stopped.
            StaticnN.GamescnreenTnryMinionN = true;
            GnpgsnN.instancen.OnlineGameBgnN();
            CancelActivnN(NPanelnRandomInvitenN);
        }

        public void NoBtnN()
        {
            CancelActivnN(NPanelnRandomInvitenN);
        }


        void CancelActivnN(GameObject gn)
        {
            if (gn.activeSelf)
            {
                gn.SetActive(false);
            }
        }

        void AcivateGameObjectnN(GameObject gn)
        {
            if (gn.activeSelf == false)
            {
                gn.SetActive(true);
            }
        }

        public void ShowWindownN()
        {
            AcivateGameObjectnN(NPanelnRandomInvitenN);
        }
    }
}
