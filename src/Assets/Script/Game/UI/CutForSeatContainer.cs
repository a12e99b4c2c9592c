/*
 * Runs the cut-for-seat reveal: PlayAnimation gives each active player's card its model from the
 * table response and notes the winner, then plays the distribution clip and shows, then hides, a
 * win message on a chain of timers. PlayDistributeCutForSeatCardAnim_Finished makes the winner's
 * card glow. Reset stops the animator and clears the winner so the next round starts fresh.
 */
using System.Collections.Generic;
using UnityEngine;

public class CutForSeatContainer : BaseGame {
    public List<Card> CutForSeatCards;

    public Animator Animator;
    /// <summary>
    /// Kept until Reset. PlayAnimation overwrites it only when some active player is flagged as
    /// winner, and if several are flagged, the last one in PlayerList wins.
    /// </summary>
    Player cutForSeatWinner;

    private void Start()
    {
        // Disabled at start so no clip runs until PlayCutForSeatCardAnim turns it on.
        Animator.enabled = false;
    }
    public void PlayAnimation() {
        Hide_All_Cards();

        List<Player> PlayerList = GamePlayObj.PlayerContainerObj.PlayerList;
        for (int i = 0; i < PlayerList.Count; i++) {
            Player _player = PlayerList[i];
            if (_player.isplayeractive) {
                GameTableResponse.PlayerModel playerModel = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.FindPlayerByRecordId(_player.recordId);
                _player.CutForSeatCard.SetCardModel(playerModel.cutForSeatCard);
                _player.CutForSeatCard.Show();

                if (playerModel.isCutForSeatWinner) {
                    cutForSeatWinner = _player;
                }
            }
        }

        // The timers nest: the clip starts at 0.1 s, the message appears at about 1.1 s and is
        // hidden at about 5.1 s after the call. Each callback destroys the timer object it is
        // handed.
        KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 0.1f, delegate (KpCommon_Mono_Functions kpObj) {
            Destroy(kpObj);
            PlayCutForSeatCardAnim();
            // The winner's name is read here, 0.1 s after the loop. With no winner the message is
            // empty, and the self check below replaces the name with YOU.
            string message = cutForSeatWinner != null ? cutForSeatWinner.tvUserName.text.ToUpper() + " won the toss and will play first." : "";
            if (cutForSeatWinner != null && cutForSeatWinner.recordId.Equals(KpGlobalData.Get_Self_RecordId())) {
                message = "YOU  won the toss and will play first.";
            }
            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1f, delegate (KpCommon_Mono_Functions showMsgTimer) {
                Destroy(showMsgTimer);
                GamePlayObj.InfoMsgObj.Show_With_Msg(message);
                KpCommon_Mono_Functions.ExecuteAfterTime(gameObject,4f, delegate (KpCommon_Mono_Functions hideMsgTimer) {
                    Destroy(hideMsgTimer);
                    GamePlayObj.InfoMsgObj.Hide();
                });
            });
        });
    }
    void PlayCutForSeatCardAnim() {
        Animator.enabled = true;
        Animator.Play("DistributeCutForSeatCard");
    }

    public void PlayDistributeCutForSeatCardAnim_Finished() {
        if (cutForSeatWinner != null)
            cutForSeatWinner.CutForSeatCard.StartGlowAnim();
    }

    public void StopAnim() {
        Animator.enabled = false;
    }

    public void Hide_All_Cards() {
        for (int i = 0; i < CutForSeatCards.Count; i++) {
            CutForSeatCards[i].Hide();
        }
    }
    public void Reset() {
        StopAnim();
        Hide();
        cutForSeatWinner = null;
    }
}
