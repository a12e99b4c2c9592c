/*
 * Drives a slider-based picker over a list of game entries. The caller hands in a filtered list
 * through UpdateGameData, which recolors the game-type toggle labels on the dashboard's selection
 * container, stores the list, selects its first entry and rebuilds one marker per entry under the
 * values container. Entry i sits at slider position i + 0.5, with maxValue equal to the entry
 * count, so the minus and plus buttons step the position by one and the end-of-drag handler rounds
 * a free position back to the nearest entry. UpdatePoint is the one place that moves the
 * selection, keeping the isSelected flags, slider position, point value label and entry fee label
 * in step. Play Now looks up the flagged entry and passes it to the dashboard's lobby play
 * callback; an empty list or a missing selection switches the panel to its no-games state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;

public class SliderGameList : MonoBehaviour
{
    /// <summary>
    /// Source of the selection state read throughout: the Cash/Practice mode, the Points/Pool/Deals
    /// sub-type, and the player, pool and deal choices. It also holds the toggles whose labels are
    /// recolored and the lobby play callback that receives the chosen entry.
    /// </summary>
    [SerializeField] public Dashboard_Mobile dashboard_MobileObj;
    [SerializeField] public Button btnMinus;
    [SerializeField] public Button btnPlus;
    [SerializeField] public Button btnPlayNow;
    [SerializeField] public Slider sliderObj;
    /// <summary>
    /// Raises EndDrag with the slider value when a drag finishes; Start subscribes EndSlider to it,
    /// so a released drag snaps to an entry.
    /// </summary>
    [SerializeField] public SliderDrag sliderDrag;
    [SerializeField] public Text txtPointValue;
    [SerializeField] public Text txtEntryFee;

    /// <summary>
    /// Parent of the per-entry markers that UpdateSlider clears and rebuilds on every non-empty
    /// list update.
    /// </summary>
    [SerializeField] public GameObject sliderGameValuesContainer;
    /// <summary>
    /// Template cloned once per entry; each clone is activated explicitly, so the template itself
    /// can stay inactive in the scene.
    /// </summary>
    [SerializeField] public GameObject valueObject;
    /// <summary>
    /// Message shown in place of the slider when there is nothing to pick; its child text is set in
    /// Start.
    /// </summary>
    [SerializeField] public GameObject NoAvailableGames;

    [SerializeField] public GameObject sliderParent;
    [SerializeField] public GameObject entryFeeContainer;
    [SerializeField] public GameObject pointValueContainer;


    /// <summary>
    /// Entries currently offered on the slider, in slider order, with index i at slider value i +
    /// 0.5. UpdateGameData assigns the caller's list object itself, so isSelected changes made here
    /// land on the caller's entries.
    /// </summary>
    private List<GameListResponse.ResponsePacket> sliderGameValueList = new List<GameListResponse.ResponsePacket>();

    private bool isFirstTimeLoading = true;
    void Start()
    {
        // Text for the no-games state that HideOptions switches on.
        NoAvailableGames.GetComponentInChildren<Text>().text = "No Active Games";
        // EndSlider is the only path that turns a free drag position back into a selected entry.
        sliderDrag.EndDrag += EndSlider;
        btnMinus.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            // The slider rests at i + 0.5 for the selected entry i, so subtracting 0.5 and then 1
            // gives the previous index. At 2.5 this is 1.0, so index 1; on the first entry at 0.5
            // it gives -1 and the press does nothing.
            int index = (int)(sliderObj.value - 0.5 - 1);

            if (index >= 0)
            {
                UpdatePoint(index);
            }
        });

        btnPlus.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            // Same mapping one step forward: at 0.5 the result is 1. On the last entry the result
            // equals Count and the press is ignored.
            int index = (int)(sliderObj.value - 0.5 + 1);

            if (index < sliderGameValueList.Count)
            {
                UpdatePoint(index);
            }
        });


        btnPlayNow.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            // Takes the first entry flagged isSelected; UpdatePoint leaves at most one flag set,
            // so this is the entry the slider shows.
            int selectedIndex = -1;

            for (int i = 0; i < sliderGameValueList.Count; i++)
            {
                if (sliderGameValueList[i].isSelected)
                {
                    selectedIndex = i;
                    break;
                }
            }

            GameListResponse.ResponsePacket responsePacketObj = null;

            if (selectedIndex > -1)
            {
                responsePacketObj = sliderGameValueList[selectedIndex];
                dashboard_MobileObj.Lobby_PlayButtonCallback(sliderGameValueList[selectedIndex]);
            }
            else
            {
                // With no flagged entry, the panel falls back to its no-games state instead of
                // starting a game.
                HideOptions();
            }

            // Collects profile fields for this press. The entry-specific fields are added only
            // when an entry was found, and the point value is turned into a string by
            // concatenation.
            IDictionary<string, string> profileEventData = new Dictionary<string, string>();
            profileEventData.Add("USER_NAME", KpGlobalData.PlayerInfoData.responsePacket.username);
            profileEventData.Add("GAME_TYPE", dashboard_MobileObj.gameSelectionContainerObj.selectedCashOrPracticeOrTournament);
            profileEventData.Add("GAME_SUB_TYPE", "Points");

            if (responsePacketObj != null)
            {
                profileEventData.Add("ENTRY FEE", responsePacketObj.entryFee);
                profileEventData.Add("SEAT", responsePacketObj.seats);
                profileEventData.Add("POINT VALUE", "" + responsePacketObj.pointValue);
                profileEventData.Add("TITLE", responsePacketObj.gameTitle);
                profileEventData.Add("GAME_ID", responsePacketObj.token);
            }
        });

    }

    /// <summary>
    /// Called with a new filtered list. It first recolors the dashboard's sub-type, player, pool
    /// and deal toggle labels to match the current selection strings, then takes over the list and
    /// selects its first entry. The strings are compared with Equals, so they must be non-null; a
    /// mode other than Cash or Practice skips all recoloring, but the list is still loaded.
    /// </summary>
    public void UpdateGameData(List<GameListResponse.ResponsePacket> filteredGameList)
    {
        // Default highlight for Cash: Points, 2 players, Pool 101 and 2 deals are checked first,
        // and the branches below narrow it to the actual choices.
        if (dashboard_MobileObj.gameSelectionContainerObj.selectedCashOrPracticeOrTournament.Equals("Cash"))
        {
            ChangeTextColor();
            dashboard_MobileObj.gameSelectionContainerObj.togglePoint.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
            dashboard_MobileObj.gameSelectionContainerObj.togglePlayer2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
            dashboard_MobileObj.gameSelectionContainerObj.togglePool101.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
            dashboard_MobileObj.gameSelectionContainerObj.toggleDeal2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;

            // Points: resets the sub-type labels, highlights Points, hides all option groups and
            // shows only the player group. It then resets the player labels so only the chosen
            // count is highlighted; Pool 101 and Deal 2 keep their default color inside hidden
            // groups.
            if (dashboard_MobileObj.gameSelectionContainerObj.selectedPointsOrPoolOrDeal.Equals("Points")) // Point
            {
                ChangeTextColor();
                dashboard_MobileObj.gameSelectionContainerObj.togglePoint.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                ShowAndHideGameType();
                dashboard_MobileObj.gameSelectionContainerObj.toggleGroupPlayers.gameObject.SetActive(true);
                PlayerTextChange();

                // A player count other than 2, 4 or 6 leaves every player label in the reset
                // color.
                if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("2")) // 2 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;

                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("4")) // 4 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer4.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("6")) // 6 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer6.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }

            } // Pool
            else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPointsOrPoolOrDeal.Equals("Pool"))
            {
                // Pool: shows both the player group and the pool game group. Pool 101 is
                // highlighted as a default before selectedPoolGame chooses between 101 and 201;
                // any other value leaves 101 highlighted.
                ChangeTextColor();
                dashboard_MobileObj.gameSelectionContainerObj.togglePool.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                ShowAndHideGameType();
                dashboard_MobileObj.gameSelectionContainerObj.toggleGroupPlayers.gameObject.SetActive(true);
                dashboard_MobileObj.gameSelectionContainerObj.toggleGroupPoolGame.gameObject.SetActive(true);
                PlayerTextChange();
                dashboard_MobileObj.gameSelectionContainerObj.togglePool101.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("2")) // 2 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("4")) // 4 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer4.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("6")) // 6 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer6.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }

                // 201 is set to the uncheck color explicitly because PlayerTextChange resets only
                // the player labels, not the pool ones.
                if (dashboard_MobileObj.gameSelectionContainerObj.selectedPoolGame.Equals("101")) // 101
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePool101.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                    dashboard_MobileObj.gameSelectionContainerObj.togglePool201.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_UNCHECK_COLOR;

                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPoolGame.Equals("201")) // 201
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePool101.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_UNCHECK_COLOR;
                    dashboard_MobileObj.gameSelectionContainerObj.togglePool201.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;

                }

            } //Deal
            else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPointsOrPoolOrDeal.Equals("Deals"))
            {
                // Deals: only the deal group is shown. DealTextChange resets the deal-count labels
                // so the default 2-deal highlight gives way to selectedDealsCount, while the
                // player and pool labels keep their defaults inside hidden groups.
                ChangeTextColor();
                dashboard_MobileObj.gameSelectionContainerObj.toggleDeal.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                ShowAndHideGameType();
                dashboard_MobileObj.gameSelectionContainerObj.toggleGroupDealGame.gameObject.SetActive(true);
                DealTextChange();
                if (dashboard_MobileObj.gameSelectionContainerObj.selectedDealsCount.Equals("2")) // 2 Deal
                {
                    dashboard_MobileObj.gameSelectionContainerObj.toggleDeal2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedDealsCount.Equals("4")) // 4 Deal
                {
                    dashboard_MobileObj.gameSelectionContainerObj.toggleDeal4.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedDealsCount.Equals("6")) // 6 Deal
                {
                    dashboard_MobileObj.gameSelectionContainerObj.toggleDeal6.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }

            }
        }
        else if (dashboard_MobileObj.gameSelectionContainerObj.selectedCashOrPracticeOrTournament.Equals("Practice"))
        {
            // Practice uses the same default highlight and the same sub-type branches as Cash. Its
            // Points branch skips ChangeTextColor, so Points keeps the check color set here.
            ChangeTextColor();
            dashboard_MobileObj.gameSelectionContainerObj.togglePoint.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
            dashboard_MobileObj.gameSelectionContainerObj.togglePlayer2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
            dashboard_MobileObj.gameSelectionContainerObj.togglePool101.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
            dashboard_MobileObj.gameSelectionContainerObj.toggleDeal2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;

            if (dashboard_MobileObj.gameSelectionContainerObj.selectedPointsOrPoolOrDeal.Equals("Points")) // Point
            {
                ShowAndHideGameType();
                dashboard_MobileObj.gameSelectionContainerObj.toggleGroupPlayers.gameObject.SetActive(true);
                PlayerTextChange();
                if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("2")) // 2 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("4")) // 4 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer4.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("6")) // 6 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer6.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }

            } // Pool
            else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPointsOrPoolOrDeal.Equals("Pool"))
            {
                ChangeTextColor();
                dashboard_MobileObj.gameSelectionContainerObj.togglePool.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                ShowAndHideGameType();
                dashboard_MobileObj.gameSelectionContainerObj.toggleGroupPlayers.gameObject.SetActive(true);
                dashboard_MobileObj.gameSelectionContainerObj.toggleGroupPoolGame.gameObject.SetActive(true);
                PlayerTextChange();
                dashboard_MobileObj.gameSelectionContainerObj.togglePool101.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("2")) // 2 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("4")) // 4 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer4.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPlayerCount.Equals("6")) // 6 Player
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePlayer6.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }

                if (dashboard_MobileObj.gameSelectionContainerObj.selectedPoolGame.Equals("101")) // 101
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePool101.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                    dashboard_MobileObj.gameSelectionContainerObj.togglePool201.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_UNCHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPoolGame.Equals("201")) // 201
                {
                    dashboard_MobileObj.gameSelectionContainerObj.togglePool101.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_UNCHECK_COLOR;
                    dashboard_MobileObj.gameSelectionContainerObj.togglePool201.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
            } //Deal
            else if (dashboard_MobileObj.gameSelectionContainerObj.selectedPointsOrPoolOrDeal.Equals("Deals"))
            {
                ChangeTextColor();
                dashboard_MobileObj.gameSelectionContainerObj.toggleDeal.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                ShowAndHideGameType();
                dashboard_MobileObj.gameSelectionContainerObj.toggleGroupDealGame.gameObject.SetActive(true);
                DealTextChange();
                if (dashboard_MobileObj.gameSelectionContainerObj.selectedDealsCount.Equals("2")) // 2 Deal
                {
                    dashboard_MobileObj.gameSelectionContainerObj.toggleDeal2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedDealsCount.Equals("4")) // 4 Deal
                {
                    dashboard_MobileObj.gameSelectionContainerObj.toggleDeal4.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
                else if (dashboard_MobileObj.gameSelectionContainerObj.selectedDealsCount.Equals("6")) // 6 Deal
                {
                    dashboard_MobileObj.gameSelectionContainerObj.toggleDeal6.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_CHECK_COLOR;
                }
            }
        }
        // Replaces the previous entries. An empty list takes the else branch below, which hides
        // Play Now, the slider and the markers.
        sliderGameValueList = filteredGameList;

        if (sliderGameValueList.Count > 0)
        {
            for (int i = 0; i < sliderGameValueList.Count; i++)
            {
                // Clears flags left over from an earlier visit so the selection starts fresh.
                sliderGameValueList[i].isSelected = false;
            }

            // Makes the picker visible. Then maxValue is set to the entry count before any
            // position is written, because Unity's Slider clamps value to its range; with 3
            // entries the max is 3 and the last entry sits at 2.5.
            ShowOptions();

            // Setting initial value
            sliderObj.maxValue = sliderGameValueList.Count;
            bool hasSelected = false;
            for (int i = 0; i < sliderGameValueList.Count; i++)
            {
                if (sliderGameValueList[i].isSelected)
                {
                    hasSelected = true;
                    sliderObj.value = i + 0.5f;
                    txtPointValue.text = sliderGameValueList[i].pointValue.ToString();
                    txtEntryFee.text = sliderGameValueList[i].getEntryFee();
                    break;
                }
            }

            // When no entry is flagged, the first one becomes the selection at slider position
            // 0.5, and its point value and entry fee fill the labels.
            if (!hasSelected)
            {
                sliderGameValueList[0].isSelected = true;
                sliderObj.value = 0.5f;
                txtPointValue.text = sliderGameValueList[0].pointValue.ToString();
                txtEntryFee.text = sliderGameValueList[0].getEntryFee();
            }

            // Markers are rebuilt after the selection so that there is exactly one per entry in
            // the new list.
            UpdateSlider();

        }
        else
        {
            HideOptions();
        }
    }
    /// <summary>
    /// Puts the Points, Pool and Deals labels back to the uncheck color; callers then recolor the
    /// one that is selected.
    /// </summary>
    public void ChangeTextColor()
    {
        dashboard_MobileObj.gameSelectionContainerObj.togglePoint.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_UNCHECK_COLOR;
        dashboard_MobileObj.gameSelectionContainerObj.togglePool.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_UNCHECK_COLOR;
        dashboard_MobileObj.gameSelectionContainerObj.toggleDeal.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_GAME_SUB_TYPE_UNCHECK_COLOR;
    }
    /// <summary>
    /// Hides all three option groups. Each branch of UpdateGameData then reactivates only the
    /// groups its sub-type uses, so a group from the previous sub-type does not stay visible.
    /// </summary>
    public void ShowAndHideGameType()
    {
        dashboard_MobileObj.gameSelectionContainerObj.toggleGroupPlayers.gameObject.SetActive(false);
        dashboard_MobileObj.gameSelectionContainerObj.toggleGroupPoolGame.gameObject.SetActive(false);
        dashboard_MobileObj.gameSelectionContainerObj.toggleGroupDealGame.gameObject.SetActive(false);
    }
    /// <summary>
    /// Resets the three player-count labels to the plain player text color, so the following branch
    /// can highlight just the selected count.
    /// </summary>
    public void PlayerTextChange()
    {
        dashboard_MobileObj.gameSelectionContainerObj.togglePlayer6.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;
        dashboard_MobileObj.gameSelectionContainerObj.togglePlayer4.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;
        dashboard_MobileObj.gameSelectionContainerObj.togglePlayer2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;
    }

    /// <summary>
    /// Sets isOn to false on all three player-count toggles, leaving none of them checked.
    /// </summary>
    public void PlayerToggleOn()
    {
        dashboard_MobileObj.gameSelectionContainerObj.togglePlayer6.isOn = false;
        dashboard_MobileObj.gameSelectionContainerObj.togglePlayer4.isOn = false;
        dashboard_MobileObj.gameSelectionContainerObj.togglePlayer2.isOn = false;
    }
    /// <summary>
    /// Deal-count counterpart of PlayerTextChange, using the same player text color for the 2, 4
    /// and 6 deal labels.
    /// </summary>
    public void DealTextChange()
    {
        dashboard_MobileObj.gameSelectionContainerObj.toggleDeal2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;
        dashboard_MobileObj.gameSelectionContainerObj.toggleDeal4.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;
        dashboard_MobileObj.gameSelectionContainerObj.toggleDeal6.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;
    }

    /// <summary>
    /// Sets isOn to false on the 2, 4 and 6 deal toggles.
    /// </summary>
    public void DealToggleOn()
    {
        dashboard_MobileObj.gameSelectionContainerObj.toggleDeal2.isOn = false;
        dashboard_MobileObj.gameSelectionContainerObj.toggleDeal4.isOn = false;
        dashboard_MobileObj.gameSelectionContainerObj.toggleDeal6.isOn = false;
    }

    /// <summary>
    /// Sets isOn to false on both pool game toggles.
    /// </summary>
    public void PoolToggleOn()
    {
        dashboard_MobileObj.gameSelectionContainerObj.togglePool101.isOn = false;
        dashboard_MobileObj.gameSelectionContainerObj.togglePool201.isOn = false;
    }

    /// <summary>
    /// Rebuilds one marker per entry. Unity defers Destroy to the end of the frame, so the children
    /// stay in place during the first loop, and GetChild(i) with the count taken beforehand reaches
    /// each old marker once.
    /// </summary>
    private void UpdateSlider()
    {
        int childCount = sliderGameValuesContainer.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Destroy(sliderGameValuesContainer.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < sliderGameValueList.Count; i++)
        {
            // Each clone is parented to the container and activated. Its text is set to the
            // entry's point value and then hidden, so only the marker object shows.
            GameObject objValue = Instantiate(valueObject, sliderGameValuesContainer.transform);
            objValue.SetActive(true);
            Text txtValue = objValue.GetComponentInChildren<Text>();
            txtValue.text = sliderGameValueList[i].pointValue.ToString();
            txtValue.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves the selection to index, which callers keep within 0 to Count-1. It clears every flag
    /// so exactly one remains set, snaps the slider to index + 0.5 and refreshes both labels. That
    /// snap keeps the button arithmetic and the EndSlider rounding aligned with entry centres.
    /// </summary>
    private void UpdatePoint(int index)
    {
        for (int i = 0; i < sliderGameValueList.Count; i++)
        {
            sliderGameValueList[i].isSelected = false;
        }

        sliderGameValueList[index].isSelected = true;
        sliderObj.value = index + 0.5f;
        txtPointValue.text = sliderGameValueList[index].pointValue.ToString();
        txtEntryFee.text = sliderGameValueList[index].getEntryFee();
    }

    /// <summary>
    /// Rounds a released drag value to the nearest entry centre: it shifts the value down by 0.5,
    /// then splits it into integer and fraction. Released at 2.3, the shifted value is 1.8 with
    /// fraction 0.8, so index 2. Released at 2.0, it is 1.5, and a fraction of exactly 0.5 stays at
    /// index 1.
    /// </summary>
    public void EndSlider(float value)
    {
        KpSoundManager.Instance.Play_AS_Click();
        value -= 0.5f;

        // The cast truncates toward zero, so a shifted value between -1 and 0 gives 0 with a
        // negative fraction, leaving index 0. Released at 0.2, the value becomes -0.3 and selects
        // the first entry.
        int valueIntPart = (int)value;
        float valueDecimalPart = value - valueIntPart;

        int index = valueIntPart;
        if (valueDecimalPart > 0.5f)
        {
            index += 1;
        }

        // A valid index is selected directly. With entries present, an index past the end is
        // clamped to the last entry.
        if (index >= 0 && index < sliderGameValueList.Count)
        {
            UpdatePoint(index);
        }
        else if (index >= sliderGameValueList.Count)
        {
            UpdatePoint(sliderGameValueList.Count - 1);
        }
    }

    /// <summary>
    /// Shows the picker for a non-empty list. The point value container appears only for Points;
    /// Practice then hides the slider, entry fee and point value containers again, leaving Play Now
    /// and the markers visible.
    /// </summary>
    private void ShowOptions()
    {
        btnPlayNow.gameObject.SetActive(true);
        sliderParent.SetActive(true);
        NoAvailableGames.SetActive(false);
        entryFeeContainer.SetActive(true);
        pointValueContainer.SetActive(false);
        sliderGameValuesContainer.gameObject.SetActive(true);
        if (dashboard_MobileObj.gameSelectionContainerObj.selectedPointsOrPoolOrDeal.Equals("Points")) // Point
        {
            pointValueContainer.SetActive(true);
        }

        if (dashboard_MobileObj.gameSelectionContainerObj.selectedCashOrPracticeOrTournament.Equals("Practice")) // Practice
        {
            sliderParent.SetActive(false);
            entryFeeContainer.gameObject.SetActive(false);
            pointValueContainer.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// No-games state: hides Play Now, the slider, its labels and the markers, and shows the
    /// NoAvailableGames message set in Start.
    /// </summary>
    private void HideOptions()
    {
        btnPlayNow.gameObject.SetActive(false);
        sliderParent.SetActive(false);
        entryFeeContainer.SetActive(false);
        pointValueContainer.SetActive(false);
        sliderGameValuesContainer.gameObject.SetActive(false);
        NoAvailableGames.SetActive(true);
    }
}
