/*
 * Drives the rummy table's action bar. Start wires each button to a handler, and SetButtonStates
 * works out which buttons are visible from the turn, whether a card has been picked, the meld
 * panel, the game type and sub-type strings, and how many scene objects carry the selection tags.
 * Handlers that change the hand (sort, group, finish, discard) call SetButtonStates afterwards so
 * visibility follows the new state. Finish, discard, chat and gift first go through
 * CheckConnectivity, which calls back at once with the connection result. Dropping passes through
 * a confirmation popup before it reaches Drop, which checks IsDropLock and the current turn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class ButtonStats : BaseGame
{
    public Button BtnGroup;
    public Button BtnSort;
    public Button BtnFinish;
    public Button BtnDrop;
    public Button BtnDropAndGo;
    public Button BtnDropPopup;
    public Button BtnDiscard;
    public ToggleBox toggleBoxAutoDrop;
    public InfoMsg infoMsg;
    public Button BtnChat;
    public Button BtnGift;

    public GameObject DropPopupBox;

    /// <summary>
    /// When true, Drop does nothing, so neither popup button can drop.
    /// </summary>
    public bool IsDropLock = false;

    void Start()
    {
        // The toggle shares this table's GamePlayObj and starts hidden; EnableAutoDropButton later
        // decides whether it shows.
        toggleBoxAutoDrop.GamePlayObj = GamePlayObj;
        toggleBoxAutoDrop.Hide();

        BtnSort.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            GamePlayObj.CardsContainerObj.UserCardsContainerObj.SortCards();
            SetButtonStates();
        });

        // This button only opens the confirmation box; the drop itself happens from BtnDropPopup
        // or BtnDropAndGo.
        BtnDrop.onClick.AddListener(() =>
        {
            DropPopupBox.SetActive(true);
        });

        BtnDropPopup.onClick.AddListener(() =>
        {
            Drop(false);
            DropPopupBox.SetActive(false);
        });

        // Same as the popup's drop, but it passes true to Drop for the drop-and-go variant and
        // also stops every sound.
        BtnDropAndGo.onClick.AddListener(() =>
        {
            Drop(true);
            DropPopupBox.SetActive(false);
            KpSoundManager.Instance.StopAllSound();

        });

        BtnGroup.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            GamePlayObj.CardsContainerObj.UserCardsContainerObj.GroupCards();
            SetButtonStates();
        });

        // Finish and Discard both call FinishCard, with true for finish and false for discard, and
        // only when CheckConnectivity reports a connection; otherwise the alert is the only
        // effect.
        BtnFinish.onClick.AddListener(() =>
        {
            bool isClick = false;
            if (!isClick)
            {
                isClick = true;
                void pHandler(bool arg)
                {
                    if (arg)
                    {
                        GamePlayObj.CardsContainerObj.FinishCard(true);
                        SetButtonStates();
                        isClick = false;
                    }
                }
                CheckConnectivity(pHandler);
            }
        });

        BtnDiscard.onClick.AddListener(() =>
        {
            bool isClick = false;
            if (!isClick)
            {
                isClick = true;
                void pHandler(bool arg)
                {
                    if (arg)
                    {
                        GamePlayObj.CardsContainerObj.FinishCard(false);
                        SetButtonStates();
                        isClick = false;
                    }
                }
                CheckConnectivity(pHandler);
            }
        });

        // Opens the chat box with the local player's record id as sender and an empty ReceiverId,
        // and closes the gift box first so only one panel shows.
        BtnChat.onClick.AddListener(() =>
        {
            bool isClick = false;
            if (!isClick)
            {
                isClick = true;
                void pHandler(bool arg)
                {
                    if (arg)
                    {
                        GamePlayObj.chatBox.SenderId = GamePlayObj.PlayerContainerObj.Get_Self_Player().recordId;
                        GamePlayObj.chatBox.ReceiverId = "";
                        GamePlayObj.giftBox.gameObject.SetActive(false);
                        GamePlayObj.chatBox.gameObject.SetActive(true);
                        isClick = false;
                    }
                }
                CheckConnectivity(pHandler);
            }
        });

        // Mirror of chat: hides the chat box and opens the gift box with the local player's record
        // id as sender; ReceiverId is not set here.
        BtnGift.onClick.AddListener(() =>
        {
            bool isClick = false;
            if (!isClick)
            {
                isClick = true;
                void pHandler(bool arg)
                {
                    if (arg)
                    {
                        GamePlayObj.chatBox.gameObject.SetActive(false);
                        GamePlayObj.giftBox.SenderId = GamePlayObj.PlayerContainerObj.Get_Self_Player().recordId;
                        GamePlayObj.giftBox.gameObject.SetActive(true);
                        isClick = false;
                    }
                }
                CheckConnectivity(pHandler);
            }
        });

    }
    /// <summary>
    /// Both the server check and the internet check must pass. On failure it shows a one-button
    /// alert on the popup canvas that hides itself when pressed, and the callback still runs with
    /// false, so callers must test the argument.
    /// </summary>
    public void CheckConnectivity(Action<bool> pCallback)
    {
        bool isconnecttoserver = false;
        if (KpCommon_Functions.IsConnectedToServer() && KpCommon_Functions.IsConnectToInternet())
        {
            isconnecttoserver = true;
        }
        else
        {
            AlertView alertView = KpCommon_Mono_Functions.CreateAlert(GamePlayObj.Canvas_For_PopupContainerObj.transform);
            alertView.Show("Ok", "You are not connected to server", delegate ()
            {
                alertView.Hide(true);
            });
        }
        pCallback?.Invoke(isconnecttoserver);
    }
    /// <summary>
    /// Works out every control from the current game state; call it after anything that changes the
    /// turn, the picked card or the selection.
    /// </summary>
    public void SetButtonStates()
    {
        EnableDropButton();
        EnableDropAndGoButton();
        EnableAutoDropButton();
        EnableFinish_And_DiscardButton();
        EnableGroupButton();
        EnableSortButton();
        EnableChatButton();
    }

    /// <summary>
    /// Forces all action buttons and the auto-drop toggle on or off together without checking game
    /// state; the chat and gift buttons and the drop popup are left alone.
    /// </summary>
    public void SetAllButtonState(bool flag)
    {
        BtnDrop.gameObject.SetActive(flag);
        BtnDropAndGo.gameObject.SetActive(flag);
        BtnGroup.gameObject.SetActive(flag);
        BtnDiscard.gameObject.SetActive(flag);
        BtnFinish.gameObject.SetActive(flag);
        BtnSort.gameObject.SetActive(flag);
        toggleBoxAutoDrop.gameObject.SetActive(flag);
    }
    void EnableDropButton()
    {
        // In Deals games the drop button can appear only when the type is Tournament; other
        // sub-types use the same test everywhere: own turn, no card picked yet, meld panel closed.
        if (GamePlayObj.GameDetails.gameSubType.Equals("Deals"))
        {
            if (GamePlayObj.GameDetails.gameType.Equals("Tournament"))
            {
                if (GamePlayObj.PlayerContainerObj.isSelfTurn() && GamePlayObj.CardsContainerObj.IsCardPicked == false && GamePlayObj.CardsContainerObj.gameObjectMeldCard.activeSelf == false)
                {
                    BtnDrop.gameObject.SetActive(true);
                }
                else
                    BtnDrop.gameObject.SetActive(false);
            }
            else
            {
                BtnDrop.gameObject.SetActive(false);
            }

        }
        else
        {
            if (GamePlayObj.PlayerContainerObj.isSelfTurn() && GamePlayObj.CardsContainerObj.IsCardPicked == false && GamePlayObj.CardsContainerObj.gameObjectMeldCard.activeSelf == false)
            {
                BtnDrop.gameObject.SetActive(true);
            }
            else
                BtnDrop.gameObject.SetActive(false);
        }
    }
    void EnableDropAndGoButton()
    {
        // Hidden first so every early return leaves it hidden; a null GameDetails or sub-type
        // returns before the type checks.
        BtnDropAndGo.gameObject.SetActive(false);
        if (GamePlayObj.GameDetails == null) { return; }
        if (GamePlayObj.GameDetails.gameSubType == null) { return; }
        // Drop-and-go is never offered in the Pool or Deals sub-types or in any Tournament game.
        // For example, a different sub-type in a non-tournament game shows it on own turn, before
        // a card is picked, with the meld panel closed.
        if (GamePlayObj.GameDetails.gameSubType.Equals("Pool") || GamePlayObj.GameDetails.gameSubType.Equals("Deals") || GamePlayObj.GameDetails.gameType.Equals("Tournament"))
        {
            BtnDropAndGo.gameObject.SetActive(false);
            return;
        }
        if (GamePlayObj.PlayerContainerObj.isSelfTurn() && GamePlayObj.CardsContainerObj.IsCardPicked == false && GamePlayObj.CardsContainerObj.gameObjectMeldCard.activeSelf == false)
        {
            BtnDropAndGo.gameObject.SetActive(true);
        }
    }
    void EnableAutoDropButton()
    {
        // Auto drop is hidden in Deals, in tournaments and on own turn. Otherwise it shows only
        // when the hand holds at least 13 cards and the table status is neither WaitingForPlayer
        // nor WaitingForGame.
        if (GamePlayObj.GameDetails.gameSubType.Equals("Deals") || GamePlayObj.GameDetails.gameType.Equals("Tournament"))
        {
            toggleBoxAutoDrop.gameObject.SetActive(false);
        }
        else
        {
            if (GamePlayObj.PlayerContainerObj.isSelfTurn())
            {
                toggleBoxAutoDrop.gameObject.SetActive(false);
            }
            else
            {
                if (GamePlayObj.CardsContainerObj.UserCardsContainerObj.GetAllCards().Count >= 13 && !GamePlayObj.PlayerContainerObj.isSelfTurn() && !GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableStatus.Equals("WaitingForPlayer") && !GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableStatus.Equals("WaitingForGame"))
                {
                    toggleBoxAutoDrop.gameObject.SetActive(true);
                }
                else
                {
                    toggleBoxAutoDrop.gameObject.SetActive(false);
                }
            }
        }
    }
    void EnableFinish_And_DiscardButton()
    {
        // Counts every active object in the scene tagged CARD_SELECTED, so the result depends on
        // how cards tag themselves when selected.
        GameObject[] go = GameObject.FindGameObjectsWithTag("CARD_SELECTED");
        // Both buttons need own turn, a card already picked and exactly one selected card; with
        // two cards selected, for instance, both hide.
        if (GamePlayObj.PlayerContainerObj.isSelfTurn() && GamePlayObj.CardsContainerObj.IsCardPicked && go.Length == 1)
        {

            BtnDiscard.gameObject.SetActive(true);
            BtnFinish.gameObject.SetActive(true);
        }
        else
        {
            BtnDiscard.gameObject.SetActive(false);
            BtnFinish.gameObject.SetActive(false);
        }
    }
    void EnableGroupButton()
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("CARD_SELECTED");
        // Grouping needs at least two selected cards plus approval from the hand container's
        // IsValidForGrouping.
        if (go.Length > 1)
        {
            if (GamePlayObj.CardsContainerObj.UserCardsContainerObj.IsValidForGrouping())
            {
                BtnGroup.gameObject.SetActive(true);
            }
            else
            {
                BtnGroup.gameObject.SetActive(false);
            }
        }
        else
        {
            BtnGroup.gameObject.SetActive(false);
        }
    }
    void EnableSortButton()
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("cards_cnt_active");
        // Sort shows when the hand has 13 or more cards and exactly one active object is tagged
        // cards_cnt_active; 12 cards, or zero or two such objects, hide it.
        if (GamePlayObj.CardsContainerObj.UserCardsContainerObj.GetAllCards().Count >= 13 && go.Length == 1)
        {
            BtnSort.gameObject.SetActive(true);
        }
        else
        {
            BtnSort.gameObject.SetActive(false);
        }
    }
    void EnableChatButton()
    {
    }

    /// <summary>
    /// isDropAndGo is passed straight to GamePlayObj.DropGame. Off turn, it shows a message
    /// instead, and after 1 second it destroys the helper that ExecuteAfterTime created and hides
    /// the message.
    /// </summary>
    void Drop(bool isDropAndGo)
    {
        if (!IsDropLock)
        {
            if (GamePlayObj.PlayerContainerObj.isSelfTurn())
            {
                GamePlayObj.DropGame(isDropAndGo);
            }
            else
            {
                GamePlayObj.InfoMsgObj.Show_With_Msg("Your turn has been over! Try on next turn.");
                KpCommon_Mono_Functions.ExecuteAfterTime(this.gameObject, 1f, delegate (KpCommon_Mono_Functions kpObj)
                {
                    Destroy(kpObj);
                    GamePlayObj.InfoMsgObj.Hide(false);
                });
            }
        }
    }
}
