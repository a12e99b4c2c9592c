/*
 * Keeps the table's player seat views in step with the game server's table state held in
 * GamePlayObj.GameTableObj.GameTableResponse. Handlers named after server event types read that
 * shared response. They then do one of three things: rebuild seat assignments through SetPlayers,
 * move the turn highlight through SetPlayerTurn, or stop and start per-player animations and
 * sounds. Chat and gift messages are routed by matching sender and receiver ids against each
 * Player's recordId. Gifts then run a chained download, fly, GIF-play and badge sequence in
 * SetGiftAnim. A Player's recordId is compared with userDetails.access_token and the local access
 * token throughout, so it holds the player's access token.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class PlayerContainer : BaseGame
{
    /// <summary>
    /// Prefix joined to the file names in a gift message to form the static image, GIF and sound
    /// download addresses.
    /// </summary>
    private const string ImageBaseUrl = "https://gamehost.example/admin/uploads/";

    /// <summary>
    /// Seat views in screen order. SetPlayers indexes entries 0 through 5, so the list needs at
    /// least six. Index 0 always receives the first chair of the rotated order, which is the local
    /// player's chair when it is found.
    /// </summary>
    public List<Player> PlayerList;

    /// <summary>
    /// Gift GIF and static image slots, both indexed by the slot number SetGiftAnim receives.
    /// Broadcast gifts use the PlayerList index as the slot, so these arrays need an entry for
    /// every PlayerList index that can be active.
    /// </summary>
    [SerializeField]
    public UniGifImage[] ArrGiftGifImage;
    public Image[] ArrGiftImage;


    /// <summary>
    /// Flattens each seat's z position to 0 while keeping x and y, so all seats sit on the same
    /// depth plane.
    /// </summary>
    void Start()
    {
        foreach (Player player in PlayerList)
        {
            player.gameObject.transform.position = new Vector3(player.gameObject.transform.position.x, player.gameObject.transform.position.y, 0);
        }
    }

    /// <summary>
    /// Re-reads the current table response. A WAITING_FOR_PLAYER event clears every seat before the
    /// rebuild. LEAVE_TABLE and PLAYER_REMOVED events skip the rebuild, leaving the seats as they
    /// were. Any other event reassigns chairs to seats through SetPlayers.
    /// </summary>
    public void UpdateTableCallback()
    {
        if (GamePlayObj.GameTableObj.GameTableResponse.eventType.Equals("WAITING_FOR_PLAYER"))
        {
            GamePlayObj.PlayerContainerObj.Reset();
        }
        if (!(GamePlayObj.GameTableObj.GameTableResponse.eventType.Equals("LEAVE_TABLE") || GamePlayObj.GameTableObj.GameTableResponse.eventType.Equals("PLAYER_REMOVED")))
        {
            List<GameTableResponse.Chair> Chairs = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.chairs;
            SetPlayers(Chairs);
        }
    }
    public void TAKE_SEAT()
    {

    }
    public void WAITING_FOR_PLAYER()
    {

    }
    public void WAITING_FOR_GAME()
    {
    }
    /// <summary>
    /// Clears every seat first and then refills from the current chair list. Reversing the order
    /// would wipe the data SetPlayers just wrote.
    /// </summary>
    public void CUT_FOR_SEAT()
    {
        Reset();
        UpdateTableCallback();
    }
    /// <summary>
    /// Dealing reuses the cut-for-seat path, so seats are cleared and rebuilt from the chair list
    /// at the start of dealing too.
    /// </summary>
    public void DEALING()
    {
        CUT_FOR_SEAT();
    }
    /// <summary>
    /// Moves the turn highlight before testing isSelfTurn, because isSelfTurn reads the isTurn
    /// flags that SetPlayerTurn sets. On the local player's turn, the extra-timer sound stops and
    /// the turn sound starts. If the auto-drop toggle is checked, the game is dropped at once. On
    /// anyone else's turn, both sounds are stopped.
    /// </summary>
    public void FINISH_PLAYER_TURN()
    {
        SetPlayerTurn();

        if (isSelfTurn())
        {
            KpSoundManager.Instance.Play_AS_Extra_Timer(false);
            KpSoundManager.Instance.Play_AS_Turn(true);
            if (GamePlayObj.buttonStats.toggleBoxAutoDrop.isCheck)
            {
                GamePlayObj.DropGame(false);
            }
        }
        else
        {
            KpSoundManager.Instance.Play_AS_Turn(false);
            KpSoundManager.Instance.Play_AS_Extra_Timer(false);
        }
    }

    public void GAME_RESULT()
    {

    }
    /// <summary>
    /// Stops the timer animation for every seated player whose meld has arrived, per
    /// isMeldCardReceived in the table response. Seats with no recordId, or with no matching player
    /// model, are left running.
    /// </summary>
    public void MELD_CARD_RECEIVED()
    {
        foreach (Player player in PlayerList)
        {
            if (player != null && player.recordId != null)
            {
                GameTableResponse.PlayerModel playerModel = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.FindPlayerByRecordId(player.recordId);
                if (playerModel != null)
                {
                    if (playerModel.isMeldCardReceived)
                    {
                        player.StopAnimationAndCoroutine();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Refreshes the turn highlight, then plays the extra-timer sound only when the local player
    /// holds the turn. Otherwise it silences both the turn and extra-timer sounds.
    /// </summary>
    public void PLAYER_EXTRA_TIME()
    {
        SetPlayerTurn();

        if (isSelfTurn())
        {
            KpSoundManager.Instance.Play_AS_Extra_Timer(true);
        }
        else
        {
            KpSoundManager.Instance.Play_AS_Turn(false);
            KpSoundManager.Instance.Play_AS_Extra_Timer(false);
        }

    }
    public void POOL_GAME_SCORE_BOARD()
    {
    }

    public void LEAVE_TABLE()
    {
    }
    public void PLAYER_REMOVED()
    {
    }
    /// <summary>
    /// After a rejoin, restores the turn highlight only when the live game status is "PlayerTurn"
    /// and the turn player carries an access token. The seat holding that token is found by
    /// GetPlayerByRecordId.
    /// </summary>
    public void EXISTING_PLAYER_REJOIN_TABLE()
    {
        GameTableResponse.PlayerModel changeTurnPlayer = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetTurnPlayer();
        if (GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.gameStatus != null && GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.gameStatus.Equals("PlayerTurn") && changeTurnPlayer != null && changeTurnPlayer.userDetails != null && changeTurnPlayer.userDetails.access_token != null)
        {
            Player foundPlayer = GetPlayerByRecordId(changeTurnPlayer.userDetails.access_token);
            foundPlayer.SetTurn();
        }
    }
    public void CARD_PICKED()
    {
        var turnPlayer = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetTurnPlayer();
    }
    /// <summary>
    /// Delegates to DropPlayer, which marks the player named as the current event's player as
    /// dropped.
    /// </summary>
    public void DROP()
    {
        GamePlayObj.PlayerContainerObj.DropPlayer();
    }
    /// <summary>
    /// While the game is still in "PlayerTurn", this only refreshes the turn highlight. Otherwise
    /// every seated player's animation is stopped. Players whose meld has not yet been received
    /// then get PlayerDeclareEvent. For example, with three seated players where one has already
    /// sent melds, the other two show the declare event.
    /// </summary>
    public void REQUEST_MELD_CARD()
    {
        if (GamePlayObj.GameTableObj.GameTableResponse.responsePacket.liveGame.gameStatus.Equals("PlayerTurn"))
        {
            SetPlayerTurn();
        }
        else
        {
            foreach (Player player in PlayerList)
            {
                if (player != null && player.recordId != null)
                {
                    player.StopAnimationAndCoroutine();
                    GameTableResponse.PlayerModel playerModel = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.FindPlayerByRecordId(player.recordId);
                    if (playerModel != null)
                    {
                        if (!playerModel.isMeldCardReceived)
                        {
                            player.PlayerDeclareEvent();
                        }
                    }
                }
            }
        }
    }
    public void GROUP_IN_HAND_CARDS()
    {
    }
    public void MANUAL_REQUEST_FOR_TABLE_DATA()
    {
    }

    public void TOGGLE_AUTO_PLAY()
    {
    }
    public void DECK_RE_SHUFFLE()
    {
    }

    public void MELD_CARD_DECLARE()
    {
    }
    public void PLAYER_DISCONNECTED()
    {
    }

    /// <summary>
    /// Finds the sender's and receiver's seats by matching ids with recordId, taking the first
    /// match each. If the sender is not seated, nothing is shown. Otherwise the sender's bubble
    /// appears only for a broadcast, or when the local player is the sender or the receiver.
    /// </summary>
    public void CHAT_MSG(ChatMsgResponse chatMsgResponse)
    {
        Player senderPlayer = null;
        Player receiverPlayer = null;
        foreach (Player player in PlayerList)
        {
            if (player != null && player.recordId != null)
            {
                if (chatMsgResponse.responsePacket.senderId.Equals(player.recordId))
                {
                    senderPlayer = player;
                    break;
                }
            }
        }
        foreach (Player player in PlayerList)
        {
            if (player != null && player.recordId != null)
            {
                if (chatMsgResponse.responsePacket.receiverId.Equals(player.recordId))
                {
                    receiverPlayer = player;
                    break;
                }
            }
        }
        if (senderPlayer != null)
        {
            if (chatMsgResponse.responsePacket.sendToAll || (senderPlayer != null && senderPlayer.recordId.Equals(KpGlobalData.Get_Self_RecordId())) || (receiverPlayer != null && receiverPlayer.recordId.Equals(KpGlobalData.Get_Self_RecordId())))
            {
                senderPlayer.TxtBuble.gameObject.SetActive(true);
                senderPlayer.TxtBuble.TxtMsg.text = chatMsgResponse.responsePacket.msg;
                // Schedules the bubble to hide after the delay of 3 passed to ExecuteAfterTime,
                // hosted on this container's GameObject. A newer message from the same sender
                // inside that window is still hidden by the earlier timer.
                KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 3, (obj) =>
                {
                    senderPlayer.TxtBuble.gameObject.SetActive(false);
                });
            }
        }
    }

    /// <summary>
    /// Uses the same sender, receiver and visibility rules as CHAT_MSG. A broadcast animates one
    /// gift to each active seated player. A direct gift animates only to the receiver's seat, using
    /// slot 0.
    /// </summary>
    public void GIFT_MSG(GiftMsgResponse giftMsgResponse)
    {

        Player senderPlayer = null;
        Player receiverPlayer = null;
        foreach (Player player in PlayerList)
        {
            if (player != null && player.recordId != null)
            {
                if (giftMsgResponse.responsePacket.senderId.Equals(player.recordId))
                {
                    senderPlayer = player;
                    break;
                }
            }
        }
        foreach (Player player in PlayerList)
        {
            if (player != null && player.recordId != null)
            {
                if (giftMsgResponse.responsePacket.receiverId.Equals(player.recordId))
                {
                    receiverPlayer = player;
                    break;
                }
            }
        }
        if (senderPlayer != null)
        {
            if (giftMsgResponse.responsePacket.sendToAll || (senderPlayer != null && senderPlayer.recordId.Equals(KpGlobalData.Get_Self_RecordId())) || (receiverPlayer != null && receiverPlayer.recordId.Equals(KpGlobalData.Get_Self_RecordId())))
            {
                if (giftMsgResponse.responsePacket.sendToAll)
                {
                    // Passes the PlayerList index as the slot, so each recipient's animation owns
                    // its own ArrGiftImage and ArrGiftGifImage entry. For example, recipients at
                    // indexes 0, 2 and 3 use slots 0, 2 and 3. The gift sound is tied to slot 0
                    // only.
                    for (int i = 0; i < PlayerList.Count; i++)
                    {
                        Player player = PlayerList[i];
                        if (player != null && player.recordId != null && player.isplayeractive)
                        {
                            SetGiftAnim(player, senderPlayer, giftMsgResponse, i);
                        }
                    }
                }
                else
                {
                    SetGiftAnim(receiverPlayer, senderPlayer, giftMsgResponse, 0);
                }
            }
        }
    }

    /// <summary>
    /// Runs one gift animation in nested callbacks. First the static image downloads and flies from
    /// the sender to the receiver. Then the GIF downloads and plays in place of the static image.
    /// Finally, after a delay, the image flies to the receiver's badge, which keeps the gift
    /// sprite. The temporary GameObject hosts the downloads and carries the slot number in its
    /// name.
    /// </summary>
    public void SetGiftAnim(Player receiverPlayer, Player senderPlayer, GiftMsgResponse giftMsgResponse, int index)
    {
        GameObject gameObj = new GameObject("gif_" + index);
        KpCommon_Mono_Functions kpCommon_Mono_Functions = new KpCommon_Mono_Functions();
        kpCommon_Mono_Functions.DownloadImage_With_Url(gameObj, ImageBaseUrl + giftMsgResponse.responsePacket.img, ImageBaseUrl + giftMsgResponse.responsePacket.img,
        (sprite) =>
        {

            // Recovers the slot from the temporary object's name. For example, "gif_3" splits on
            // '_' into "gif" and "3", and the last part parses to 3.
            string[] parts = gameObj.name.Split(new char[] { '_' });
            int newIndex = int.Parse(parts[parts.Length - 1]);
            var giftImage = ArrGiftImage[newIndex];
            giftImage.gameObject.SetActive(true);
            // Sets the built-in gift icon first, so the slot still shows an image when the
            // download returns a null sprite.
            giftImage.sprite = KpCommon_Mono_Functions.LoadIcon("gift_icon");
            if (sprite != null) giftImage.sprite = sprite;
            receiverPlayer.giftMoveAnim.ImgCard_For_Anim = giftImage;
            // Flies the static image from the sender's giftAnimPosition to the receiver's. The GIF
            // stage starts only when this move completes.
            receiverPlayer.giftMoveAnim.Start_GiftMove_Anim(senderPlayer.giftAnimPosition.transform.position, receiverPlayer.giftAnimPosition.transform.position, () =>
            {
                giftImage.gameObject.SetActive(false);
                UniGifImage gifImage = ArrGiftGifImage[newIndex];
                // Places the GIF where the static image landed and clears its frames, so stale
                // frames from an earlier gift are not shown.
                gifImage.transform.position = giftImage.transform.position;
                gifImage.m_gifTextureList = new List<UniGif.GifTexture>();
                new KpCommon_Mono_Functions().Download_Gif_Image_With_Url(gameObj, ImageBaseUrl + giftMsgResponse.responsePacket.gif_img, ImageBaseUrl + giftMsgResponse.responsePacket.gif_img,
                (gifTextures, url) =>
                {
                    // Destroys the temporary download host once the GIF result arrives, whether or
                    // not any frames came back.
                    Destroy(gameObj);
                    if (gifImage != null)
                    {
                        // A null or empty frame list skips the GIF stage. The static image goes
                        // straight to the badge instead.
                        if (gifTextures != null && gifTextures.Count > 0)
                        {
                            gifImage.gameObject.SetActive(true);
                            gifImage.m_gifTextureList = new List<UniGif.GifTexture>();
                            foreach (UniGif.GifTexture m_GifTexture in gifTextures)
                            {
                                gifImage.m_gifTextureList.Add(m_GifTexture);
                            }

                            // Stops any running playback and marks the image Ready before Play, so
                            // playback restarts with the frames just copied in.
                            gifImage.Stop();
                            gifImage.nowState = UniGifImage.State.Ready;
                            gifImage.Play();

                            // Only slot 0 plays the gift sound, so a broadcast produces one sound
                            // rather than one per recipient. When the cached entry is missing or
                            // has no audioSource, the sound is only downloaded into a new
                            // GameObject, and the callback here plays nothing.
                            if (newIndex == 0)
                            {
                                CachedAudio cachedAudio = AudioCacheUtils.GetCachedAudio(ImageBaseUrl + giftMsgResponse.responsePacket.gift_sound);
                                if (cachedAudio == null || cachedAudio.audioSource == null)
                                {
                                    new KpCommon_Mono_Functions().Download_Audio_With_Url(new GameObject("AudioN " + newIndex), ImageBaseUrl + giftMsgResponse.responsePacket.gift_sound, ImageBaseUrl + giftMsgResponse.responsePacket.gift_sound, (audioSource, pUrl) =>
                                    {
                                    });
                                }
                                else
                                {
                                    KpChatAndGiftManager.Instance.PlaySound(cachedAudio.audioSource);
                                }
                            }

                            // After the delay of 5, this destroys the object handed to the
                            // callback. It then flies the static image from its current spot to
                            // the receiver's badge. On arrival it hides the GIF, copies the gift
                            // sprite onto the badge and stops the gift sound.
                            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 5, kpObj =>
                            {
                                Destroy(kpObj);
                                    receiverPlayer.giftMoveAnim.Start_GiftMove_Anim(giftImage.transform.position, receiverPlayer.giftBadge.transform.position, () =>
                                {
                                    gifImage.gameObject.SetActive(false);
                                    receiverPlayer.giftBadge.sprite = giftImage.sprite;
                                    KpChatAndGiftManager.Instance.StopSound();
                                });
                            });
                        }
                        else
                        {
                            receiverPlayer.giftMoveAnim.Start_GiftMove_Anim(giftImage.transform.position, receiverPlayer.giftBadge.transform.position, () =>
                            {
                                gifImage.gameObject.SetActive(false);
                                receiverPlayer.giftBadge.sprite = giftImage.sprite;
                                KpChatAndGiftManager.Instance.StopSound();
                            });
                        }
                    }
                });
            });
        });
    }

    /// <summary>
    /// Assigns server chairs to seat views so that the local player's chair comes first in the
    /// rotated order. Chairs are walked from the local player's chair to the end, then from the
    /// start up to it, and each is sorted by chairStateEnum into seated, empty ("NONE") or blocked
    /// ("NOT_AVAILABLE"). The resulting order is all seated chairs, then all empty ones, then all
    /// blocked ones, and that order is mapped onto PlayerList positions.
    /// </summary>
    public void SetPlayers(List<GameTableResponse.Chair> pChairs)
    {
        // Stays 0 when the local username is not in any chair, so the chairs then keep their
        // server order with no rotation.
        int selfChairIndex = 0;
        for (var i = 0; i < pChairs.Count; i++)
        {
            GameTableResponse.Chair chair = pChairs[i];
            if (chair != null && chair.player != null && chair.player.userDetails != null && chair.player.userDetails.username.Equals(KpGlobalData.PlayerInfoData.responsePacket.username))
            {
                selfChairIndex = i;
                break;
            }
        }
        List<GameTableResponse.Chair> newChair = new List<GameTableResponse.Chair>();
        List<GameTableResponse.Chair> seatedPlayerList = new List<GameTableResponse.Chair>();
        List<GameTableResponse.Chair> emptyList = new List<GameTableResponse.Chair>();
        List<GameTableResponse.Chair> blockedList = new List<GameTableResponse.Chair>();
        List<GameTableResponse.Chair> topHalfChairs = new List<GameTableResponse.Chair>();
        for (var i = selfChairIndex; i < pChairs.Count; i++)
        {
            GameTableResponse.Chair chair = pChairs[i];
            if (chair.chairStateEnum.Equals("NONE"))
            {
                emptyList.Add(chair);
            }
            else if (chair.chairStateEnum.Equals("NOT_AVAILABLE"))
            {
                blockedList.Add(chair);
            }
            else
            {
                seatedPlayerList.Add(chair);
            }
        }

        // Collects the chairs before the local one in descending index order; Reverse then puts
        // them back in ascending order. For example, with six chairs and the local player at index
        // 2, the first loop takes 2, 3, 4 and 5. The reversed list holds 0 and 1, giving 2, 3, 4,
        // 5, 0, 1 before the state grouping.
        for (var i = selfChairIndex - 1; i >= 0; i--)
        {
            GameTableResponse.Chair chair = pChairs[i];
            topHalfChairs.Add(chair);
        }
        topHalfChairs.Reverse();

        for (var i = 0; i < topHalfChairs.Count; i++)
        {
            GameTableResponse.Chair chair = topHalfChairs[i];
            if (chair.chairStateEnum.Equals("NONE"))
            {
                emptyList.Add(chair);
            }
            else if (chair.chairStateEnum.Equals("NOT_AVAILABLE"))
            {
                blockedList.Add(chair);
            }
            else
            {
                seatedPlayerList.Add(chair);
            }
        }

        // Seated chairs go first, so occupied chairs take the lowest positions and therefore the
        // seats the table below places them in.
        for (var i = 0; i < seatedPlayerList.Count; i++)
        {
            GameTableResponse.Chair chair = seatedPlayerList[i];
            newChair.Add(chair);
        }
        for (var i = 0; i < emptyList.Count; i++)
        {
            GameTableResponse.Chair chair = emptyList[i];
            newChair.Add(chair);
        }
        for (var i = 0; i < blockedList.Count; i++)
        {
            GameTableResponse.Chair chair = blockedList[i];
            newChair.Add(chair);
        }

        // Maps each position in the ordered list to a seat, based on how many chairs are seated.
        // With 3 seated chairs, positions 0, 1 and 2 go to seats 0, 2 and 3. The empty chairs at
        // positions 3, 4 and 5 go to seats 4, 1 and 5. Every position from 5 upward lands on seat
        // 5.
        for (var i = 0; i < newChair.Count; i++)
        {
            GameTableResponse.Chair chair = newChair[i];
            Player foundPlayer;
            // Counts of 1 and 2 share one seat table, and counts of 3 and 4 share another. For 1
            // or 2 seated chairs, the second chair goes to seat 3; for 3 or 4, it goes to seat 2.
            if (seatedPlayerList.Count == 1)
            {
                switch (i)
                {
                    case 0:
                        foundPlayer = PlayerList[0];
                        break;
                    case 1:
                        foundPlayer = PlayerList[3];
                        break;
                    case 2:
                        foundPlayer = PlayerList[2];
                        break;
                    case 3:
                        foundPlayer = PlayerList[4];
                        break;
                    case 4:
                        foundPlayer = PlayerList[1];
                        break;
                    default:
                        foundPlayer = PlayerList[5];
                        break;
                }
            }
            else if (seatedPlayerList.Count == 2)
            {
                switch (i)
                {
                    case 0:
                        foundPlayer = PlayerList[0];
                        break;
                    case 1:
                        foundPlayer = PlayerList[3];
                        break;
                    case 2:
                        foundPlayer = PlayerList[2];
                        break;
                    case 3:
                        foundPlayer = PlayerList[4];
                        break;
                    case 4:
                        foundPlayer = PlayerList[1];
                        break;
                    default:
                        foundPlayer = PlayerList[5];
                        break;
                }
            }
            else if (seatedPlayerList.Count == 3)
            {
                switch (i)
                {
                    case 0:
                        foundPlayer = PlayerList[0];
                        break;
                    case 1:
                        foundPlayer = PlayerList[2];
                        break;
                    case 2:
                        foundPlayer = PlayerList[3];
                        break;
                    case 3:
                        foundPlayer = PlayerList[4];
                        break;
                    case 4:
                        foundPlayer = PlayerList[1];
                        break;
                    default:
                        foundPlayer = PlayerList[5];
                        break;
                }
            }
            else if (seatedPlayerList.Count == 4)
            {
                switch (i)
                {
                    case 0:
                        foundPlayer = PlayerList[0];
                        break;
                    case 1:
                        foundPlayer = PlayerList[2];
                        break;
                    case 2:
                        foundPlayer = PlayerList[3];
                        break;
                    case 3:
                        foundPlayer = PlayerList[4];
                        break;
                    case 4:
                        foundPlayer = PlayerList[1];
                        break;
                    default:
                        foundPlayer = PlayerList[5];
                        break;
                }
            }
            else if (seatedPlayerList.Count == 5)
            {
                // With five or six seated chairs, positions map straight onto seats 0 to 5.
                switch (i)
                {
                    case 0:
                        foundPlayer = PlayerList[0];
                        break;
                    case 1:
                        foundPlayer = PlayerList[1];
                        break;
                    case 2:
                        foundPlayer = PlayerList[2];
                        break;
                    case 3:
                        foundPlayer = PlayerList[3];
                        break;
                    case 4:
                        foundPlayer = PlayerList[4];
                        break;
                    default:
                        foundPlayer = PlayerList[5];
                        break;
                }
            }
            else if (seatedPlayerList.Count == 6)
            {
                switch (i)
                {
                    case 0:
                        foundPlayer = PlayerList[0];
                        break;
                    case 1:
                        foundPlayer = PlayerList[1];
                        break;
                    case 2:
                        foundPlayer = PlayerList[2];
                        break;
                    case 3:
                        foundPlayer = PlayerList[3];
                        break;
                    case 4:
                        foundPlayer = PlayerList[4];
                        break;
                    default:
                        foundPlayer = PlayerList[5];
                        break;
                }
            }
            else
            {
                // With no seated chairs, or more than six, every chair maps to seat 0. Each
                // SetInfo call overwrites the previous one, so seat 0 ends with the last chair in
                // the list.
                foundPlayer = PlayerList[0];
            }
            foundPlayer.SetInfo(chair);
        }
    }
    /// <summary>
    /// Stops every seat's timer animation first, so only the new turn holder can show one. The seat
    /// whose recordId equals the turn player's access token gets SetTurn, and every other seat gets
    /// EndTurn. GetTurnPlayer must return a player with userDetails.
    /// </summary>
    private void SetPlayerTurn()
    {
        ResetPlayersFillBar();

        var newTurnPlayer = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetTurnPlayer();
        foreach (Player player in PlayerList)
        {
            if (player.recordId != null && player.recordId.Equals(newTurnPlayer.userDetails.access_token))
            {
                player.SetTurn();
            }
            else
            {
                player.EndTurn();
            }

        }
    }

    /// <summary>
    /// Reads the isTurn flags, so the answer is only current after SetPlayerTurn or SetTurn has run
    /// for this event. It returns true when any seat that holds the turn carries the local access
    /// token.
    /// </summary>
    public bool isSelfTurn()
    {
        string selfPlayerAccesToken = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        foreach (Player player in PlayerList)
        {
            if (player.isTurn && player.recordId.Equals(selfPlayerAccesToken))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Uses the current event's player rather than the turn player, so the seat marked as dropped
    /// is the one named by the event.
    /// </summary>
    public void DropPlayer()
    {
        GameTableResponse.PlayerModel changeTurnPlayer = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetCurrentEventPlayer();
        Player foundPlayer = GetPlayerByRecordId(changeTurnPlayer.userDetails.access_token);
        foundPlayer.Drop();
    }
    public void ResetPlayersFillBar()
    {
        foreach (Player player in PlayerList)
        {
            player.StopAnimationAndCoroutine();
        }
    }
    /// <summary>
    /// Matches against the displayed user name text, not a server id, and returns the first
    /// matching seat or null.
    /// </summary>
    public Player GetPlayerByUserName(string pUserName)
    {
        foreach (Player player in PlayerList)
        {
            if (player.tvUserName.text.Equals(pUserName))
            {
                return player;
            }
        }
        return null;
    }
    /// <summary>
    /// Returns the first seat whose recordId equals the given token, or null when no seat holds it.
    /// Seats with a null recordId are skipped.
    /// </summary>
    public Player GetPlayerByRecordId(string pRecordId)
    {
        foreach (Player player in PlayerList)
        {
            if (player.recordId != null && player.recordId.Equals(pRecordId))
            {
                return player;
            }
        }
        return null;
    }
    /// <summary>
    /// Finds the seat holding the local player's access token, or returns null when the local
    /// player is not seated.
    /// </summary>
    public Player Get_Self_Player()
    {
        string selfPlayerAccesToken = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        foreach (Player player in PlayerList)
        {
            if (player.recordId != null && player.recordId.Equals(selfPlayerAccesToken))
            {
                return player;
            }
        }

        return null;
    }

    /// <summary>
    /// Sets every seat's score text to "0", skipping seats with no score Text component.
    /// </summary>
    public void ResetScore()
    {
        foreach (Player player in PlayerList)
        {
            Text scoreText = player.txtScore;
            print("Score : " + scoreText);
            if (scoreText != null)
            {
                player.txtScore.text = "0";
            }
        }
    }
    /// <summary>
    /// Calls Show before clearing each seat, so the container is visible whenever seats are rebuilt
    /// after a reset.
    /// </summary>
    public void Reset()
    {
        Show();
        foreach (Player player in PlayerList)
        {
            player.Reset();
        }
    }

}
