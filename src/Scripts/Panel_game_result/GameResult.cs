/*
 * Shows the end-of-deal result panel: the cut joker card, the game id, and one row per player with
 * the own player moved to the top. UpdateResult plays a win or lose sound once every player's meld
 * cards have arrived, records whether the own player dropped, and rebuilds the rows. Show adds a
 * countdown during the GameResult state, and DestroyResult is called when it reaches zero.
 * ShowLastDeal shows a past deal with a fixed message and no timer. GameResponseObj and
 * PlayerModelList are public fields that Show and ShowLastDeal read as already set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameResult : BaseGame
{

    public Button BtnClose;
    public Button BtnLeave;
    public Button BtnCutJoker;
    public GameObject Header13CardObj;


    public Text TxtWaitingTime;
    public Text tvMessage;



    public Text TxtResult;

    public GameObject parentView, childView;

    /// <summary>
    /// Set in Start, this is the prefix for the countdown text.
    /// </summary>
    string message;
    public GameTableResponse.Game GameResponseObj;

    public Text TxtWonHeader;

    public List<GameTableResponse.PlayerModel> PlayerModelList = new List<GameTableResponse.PlayerModel>();

    bool isResultSummary;

    /// <summary>
    /// Recomputed on each UpdateResult and passed to every row's SetCellInfo.
    /// </summary>
    bool IsSelfDropped;

    bool isLock;
    void Start()
    {
        // A null GamePlayObj also gives the "Total" header.
        if (GamePlayObj != null && GamePlayObj.GameDetails.gameSubType.Equals("Points"))
        {
            TxtWonHeader.text = "Won";
        }
        else
        {
            TxtWonHeader.text = "Total";
        }
        BtnClose.onClick.AddListener(() => {
            KpCommon_Mono_Functions.DestroyResult();
        });
        BtnLeave.onClick.AddListener(() => {

            // Both alert choices call DestroyResult; only Leave also runs the table leave
            // callback.
            KpCommon_Mono_Functions.CreateAlert(GamePlayObj.Canvas_For_PopupContainerObj.transform).Show("Leave", "Cancel", "Are you sure you want to leave table?", () => {
                KpCommon_Mono_Functions.DestroyResult();

                if (GamePlayObj != null)
                {
                    GamePlayObj.ResultScreen_Leave_Callback();
                }

            }, () => {
                KpCommon_Mono_Functions.DestroyResult();
            });
        });

        message = "Get Ready - Next Game will start in";

    }

    public void UpdateResult(GameTableResponse.Game game, List<GameTableResponse.PlayerModel> pPlayerModelList)
    {
        // Nothing is updated until GameResponseObj is set. With an empty player list, all results
        // count as received and no winner is found, so the better-luck sound plays.
        if (GameResponseObj != null)
        {
            bool isAllResultReceived = true;
            foreach (var item in pPlayerModelList)
            {
                if (!item.isMeldCardReceived)
                {
                    isAllResultReceived = false;
                    break;
                }
            }

            if (isAllResultReceived)
            {
                GameTableResponse.PlayerModel winnerModel = null;
                foreach (var item in pPlayerModelList)
                {
                    if (item.isPrizeWinner)
                    {
                        winnerModel = item;
                        break;
                    }
                }
                if (winnerModel != null && winnerModel.userDetails.access_token.Equals(KpGlobalData.Get_Self_RecordId()))
                {
                    KpSoundManager.Instance.Play_AS_GameResult();
                }
                else
                {
                    KpSoundManager.Instance.Play_AS_Better_Luck_Next_Time();
                }
            }

            IsSelfDropped = false;
            foreach (var item in pPlayerModelList)
            {
                if (item.userDetails.access_token.Equals(KpGlobalData.Get_Self_RecordId()))
                {
                    // Both DROP and MIDDLE_DROP count as the own player having dropped.
                    if (item.playerStatus.Equals("DROP") || item.playerStatus.Equals("MIDDLE_DROP"))
                    {
                        IsSelfDropped = true;
                        break;
                    }
                }
            }


            TxtResult.text = GameResponseObj.gameId;
            GameTableResponse.CardModel cutJoker = GameResponseObj.gameCards.cutJoker;
            BtnCutJoker.GetComponent<Image>().sprite = cutJoker.LoadCard();

            TxtWaitingTime.text = "Please wait for other players result";
            // SetData reads the PlayerModelList field, not the parameter. Show passes the field
            // itself, so the two match on that path.
            SetData();
        }
    }

    void UpdateBottomTimer()
    {
        if (GameResponseObj.gameStatus.Equals("GameResult"))
        {

            // For example, a 15 second maximum with 5 already elapsed gives 10 seconds left.
            int secondsLeft = GameResponseObj.RESULT_STATE_MAX_TIME - GameResponseObj.baseStateModel.timer.elapsedCounter;

            KpCommon_Mono_Functions.StartSecondsCounter(gameObject, (seconds) =>
            {
                // With 10 seconds left, a tick of 9 shows 1. At 10 or more the counter stops, is
                // clamped to 0 and DestroyResult runs, and the text is still written once with 0.
                int counter = secondsLeft - seconds;
                if (counter < 1)
                {
                    KpCommon_Mono_Functions.StopSecondsCounter(gameObject);
                    counter = 0;
                    KpCommon_Mono_Functions.DestroyResult();
                }
                TxtWaitingTime.text = message + " " + counter + " seconds";

                tvMessage.gameObject.SetActive(false);

            });


            if (GamePlayObj != null)
            {
                // The in-game info message gets the same seconds, so both timers count down
                // together.
                GamePlayObj.InfoMsgObj.Show_With_Msg("Game will start in");
                GamePlayObj.InfoMsgObj.Start_Count_Timer(secondsLeft);
            }

        }
        else
        {
            TxtWaitingTime.text = "Waiting for results";
        }

    }

    public void Show(bool isShow)
    {
        // The base Show is called only when the panel is inactive. Later calls just refresh the
        // timer and the rows.
        if (!gameObject.activeSelf)
        {
            Show();
        }
        if (isShow)
        {
            UpdateBottomTimer();
        }
        // The rows are rebuilt even when isShow is false; only the countdown depends on the flag.
        this.UpdateResult(this.GameResponseObj, this.PlayerModelList);
    }

    public void ShowLastDeal()
    {
        Show();

        tvMessage.gameObject.SetActive(false);
        TxtWaitingTime.text = "Last deal result is showing";
        if (GameResponseObj != null)
        {
            GameTableResponse.CardModel cutJoker = GameResponseObj.gameCards.cutJoker;
            BtnCutJoker.GetComponent<Image>().sprite = cutJoker.LoadCard();

            TxtResult.text = GameResponseObj.gameId;
        }
        SetData();
    }

    private void SetData()
    {
        // Destroy takes effect at the end of the frame, so DetachChildren is needed to empty the
        // parent right away before the new rows are added.
        for (int i = 0; i < parentView.transform.childCount; i++)
        {
            Destroy(parentView.transform.GetChild(i).gameObject);
        }
        parentView.transform.DetachChildren();



        GameTableResponse.PlayerModel playerSelf = null;
        for (int i = 0; i < PlayerModelList.Count; i++)
        {
            GameTableResponse.PlayerModel obj = PlayerModelList[i];
            if (obj.userDetails.access_token.Equals(KpGlobalData.Get_Self_RecordId()))
            {
                playerSelf = obj;
                break;
            }
        }
        // Removing and then inserting at 0 moves the own player to the top, and this reorders the
        // shared list itself.
        if (playerSelf != null)
        {
            PlayerModelList.Remove(playerSelf);
            PlayerModelList.Insert(0, playerSelf);
        }

        for (int i = 0; i < PlayerModelList.Count; i++)
        {
            // Each row is a clone of the childView template and is activated explicitly, since a
            // clone copies the template's active state.
            var cell = Instantiate(childView);
            cell.SetActive(true);
            ResultCell cellObj = cell.GetComponent<ResultCell>();
            cellObj.UserCardsContainerObj.GamePlayObj = this.GamePlayObj;

            GameTableResponse.PlayerModel obj = PlayerModelList[i];
            // The index is taken after the reorder, so the own player's row is 0 whenever that
            // player is present.
            cellObj.index = i;
            cellObj.SetCellInfo(IsSelfDropped, obj, GamePlayObj);


            // WINNER rows get the trophy and one fixed background colour; every other row hides
            // the trophy and uses a second colour.
            if (obj.playerStatus.Equals("WINNER"))
            {
                cellObj.imgTrophy.gameObject.SetActive(true);
                cellObj.gameObject.GetComponent<Image>().color = KpCommon_Mono_Functions.ToColor("048A04");
            }
            else
            {
                cellObj.imgTrophy.gameObject.SetActive(false);
                cellObj.gameObject.GetComponent<Image>().color = KpCommon_Mono_Functions.ToColor("95590C");
            }

            cell.transform.localScale = new Vector3(1, 1, 1);
            // Passing false keeps the local values, so the unit scale set just above stays in
            // place under the parent.
            cell.transform.SetParent(parentView.transform, false);
            cellObj.UserCardsContainerObj.Show();
        }

    }

}
