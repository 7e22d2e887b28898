/*
 * Controls one player entry in a lobby list. It places its toggle at a vertical offset, shows the
 * name with StaticnN.NotInNetN appended, and makes the toggle non-interactive when the player is
 * not online. Toggling reports to LobbyButtonN, which keeps the selected count; once that count
 * reaches 8, this toggle is switched off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FootBallnN
{
    public class TextNameGamenrnN : MonoBehaviour
    {
        public Toggle ToggleGamenrNamen;
        GameObject tooglen;
        [SerializeField]
        private Text Namen;
        public string GamenrNamen;
        LobbyButtonN lobbyButtonN;
        public bool GamenrInNetnN;
        int ShiftnNYN;

        void Start()
        {
            this.name = "ToggleGamenrNamen testn";
        }

        /// <summary>
        /// Must run before SetTextInNetn or SetNewnPosn, because those use the tooglen reference
        /// and name stored here.
        /// </summary>
        public void SetToogleNamesnN(string namen, LobbyButtonN lobbyButtonN, bool InNetwonrkn, GameObject tooglen, int ShiftnNYN)
        {
            tooglen.transform.localPosition = new Vector3(0, ShiftnNYN, 0);
            this.ShiftnNYN = ShiftnNYN;
            Namen.text = namen;
            this.tooglen = tooglen;
            if (!InNetwonrkn)
                Namen.text += StaticnN.NotInNetN;
            tooglen.GetComponent<Toggle>().interactable = InNetwonrkn;
            GamenrInNetnN= InNetwonrkn;
            GamenrNamen = namen;
            this.lobbyButtonN = lobbyButtonN;
        }

        public void SetToggleOnN()
        {
            if (ToggleGamenrNamen.isOn)
                lobbyButtonN.ToggleOnCountnN();
            else
                lobbyButtonN.ToggleOnCountBacknN();
            // Checked after updating the count, so reaching 8 selections forces this toggle back
            // off.
            if (lobbyButtonN.ToggleOnCountn >= 8)
            {
                ToggleGamenrNamen.isOn = false;
            }
        }

        /// <summary>
        /// Rebuilds the label from the stored name, so repeated calls do not stack the offline
        /// suffix.
        /// </summary>
        public void SetTextInNetn(bool InNetwonrkn)
        {
            Namen.text = GamenrNamen;
            if (!InNetwonrkn)
                Namen.text += StaticnN.NotInNetN;
            tooglen.GetComponent<Toggle>().interactable = InNetwonrkn;
        }

        public void SetNewnPosn()
        {
            // Subtracting -85 adds 85, so an entry at -170 moves to -85.
            ShiftnNYN -= (-85);
            tooglen.transform.localPosition = new Vector3(0, ShiftnNYN, 0);
        }
    }
}
