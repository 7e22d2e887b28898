/*
 * Drives the invitation inbox UI. While StaticnN.MessageUnLooknN is set, a button blinks and shows
 * the unread count. Opening it shows a panel that offers Yes/No for a pending invite or an OK-only
 * notice, in Russian when StaticnN.LanguagenN is 1 and English otherwise. Yes joins through
 * GnpgsnN.instancen.AccenptInvitenN and No declines. After the server signals an exit, the next
 * opening shows an all-players-left notice, and its OK leaves the room.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FootBallnN
{
    public class InvitesnN : MonoBehaviour
    {
        [SerializeField]
        private Text YesButtonN;
        [SerializeField]
        private Text NoButtonN;
        [SerializeField]
        private Text TextInvInfonN;
        [SerializeField]
        private Text TextNumMessagenN;
        [SerializeField]
        private Text TextNameInvitenrN;

        /// <summary>
        /// Panel body text, the text shown while joining, and the text shown instead of an inviter
        /// name when there is no invite.
        /// </summary>
        string TxtInvInfonN;
        string TxtInvInfonN2;
        string InviteMissingnN;

        [SerializeField]
        private Button IncomeInviteBtnN;
        [SerializeField]
        private Button YesBtnN;
        [SerializeField]
        private Button NoBtnN;
        [SerializeField]
        private Button OkBtnN;

        /// <summary>
        /// Set when the server signals an exit; it makes BtnMessagenN show the left-game text and
        /// makes BtnCloseMessageOnlynN leave the room.
        /// </summary>
        bool LeftGamenN;

        /// <summary>
        /// Frame-time accumulator; MessageBlinkingnN wraps it at one second to drive the blink
        /// cycle.
        /// </summary>
        float TimenN;

        /// <summary>
        /// Current button tint; comparing it before each change lets the sprite be swapped only on
        /// a colour change.
        /// </summary>
        Color cn;
        [SerializeField]
        private Sprite sn1;
        [SerializeField]
        private Sprite sn2;
        [SerializeField]
        private GameObject NPanelGetInvitenN;
        [SerializeField]
        private GameObject ImageFingenrN;

        /// <summary>
        /// The panel starts hidden; it is shown only when BtnMessagenN is pressed.
        /// </summary>
        void Start()
        {
            LeftGamenN = false;
            SetTextInfonN();
            YesButtonN.text = StaticnN.YesBtnN;
            NoButtonN.text = StaticnN.NoBtnN;
            CancelActivnN(NPanelGetInvitenN);
        }

        /// <summary>
        /// Language picks the strings and the pending-invite flag picks both the text and the
        /// buttons: Yes/No plus the inviter name when an invite is unread, otherwise OK only.
        /// </summary>
        private void SetTextInfonN()
        {
            if (StaticnN.LanguagenN == 1)
            {
                if (StaticnN.MessageUnLooknN)
                {
                    TxtInvInfonN = "приглашает Вас в игру. Принять приглашение?";
                }
                else
                {
                    TxtInvInfonN = "Пока нет приглашений в игру. Зайдите попозже.";
                }
                TxtInvInfonN2 = "Подключение к игре...";
                InviteMissingnN = "Нет приглашений в игру.";
            }
            else
            {
                if (StaticnN.MessageUnLooknN)
                {
                    TxtInvInfonN = "invites you to the game. To accept an invitation?";
                }
                else
                {
                    TxtInvInfonN = "There are no invitations to the game yet. Come back later.";
                }
                TxtInvInfonN2 = "Connection to the game...";
                InviteMissingnN = "No invitations to the game.";
            }

            if(StaticnN.MessageUnLooknN)
            {
                ActivateGameObjectnN(ImageFingenrN);
                ActivateGameObjectnN(YesBtnN.gameObject);
                ActivateGameObjectnN(NoBtnN.gameObject);
                CancelActivnN(OkBtnN.gameObject);
                TextNameInvitenrN.text = StaticnN.NameInvitenrN;
            }
            else
            {
                TextNameInvitenrN.text = InviteMissingnN;
                CancelActivnN(YesBtnN.gameObject);
                CancelActivnN(NoBtnN.gameObject);
                ActivateGameObjectnN(OkBtnN.gameObject);
            }
           
        }

        /// <summary>
        /// Blinks while an invite is unread. Otherwise, until TimenN passes 1.5 s, it keeps
        /// resetting the tint to white and hiding the indicator image.
        /// </summary>
        void Update()
        {
            TimenN += Time.deltaTime;
            if (StaticnN.MessageUnLooknN)
            {
                MessageBlinkingnN();
            }
            else if (TimenN<1.5f)
            {
                IncomeInviteBtnN.GetComponent<Image>().canvasRenderer.SetColor(Color.white);
                CancelActivnN(ImageFingenrN);
            }
            // The server-exit flag is consumed once: raising MessageUnLooknN makes the button
            // blink, and clearing the static flag stops this block from running again.
            if (StaticnN.SenrveIsExitnN)
            {
                LeftGamenN = true;
                StaticnN.MessageUnLooknN = true;
                StaticnN.SenrveIsExitnN = false;
            }
        }

        void SetTextInfoLeftGamenN()
        {
            if (StaticnN.LanguagenN == 1)
            {
                TxtInvInfonN = "Зайдите попозже или попробуйте еще раз.";
                InviteMissingnN = "Все игроки вышли из матча.";
            }
            else
            {
                TxtInvInfonN = "Check back later or try again.";
                InviteMissingnN = "All players left the match.";
            }
            TextNameInvitenrN.text = InviteMissingnN;
            CancelActivnN(YesBtnN.gameObject);
            CancelActivnN(NoBtnN.gameObject);
            ActivateGameObjectnN(OkBtnN.gameObject);
        }

        /// <summary>
        /// Example: at TimenN 0.3 the tint is red, at 0.7 it is white, and above 1.0 the timer
        /// wraps. The sprite changes once per half-cycle because it is set only when the previous
        /// tint differs.
        /// </summary>
        void MessageBlinkingnN()
        {
            if (TimenN > 1.0f)
            {
                TimenN = 0;
            }
            if (TimenN < 0.5f)
            {
                if (cn == Color.white)
                {
                    ImageFingenrN.GetComponent<Image>().sprite = sn1;
                }
                cn = Color.red;
            }
            else
            {
                if(cn == Color.red)
                {
                    ImageFingenrN.GetComponent<Image>().sprite = sn2;
                }              
                cn = Color.white;
            }
            IncomeInviteBtnN.GetComponent<Image>().canvasRenderer.SetColor(cn);

            TextNumMessagenN.text = string.Empty + StaticnN.CountOfInvitenN;
            ActivateGameObjectnN(ImageFingenrN);
        }

        /// <summary>
        /// The text is chosen before MessageUnLooknN is cleared, so SetTextInfonN still sees an
        /// unread invite and picks the invite wording. Opening the panel then marks everything read
        /// and clears the counter.
        /// </summary>
        public void BtnMessagenN()
        {
            if (!LeftGamenN)
            {
                SetTextInfonN();
            }
            else
            {
                SetTextInfoLeftGamenN();
            }
            StaticnN.MessageUnLooknN = false;
            TextInvInfonN.text = TxtInvInfonN;
            CancelActivnN(ImageFingenrN);
            ActivateGameObjectnN(NPanelGetInvitenN);
            StaticnN.CountOfInvitenN = 0;
            TextNumMessagenN.text = string.Empty;
        }

        /// <summary>
        /// Static flags mark this client as a non-owner joining a friend's game before the accept
        /// call is made. When the server is flagged missing, the panel stays open showing the
        /// connecting text.
        /// </summary>
        public void AcceptFromInboxnN()
        {
            StaticnN.GameWithFnriendnN = true;
            StaticnN.AccenptInvitenN = true;
            StaticnN. OwnerLobbynN= false;

            Debug.LogWarning("AcceptFromInboxnN: ");
            TextInvInfonN.text = TxtInvInfonN2;
            StaticnN.ChamnpionN = false;
            if(!StaticnN.SenrveIsMissingnN)
                CancelActivnN(NPanelGetInvitenN);
            GnpgsnN.instancen.AccenptInvitenN();
        }

        /// <summary>
        /// Hides the panel and sends the decline through GnpgsnN.instancen.
        /// </summary>
        public void BtnCloseMessagenN()
        {
            CancelActivnN(NPanelGetInvitenN);
            GnpgsnN.instancen.NDeclineInvitayionN();
        }

        /// <summary>
        /// OK closes the panel; after a server exit it also clears LeftGamenN and leaves the room,
        /// so the exit is handled once.
        /// </summary>
        public void BtnCloseMessageOnlynN()
        {
            CancelActivnN(NPanelGetInvitenN);
            if (LeftGamenN)
            {
                LeftGamenN = false;
                GnpgsnN.instancen.exitfnromnroomn();
            }
               
        }

        /// <summary>
        /// Checking activeSelf first avoids redundant SetActive calls.
        /// </summary>
        private void CancelActivnN(GameObject gn)
        {
            if (gn.activeSelf)
                gn.SetActive(false);
        }

        private void ActivateGameObjectnN(GameObject gn)
        {
            if (!gn.activeSelf)
                gn.SetActive(true);
        }
    }
}
