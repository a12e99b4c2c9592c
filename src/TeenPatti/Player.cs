/*
 * Drives one seat on the game table: it shows who sits there, their status or chips, a dealer
 * marker, a dropped look and an animated turn timer with a number that counts down. SetInfo is fed
 * a chair from the table response and picks one of three looks: hidden, empty or occupied. SetTurn
 * and PlayerDeclareEvent read the current timer state and elapsed time from the same response.
 * After a short delay they start an Animator state at the matching point and a counter that ticks
 * down. EndTurn, Drop and Reset stop both and restore the idle look. The isExtra, isIntial and
 * isDeclare flags are shared with the counter callbacks and stop them once cleared.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Player : BaseGame
{
    public Image SpriteR_Avatar;
    public Text tvUserName;
    public Text tvStatus;
    public Text tvEmptyInfo;
    public Text txtScore;
    public Image ImgTimerCircle;

    public Image ImgDealerIcon;

    public Animator Animator;
    public Card CutForSeatCard;

    /// <summary>
    /// Holds the seated player's access_token, copied in SetInfo. It is the key for profile lookups
    /// and turn lookups, and is cleared to an empty string by Show_Empty.
    /// </summary>
    public string recordId;
    /// <summary>
    /// Set only for the initial and extra turn states in SetTurn, not for the declare state, and
    /// cleared by EndTurn and Show_Empty.
    /// </summary>
    public bool isTurn;

    /// <summary>
    /// Parent of actualTime and extraTime. The active timer is moved to the last sibling index so
    /// Unity UI draws it on top of the other.
    /// </summary>
    public GameObject timeView;
    public GameObject actualTime;
    public GameObject extraTime;

    /// <summary>
    /// The normal colours, which DisableDrop puts back after Drop has painted the seat in the
    /// dropped colour.
    /// </summary>
    public Color SpriteR_Avatar_Color;
    public Color TxtM_UserName_Color;
    public Color ImgTimerCircle_Color;

    public Color ImgDealerIcon_Color;

    public TextBuble TxtBuble;
    public Button BtnViewProfile;
    public GiftMoveAnim giftMoveAnim;
    public Image giftBadge;
    public Image giftAnimPosition;

    /// <summary>
    /// Each flag gates the tick callback of its own counter in ShowTimer. Clearing it, for example
    /// through StopAnimation, makes the next tick stop that counter.
    /// </summary>
    bool isExtra;
    bool isDeclare;
    bool isIntial;
   
    

    void Start()
    {
        // The Animator stays off until a turn starts, so no timer animation plays on an idle seat.
        Animator.enabled = false;

        DisableDrop();

        BtnViewProfile.onClick.AddListener(() =>
        {
            // The data is looked up again on each click, so the profile shows the latest table
            // response rather than what SetInfo last saw.
            GameTableResponse.PlayerModel playerData = GamePlayObj.GameTableObj.GameTableResponse.Get_PlayerModel(recordId);

            if (GamePlayObj.isGameRunning && playerData != null)
            {
                GamePlayObj.userProfileView.SenderId = GamePlayObj.PlayerContainerObj.Get_Self_Player().recordId;
                GamePlayObj.userProfileView.ReceiverId = recordId;


                GamePlayObj.userProfileView.TxtUserName.text = playerData.userDetails.username;
                GamePlayObj.userProfileView.TxtClubLevel.text = playerData.userDetails.expertise_level;

                // Email and phone are shown only when the seat's access_token equals the local
                // player's record id. Everyone else sees masked values.
                if (KpGlobalData.Get_Self_RecordId().Equals(playerData.userDetails.access_token))
                {
                    GamePlayObj.userProfileView.TxtEmail.text = playerData.userDetails.email;
                    GamePlayObj.userProfileView.TxtPhone.text = playerData.userDetails.mobile;
                }
                else
                {
                    GamePlayObj.userProfileView.TxtEmail.text = "***";
                    GamePlayObj.userProfileView.TxtPhone.text = "***";
                }

                // Chip balances are masked only when both hold: the seat is someone else's and
                // that user has not chosen to show chips.
                if (!KpGlobalData.Get_Self_RecordId().Equals(playerData.userDetails.access_token) && !playerData.userDetails.getShowChips())
                {
                    GamePlayObj.userProfileView.TxtRealChips.text = "***";
                    GamePlayObj.userProfileView.TxtPracticeChips.text = "***";
                }
                else
                {
                    GamePlayObj.userProfileView.TxtRealChips.text = KpCommon_Functions.ConvertToFloat(playerData.userDetails.wallet_account.total_cash_balance).ToString();
                    GamePlayObj.userProfileView.TxtPracticeChips.text = playerData.userDetails.wallet_account.fun_chips ?? "";
                }

                GamePlayObj.userProfileView.TxtHandsWon.text = "Hands won : 100/200";

                // Both images load asynchronously. The profile view is activated below before they
                // arrive, and a null profile picture leaves the previous sprite in place.
                new KpCommon_Mono_Functions().DownloadImage_With_Url(gameObject, recordId, playerData.userDetails.expertise_level_image, (sprite) =>
                {
                    GamePlayObj.userProfileView.ImgClubLevel.sprite = sprite;
                });

                new KpCommon_Mono_Functions().DownloadImage_With_Url(gameObject, recordId, playerData.userDetails.profile_pic, (sprite) =>
                {
                    if (sprite != null)
                    {
                        GamePlayObj.userProfileView.ImgProfilePic.sprite = sprite;
                    }
                });

                GamePlayObj.userProfileView.gameObject.SetActive(true);
            }
        });
    }

    /// <summary>
    /// True only while the chair is occupied, meaning it is neither NOT_AVAILABLE nor NONE.
    /// </summary>
    public bool isplayeractive = false;

    public void SetInfo(GameTableResponse.Chair pChair)
    {
        giftBadge.gameObject.SetActive(false);
        // NOT_AVAILABLE hides the whole seat and NONE shows an empty seat. Any other chair state
        // is treated as an occupied seat and reads pChair.player below.
        if (pChair.chairStateEnum.Equals("NOT_AVAILABLE"))
        {
            isplayeractive = false;
            Hide_Texture();
        }
        else if (pChair.chairStateEnum.Equals("NONE"))
        {
            isplayeractive = false;
            Show_Empty();
        }
        else
        {
            giftBadge.gameObject.SetActive(false);
            isplayeractive = true;
            // Checks run in order and the first match wins. For a PLAYING player, a disconnect
            // outranks auto-play, and auto-play outranks showing chips.
            if (pChair.chairStateEnum.Equals("Waiting"))
            {
                tvStatus.text = "Waiting";
            }
            else if (pChair.chairStateEnum.Equals("NONE") || pChair.player.playerStatus.Equals("NONE"))
            {
                tvStatus.text = "None";
            }
            else if (pChair.player.playerStatus.Equals("DROP") || pChair.player.playerStatus.Equals("MIDDLE_DROP") || pChair.player.playerStatus.Equals("WRONG_SHOW"))
            {
                tvStatus.text = "Dropped";
            }
            else if (pChair.player.playerStatus.Equals("PLAYING"))
            {
                if (pChair.player.disconnected)
                {
                    tvStatus.text = "Disconnected";
                }
                else if (pChair.player.is_In_AutoPlayMode)
                {
                    tvStatus.text = "Auto-play";
                }
                else
                {
                    if (GamePlayObj.GameDetails.gameType.Equals("Tournament"))
                    {
                        tvStatus.text = pChair.player.displayChips;
                    }
                    else
                    {
                        string userWallet = "";
                        if (GamePlayObj.GameDetails.gameType.Equals("Practice"))
                        {
                            userWallet = pChair.player.displayChips;
                        }
                        else
                        {
                            userWallet = pChair.player.displayChips;
                        }

                        // Chips are masked only in the Points sub-type, and only for another user
                        // who has not chosen to show chips.
                        if (!KpGlobalData.Get_Self_RecordId().Equals(pChair.player.userDetails.access_token) && !pChair.player.userDetails.getShowChips() && GamePlayObj.GameDetails.gameSubType.Equals("Points"))
                        {
                            tvStatus.text = "***";
                        }
                        else
                        {
                            tvStatus.text = userWallet;
                        }
                    }
                    GamePlayObj.SetUserProfile();
                    
                }
            }

            // A seat that was hidden or emptied earlier gets its avatar, timer ring, name, dealer
            // icon and status back before they are filled in.
            if (!SpriteR_Avatar.gameObject.activeInHierarchy)
            {
                Show_Texture();
            }

            var userDetails = pChair.player.userDetails;

            recordId = userDetails.access_token;

            new KpCommon_Mono_Functions().DownloadImage_With_Url(gameObject, recordId, userDetails.profile_pic, (sprite) =>
            {
                if (sprite != null)
                {
                    // The downloaded sprite is rebuilt on the same texture with a centred pivot
                    // and 100 pixels per unit, and the downloaded sprite object is then destroyed.
                    // A null result falls back to the built-in user-avatar image.
                    var spriteImage = Sprite.Create(sprite.texture, sprite.rect, new Vector2(0.5f, 0.5f), 100);

                    SpriteR_Avatar.sprite = spriteImage;
                    GameObject.Destroy(sprite);
                }
                else
                {
                    SpriteR_Avatar.sprite = KpCommon_Mono_Functions.Load_GamePlay_Image("user-avatar");
                }
            });

            tvUserName.text = userDetails.getDisplayName();

            if (pChair.player.dealer)
            {
                ImgDealerIcon.gameObject.SetActive(true);
            }
            else
            {
                ImgDealerIcon.gameObject.SetActive(false);
            }

            // Players who dropped, middle-dropped or made a wrong show get the dropped look after
            // 0.2 seconds. The callback destroys the object it is handed. For the local player it
            // also hides their card groups and refreshes the action buttons.
            if (pChair.player.playerStatus.Equals("DROP") || pChair.player.playerStatus.Equals("MIDDLE_DROP") || pChair.player.playerStatus.Equals("WRONG_SHOW"))
            {
                KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 0.2f, (kpObj) =>
                {
                    GameObject.Destroy(kpObj);
                    Drop();
                    if (pChair.player.userDetails != null && pChair.player.userDetails.access_token.Equals(KpGlobalData.Get_Self_RecordId()))
                    {
                        GamePlayObj.CardsContainerObj.UserCardsContainerObj.Hide(false);
                        GamePlayObj.CardsContainerObj.NewGroupObj.Hide(false);
                        GamePlayObj.buttonStats.SetButtonStates(); 
                    }
                });
            }
            else
            {
                DisableDrop();
            }


        }
    }

    public void SetTurn()
    {

        // These stay 0 and null when the turn state is none of the three timer states handled
        // below.
        float turnMaxTime = 0;
        string stateName = null;
        GameTableResponse.PlayerModel playerModel = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.FindPlayerByRecordId(recordId);
        string playerState = playerModel.turnStateEnum;

        // Each state sets a ring colour, the max time taken from liveGame and the Animator state
        // to play. Extra time is red, initial time is green and declare time is yellow.
        if (playerState.Equals("PLAYER_TURN_EXTRA_TIME"))
        {
            ImgTimerCircle.color = Color.red;
            turnMaxTime = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.PLAYER_TURN_EXTRA_TIME;
            stateName = "TurnTimeoutExtra";

            isTurn = true;
            isExtra = true;
        }
        else if (playerState.Equals("PLAYER_TURN_INITIAL_TIMER"))
        {
            ImgTimerCircle.color = Color.green;
            turnMaxTime = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.PLAYER_TURN_MAX_TIME;
            stateName = "TurnTimeout";

            isTurn = true;
            isIntial = true;
        }
        else if (playerState.Equals("PLAYER_DECLARE_TIMER"))
        {
            ImgTimerCircle.color = Color.yellow;
            turnMaxTime = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.DECLARE_STATE_MAX_TIME;
            stateName = "TurnDeclareAnim";

            isDeclare = true;
        }

        // The elapsed time is read now, before the 0.1 second delay, so the animation and the
        // counter both start from the same server value.
        float turnElapsedTime = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.baseStateModel.timer.elapsedCounter;

        KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 0.1f, (kpObj) =>
        {
            GameObject.Destroy(kpObj);
            StartTurnAnimation(stateName, turnElapsedTime, turnMaxTime);

            // Remaining seconds equal max minus elapsed. For example, a max of 30 with 12 elapsed
            // gives (12 − 30) × −1 = 18.
            int timeLimit = (int.Parse(turnElapsedTime.ToString()) - int.Parse(turnMaxTime.ToString())) * -1;
            ShowTimer(playerState, timeLimit);
        });
    }
    /// <summary>
    /// Stops the ring animation and both counters, hides the timer view and resets both labels to
    /// 25. It then puts actualTime back on top so the next turn starts from the initial-timer look.
    /// </summary>
    public void EndTurn()
    {
        StopAnimationAndCoroutine();
        actualTime.GetComponentInChildren<Text>(true).text = "25";
        extraTime.GetComponentInChildren<Text>(true).text = "25";
        actualTime.transform.SetSiblingIndex(timeView.transform.childCount - 1);
        isTurn = false;
    }

    /// <summary>
    /// Clearing the three flags makes any counter callback that is still running stop itself on its
    /// next tick.
    /// </summary>
    public void StopAnimation()
    {
        Animator.enabled = false;
        isExtra = false;
        isIntial = false;
        isDeclare = false;
    }

    public void StopAnimationAndCoroutine()
    {
        // An empty ring is left behind, so nothing shows a stale fill while the timer view is
        // hidden.
        ImgTimerCircle.fillAmount = 0f;
        StopAnimation();

        timeView.SetActive(false);

        KpCommon_Mono_Functions.StopSecondsCounter(extraTime);
        KpCommon_Mono_Functions.StopSecondsCounter(actualTime);
    }

    private void StartTurnAnimation(string stateName, float startTime, float maxTime)
    {
        // Turns elapsed time into the normalised start time that Animator.Play takes. For example,
        // 12 seconds elapsed of 30 gives 0.4, so the state starts 40% of the way through.
        float startAt = (1f / maxTime) * startTime;

        Animator.enabled = true;
        Animator.Play(stateName, -1, startAt);
    }

    // Drop Action
    public void Drop()
    {
        // Ends any running turn first, so a dropped player never keeps a live timer. The avatar,
        // ring, name and dealer icon then take the shared dropped colour.
        EndTurn();
        var droppedColor = KpConstants.Colors.PLAYER_DROPPED_COLOR;
        SpriteR_Avatar.color = droppedColor;
        ImgTimerCircle.color = droppedColor;
        tvUserName.color = droppedColor;
        ImgDealerIcon.color = droppedColor;

        StopAnimationAndCoroutine();
    }

    /// <summary>
    /// Puts back the colours set in the inspector. It runs at Start and for every occupied seat
    /// that has not dropped.
    /// </summary>
    public void DisableDrop()
    {
        SpriteR_Avatar.color = SpriteR_Avatar_Color;
        ImgTimerCircle.color = ImgTimerCircle_Color;
        tvUserName.color = TxtM_UserName_Color;
        ImgDealerIcon.color = ImgDealerIcon_Color;
    }

    // Get Player position to animate the cards
    public Vector3 GetPosition()
    {
        return gameObject.transform.position;
    }

    /// <summary>
    /// Fully clears the seat: it ends the turn, restores colours, hides every visual and stops the
    /// cut-for-seat card animation.
    /// </summary>
    public void Reset()
    {
        EndTurn();
        DisableDrop();
        Hide_Texture();
        CutForSeatCard.StopAnim();
    }

    public void Show_Texture()
    {
        SpriteR_Avatar.gameObject.SetActive(true);
        ImgTimerCircle.gameObject.SetActive(true);
        tvUserName.gameObject.SetActive(true);
        ImgDealerIcon.gameObject.SetActive(true);
        tvStatus.gameObject.SetActive(true);

        if (tvEmptyInfo != null)
        {
            tvEmptyInfo.gameObject.SetActive(false);
        }

        Show();
    }

    public void Show_Empty()
    {
        // Clearing recordId detaches the seat from any earlier player, so later lookups by record
        // id no longer match that player.
        recordId = "";
        tvUserName.text = "";
        isTurn = false;

        if (tvEmptyInfo != null)
        {
            tvEmptyInfo.text = "Empty seat";
            tvEmptyInfo.gameObject.SetActive(true);
        }

        SpriteR_Avatar.gameObject.SetActive(false);
        tvUserName.gameObject.SetActive(false);
        tvStatus.gameObject.SetActive(false);

        // The timer is stopped one second later rather than at once. The callback destroys the
        // object it is handed.
        KpCommon_Mono_Functions.ExecuteAfterTime(timeView, 1, (kpObj) =>
        {
            GameObject.Destroy(kpObj);
            StopAnimationAndCoroutine();
        });

        Show();
    }

    /// <summary>
    /// Hides every seat visual, including the empty-seat label. This is the NOT_AVAILABLE look,
    /// unlike Show_Empty, which shows the empty-seat text.
    /// </summary>
    public void Hide_Texture()
    {
        if (tvEmptyInfo != null)
        {
            tvEmptyInfo.text = "Empty seat";
            tvEmptyInfo.gameObject.SetActive(false);
        }

        SpriteR_Avatar.gameObject.SetActive(false);
        tvUserName.gameObject.SetActive(false);
        tvStatus.gameObject.SetActive(false);
        ImgTimerCircle.gameObject.SetActive(false);
        ImgDealerIcon.gameObject.SetActive(false);

        StopAnimationAndCoroutine();
        
        Hide(false);
    }

    private void ShowTimer(string stateName, int time)
    {
        // The view is activated before the delay. The check inside the callback skips the
        // countdown if EndTurn or another stop hid the view in the meantime.
        timeView.SetActive(true);

        KpCommon_Mono_Functions.ExecuteAfterTime(timeView, 0.1f, (kpObj) =>
        {
            GameObject.Destroy(kpObj);
            if (timeView.activeSelf)
            {

                // A remaining time of 0 starts no counter. Each branch also needs its own timer
                // object to be active.
                if (time != 0)
                {
                    // In extra time the initial label is forced to 0, because the initial time has
                    // already run out. The counter is stopped before it restarts so that only one
                    // callback drives the label.
                    if (stateName.Equals("PLAYER_TURN_EXTRA_TIME") && extraTime.activeSelf)
                    {
                        extraTime.transform.SetSiblingIndex(timeView.transform.childCount - 1);

                        int timeLimit = time;
                        actualTime.GetComponentInChildren<Text>().text = "0";
                        KpCommon_Mono_Functions.StopSecondsCounter(extraTime);

                        KpCommon_Mono_Functions.StartSecondsCounter(extraTime, (seconds) =>
                        {
                            // A game result or a meld declare on the table ends the countdown at
                            // once, whatever time is left.
                            if (GamePlayObj.GameTableObj.GameTableResponse.eventType.Equals("GAME_RESULT") || 
                            GamePlayObj.GameTableObj.GameTableResponse.eventType.Equals("MELD_CARD_DECLARE"))
                            {
                                KpCommon_Mono_Functions.StopSecondsCounter(extraTime);
                                timeView.SetActive(false);
                                isExtra = false;
                                StopAnimation();
                            }
                            else
                            {
                                // Each tick lowers the label by one while time remains and the
                                // flag is still set. For example, a time of 3 shows 2, 1 and 0,
                                // and the next tick stops the counter.
                                if (timeLimit > 0 && isExtra)
                                {
                                    timeLimit--;
                                    extraTime.GetComponentInChildren<Text>().text = timeLimit.ToString();
                                }
                                else
                                {
                                    isExtra = false;
                                    KpCommon_Mono_Functions.StopSecondsCounter(extraTime);
                                }
                            }
                        });
                        
                    }
                    else if (stateName.Equals("PLAYER_TURN_INITIAL_TIMER") && actualTime.activeSelf)
                    {
                        actualTime.transform.SetSiblingIndex(timeView.transform.childCount - 1);
                        int timeLimit = time;
                        KpCommon_Mono_Functions.StopSecondsCounter(actualTime);
                        KpCommon_Mono_Functions.StartSecondsCounter(actualTime, (seconds) =>
                        {
                            if (GamePlayObj.GameTableObj.GameTableResponse.eventType.Equals("GAME_RESULT") ||
                                GamePlayObj.GameTableObj.GameTableResponse.eventType.Equals("MELD_CARD_DECLARE"))
                            {
                                KpCommon_Mono_Functions.StopSecondsCounter(actualTime);
                                timeView.SetActive(false);
                                isIntial = false;
                                StopAnimation();
                            }
                            else
                            {
                                if (timeLimit > 0 && isIntial)
                                {
                                    timeLimit--;
                                    actualTime.GetComponentInChildren<Text>().text = timeLimit.ToString();
                                }
                                else
                                {
                                    isIntial = false;
                                    KpCommon_Mono_Functions.StopSecondsCounter(actualTime);
                                }
                            }
                        });
                    }
                    else if (stateName.Equals("PLAYER_DECLARE_TIMER") && actualTime.activeSelf)
                    {
                        actualTime.transform.SetSiblingIndex(timeView.transform.childCount - 1);
                        int timeLimit = time;
                        KpCommon_Mono_Functions.StopSecondsCounter(actualTime);

                        // A declare can follow an extra-time turn, so the extra-time counter is
                        // stopped as well as the actual-time one.
                        KpCommon_Mono_Functions.StopSecondsCounter(extraTime);

                        KpCommon_Mono_Functions.StartSecondsCounter(actualTime, (seconds) =>
                        {
                            if (GamePlayObj.GameTableObj.GameTableResponse.eventType.Equals("GAME_RESULT") ||
                                GamePlayObj.GameTableObj.GameTableResponse.eventType.Equals("MELD_CARD_DECLARE"))
                            {
                                KpCommon_Mono_Functions.StopSecondsCounter(actualTime);
                                timeView.SetActive(false);
                                isDeclare = false;
                                StopAnimation();
                            }
                            else
                            {
                                if (timeLimit > 0 && isDeclare)
                                {
                                    timeLimit--;
                                    actualTime.GetComponentInChildren<Text>().text = timeLimit.ToString();
                                }
                                else
                                {
                                    isDeclare = false;
                                    KpCommon_Mono_Functions.StopSecondsCounter(actualTime);
                                }
                               
                            }
                        });
                    }
                }
            }
        });
    }

    /// <summary>
    /// Starts the declare countdown directly from the current table response, with the same delay,
    /// animation and remaining-time formula as SetTurn. It sets no flag, so this countdown runs
    /// down to 0 whatever the table event is.
    /// </summary>
    public void PlayerDeclareEvent()
    {
        int turnMaxTime = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.DECLARE_STATE_MAX_TIME;
        float turnElapsedTime = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.baseStateModel.timer.elapsedCounter;

        timeView.SetActive(true);

        KpCommon_Mono_Functions.ExecuteAfterTime(timeView, 0.1f, (kpObj) =>
        {
            GameObject.Destroy(kpObj);
            if (timeView.activeSelf)
            {
                StartTurnAnimation("TurnDeclareAnim", turnElapsedTime, turnMaxTime);
                int timeLimit = (int.Parse(turnElapsedTime.ToString()) - int.Parse(turnMaxTime.ToString())) * -1;
                actualTime.transform.SetSiblingIndex(timeView.transform.childCount - 1);
                KpCommon_Mono_Functions.StopSecondsCounter(actualTime);
                KpCommon_Mono_Functions.StopSecondsCounter(extraTime);

                KpCommon_Mono_Functions.StartSecondsCounter(actualTime, (seconds) =>
                {
                    // Counts down from max minus elapsed. For example, a max of 20 with 5 elapsed
                    // shows 14 down to 0, and the counter stops on the tick after that.
                    if (timeLimit > 0)
                    {
                        timeLimit--;
                        actualTime.GetComponentInChildren<Text>().text = timeLimit.ToString();
                    }
                    else
                    {
                        KpCommon_Mono_Functions.StopSecondsCounter(actualTime);
                    }
                });
            }
        });
    }
}
