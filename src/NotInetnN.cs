/*
 * Shows or hides a connection-warning panel. Start registers this component as
 * GnpgsnN.instancen.notInetnN and checks StaticnN.GetInetMissingnN; CheckInetnN repeats that check
 * on demand. Two activate methods fill the same text and panel, one with the no-internet message
 * and one with the server-missing message.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FootBallnN
{
    public class NotInetnN : MonoBehaviour
    {
        public NotInetnN() {
        }

        [SerializeField] GameObject NPanelNotInetnN;
        [SerializeField] Text TextInetNotn;
        void Start()
        {
            GnpgsnN.instancen.notInetnN = this;
            ShowNotInetnN();
        }

        private void ShowNotInetnN()
        {
            // Any exception from the check is swallowed, leaving the panel as it was.
            try
            {
                if (StaticnN.GetInetMissingnN())
                {
                    ActivateNPanelNotInetnN();
                }
                else
                {
                    CloseNPanelInetNotn();
                }
            }
            catch
            {



            }
        }
        public void CheckInetnN()
        {
            ShowNotInetnN();
        }
        public void CloseNPanelInetNotn()
        {
            if (NPanelNotInetnN.activeSelf)
            {
                NPanelNotInetnN.SetActive(false);
            }
        }

        public void ActivateNPanelNotInetnN()
        {
            TextInetNotn.text = StaticnN.GetInetNotn();
            if (NPanelNotInetnN.activeSelf == false)
            {
                NPanelNotInetnN.SetActive(true);
            }
        }


        /// <summary>
        /// Same panel as the no-internet case, with the server-missing text, which is also logged
        /// as a warning.
        /// </summary>
        public void ActivateNPanelSenrveMissingnN()
        {
            TextInetNotn.text = StaticnN.GetSenrveIsMissingnN();
            Debug.LogWarning(StaticnN.GetSenrveIsMissingnN());
            if (NPanelNotInetnN.activeSelf == false)
            {
                NPanelNotInetnN.SetActive(true);
            }
        }
    }
}
