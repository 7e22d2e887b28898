/*
 * Animates a display character and drives a random-invite panel. Start fills the panel texts from
 * StaticnN, sets the ball material and resets NumAnimnN. Update then steers the Animator through
 * its hit states and spins NRotGameObjectn. Both buttons hide the panel, and Yes also stops the
 * music and starts an online game through GnpgsnN.instancen.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;


namespace FootBallnN
{
    public class MinionN : MonoBehaviour
    {
        public MinionN() {
        }

        Animator animatonr;
        [SerializeField] GameObject NRotGameObjectn;
        [SerializeField] GameObject NPanelnRandomInvitenN;
        [SerializeField] Material MatBallMinionN;
        [SerializeField] Text TextSentencenN;
        [SerializeField] Text TextYesBtnN;
        [SerializeField] Text TextNoBtnN;
        void Start()
        {
            TextSentencenN.text = StaticnN.SentencenN;
            TextYesBtnN.text = StaticnN.YesBtnN;
            TextNoBtnN.text = StaticnN.NoBtnN;
            // Only the first SkinnedMeshRenderer found among the children gets the material.
            GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallMinionN;
            animatonr = GetComponent<Animator>();
            animatonr.SetInteger("NumAnimnN", 0);
        }


        public void YesBtnN() {
            GnpgsnN.instancen.NStonpMusicnN();
            GnpgsnN.instancen.OnlineGameBgnN();
            CancelActivnN(NPanelnRandomInvitenN);
        }

        public void NoBtnN() {
            CancelActivnN(NPanelnRandomInvitenN);
        }
        /// <summary>
        /// Sets NumAnimnN from the current base-layer state: HittnN gives 1, HittBacknN gives 2 and
        /// HittnConrnerAnimnN gives 0; other states leave it unchanged.
        /// </summary>
        private void Update()
        {
            if (animatonr.GetCurrentAnimatorStateInfo(0).IsName("HittnN"))
            {
                animatonr.SetInteger("NumAnimnN", 1);
            }
            else if (animatonr.GetCurrentAnimatorStateInfo(0).IsName("HittBacknN"))
            {
                animatonr.SetInteger("NumAnimnN", 2);
            }
            else if(animatonr.GetCurrentAnimatorStateInfo(0).IsName("HittnConrnerAnimnN") ) { 
                    animatonr.SetInteger("NumAnimnN", 0);
            }
                
                // Spins every frame about its own up axis at 75 degrees per second, in the
                // negative direction.
                NRotGameObjectn.transform.RotateAround(NRotGameObjectn.transform.position, NRotGameObjectn.transform.up, -75 * Time.deltaTime);

        }


        /// <summary>
        /// Changes the active state only when it differs.
        /// </summary>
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
