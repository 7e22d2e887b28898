/*
 * Runs the language-choice screen and, while waiting, polls GnpgsnN for saved data before moving
 * on. Awake makes sure a GnpgsnN instance exists by instantiating the prefab. Update animates a
 * row of dots and waits for either loaded data or a 53-second limit. Either a language button or
 * the end of that wait leads to SetScenenN, where StaticnN.TutonrIsEndN decides between the lobby
 * and the game scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace FootBallnN {
    public class ChooseLangnN : MonoBehaviour {

        [SerializeField]
        GameObject prefab;
        [SerializeField]
        private Text TextTestnN;
        private bool GotovonN;
        [SerializeField]
        GameObject NPanelBtn;
        [SerializeField]
        private Text waitn;
        private bool testn;
        /// <summary>
        /// Seconds spent online since the last save request; it resets when going offline or after
        /// each request.
        /// </summary>
        private float TimeGetSaveGamenN;
        private float timeTextnN;
        /// <summary>
        /// Total wait time; past 53 seconds Update stops waiting and moves on whether or not data
        /// arrived.
        /// </summary>
        private float MaximumTimeWaitnN;
        private bool IsAuthenticatenN;


        private void InstantiateGnpgsnN() {

            // When GnpgsnN.instancen is already set, no new prefab is created.
            if (GnpgsnN.instancen == null) {
                StaticnN.GetUsenrMathNDatasn();
                Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);
            }

        }

        private void Awake() {
            IsAuthenticatenN = false;
            GotovonN = false;
            waitn.text = "";
            InstantiateGnpgsnN();
            MaximumTimeWaitnN = 0;

        }
        // Use this for initialization
        void Start() {

            GnpgsnN.instancen.NPlayMusicnN();
        }

        public void ChooseLangnN1() {
            StaticnN.LanguagenN = 0;
            SetScenenN();
        }

        public void ChooseLangnN2() {
            StaticnN.LanguagenN = 1;
            SetScenenN();
        }

        private void NewScenenN(string namescenen) {
            SceneManager.LoadScene(namescenen);
        }

        /// <summary>
        /// The lobby loads only when the tutorial is finished and testn is false. Otherwise music
        /// stops, online mode is turned off, MondenN becomes 3 and the game scene loads.
        /// </summary>
        private void SetScenenN() {
            if (StaticnN.TutonrIsEndN && !testn) {
                NewScenenN("LobbynN");
            } else {
                GnpgsnN.instancen.NStonpMusicnN();
                Debug.LogWarning("SetScenenN StaticnN.TutonrIsEndN; " + StaticnN.TutonrIsEndN + " testn; " + testn);
                GnpgsnN.instancen.SetOnLinenN(false);
                StaticnN.ChooseOnlineN = false;
                StaticnN.MondenN = 3;
                NewScenenN("GamescnreenN");
            }
        }
        // Update is called once per frame
        void Update() {
            if (!IsAuthenticatenN) {
                MaximumTimeWaitnN = MaximumTimeWaitnN + Time.deltaTime;
            }
            if (MaximumTimeWaitnN > 53) {
                IsAuthenticatenN = true;
            }
            //Работа текста
            timeTextnN += Time.deltaTime;
            // A dot is added every 0.75 s until the text reaches 35 characters, then it restarts
            // from one dot.
            if (timeTextnN > 0.75 && waitn.text.Length < 35) {
                waitn.text = waitn.text + ".";
                timeTextnN = 0;
            } else if (waitn.text.Length >= 35) {
                waitn.text = ".";

            }

            // GotovonN makes sure Update changes the scene only once.
            if (IsAuthenticatenN) {
                if (!GotovonN) {
                    SetScenenN();
                    GotovonN = true;
                }
            } else {
                if (testn) {
                    IsAuthenticatenN = true;
                    return;
                }
                if (GnpgsnN.instancen == null) {
                    return;
                }
                // Requests the save after 5 continuous online seconds without data, then waits
                // another 5 before retrying; going offline restarts the count.
                if (GnpgsnN.instancen.GetOnLinenN()) {
                    TimeGetSaveGamenN += Time.deltaTime;
                } else {
                    TimeGetSaveGamenN = 0;
                }

                if (TimeGetSaveGamenN > 5 && !GnpgsnN.instancen.GetNDataIsGetnN()) {
                    GnpgsnN.instancen.GetSavenN();
                    TimeGetSaveGamenN = 0;
                } else if (GnpgsnN.instancen.GetNDataIsGetnN()) {
                    IsAuthenticatenN = true;
                }
            }
        }

        public void OnApplicationPausen(bool npausen) {

            // When called with true while offline, this starts a sign-in attempt.
            if (!GnpgsnN.instancen.GetOnLinenN() && npausen) {
                GnpgsnN.instancen.signin();
            }
        }

        private void CancelActivnN(GameObject gn) {
            if (gn.activeSelf) {
                gn.SetActive(false);
            }
        }

        private void ActivateGameObjectnN(GameObject gn) {
            if (!gn.activeSelf) {
                gn.SetActive(true);
            }
        }

    }

}
