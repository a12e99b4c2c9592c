/*
 * Drives the dashboard's game filter bar. Toggles for play mode (Cash, Blind, Practice,
 * Tournament), game type (Points, Pool, Deals), player count, pool variant and deal count each
 * write one public selection field and then call showGameList. showGameList reads those fields on
 * dashboard_MobileObj to switch between the tournament view and the game list, refresh the list,
 * set the header titles and show the matching filter groups. Start sets the defaults before it
 * wires the listeners, and the clear button resets only the three count filters.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static KpConstants;
using Assets.Scripts;

public class GameSelectionContainer : KpBaseMono
{
    public Dashboard_Mobile dashboard_MobileObj;

    public Toggle toggleCash, togglePractice, toggleTournament; 
    public Toggle toggleBlind;
    public Toggle togglePoint, togglePool, toggleDeal;
    public ToggleGroup toggleGroupPlayers;
    public ToggleGroup toggleGroupPoolGame;
    public ToggleGroup toggleGroupDealGame;

    public Toggle togglePlayer2, togglePlayer4, togglePlayer6;
    public Toggle togglePool101, togglePool201;
    public Toggle toggleDeal2, toggleDeal4, toggleDeal6;

    public Button btnClearFilters;

    /// <summary>
    /// Holds "Cash", "Practice" or "Tournament". showGameList branches on this value, and any other
    /// value makes showGameList do nothing.
    /// </summary>
    public string selectedCashOrPracticeOrTournament;
    /// <summary>
    /// Holds "Points", "Pool" or "Deals". It only picks the header titles and which filter groups
    /// are shown.
    /// </summary>
    public string selectedPointsOrPoolOrDeal;
    /// <summary>
    /// Player count, pool variant and deal count are kept as strings. They hold "-1" after
    /// ResetAllGameFilters, which the clear button calls, so "-1" marks a cleared filter.
    /// </summary>
    public string selectedPlayerCount;
    public string selectedPoolGame;
    public string selectedDealsCount;
    /// <summary>
    /// Is 1 only when the Blind toggle chose the cash mode; the Cash, Practice and Tournament
    /// handlers each set it to 0.
    /// </summary>
    public int BlindGame;

    public GameObject cashPracticeTournamentContainerObj;
    
    void Start()
    {
        // The reset runs first, so the deal count starts at "-1", and then the player count and
        // pool variant are overwritten with their defaults of "6" and "101".
        ResetAllGameFilters();
        selectedPointsOrPoolOrDeal = "Points";
        selectedPoolGame = "101";
        // These isOn assignments run before any listener is added, so no handler or showGameList
        // call fires for the defaults.
        togglePoint.isOn = true;
        toggleBlind.isOn = true;
        selectedCashOrPracticeOrTournament = "Cash";
        BlindGame = 1;
        selectedPlayerCount = "6";

        toggleCash.onValueChanged.AddListener((arg) => {
            KpSoundManager.Instance.Play_AS_Click();
            // Every handler ignores arg false, which a toggle reports when it is switched off, so
            // only the newly selected toggle updates state; the click sound still plays for both.
            if (arg)
            {
                selectedCashOrPracticeOrTournament = "Cash";
                BlindGame = 0;
                showGameList();
            }
        });

        // Blind shares the "Cash" mode with the cash toggle and differs from it only by setting
        // BlindGame to 1.
        toggleBlind.onValueChanged.AddListener((arg) => {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                selectedCashOrPracticeOrTournament = "Cash";
                BlindGame = 1;
                showGameList();
            }
        });

        togglePractice.onValueChanged.AddListener((arg) => {
            KpSoundManager.Instance.Play_AS_Click();
            if(arg)
            {
                selectedCashOrPracticeOrTournament = "Practice";
                BlindGame = 0;
                showGameList();
            }
        });

        // The tournament handler leaves the mode string to SelectTournament, which also shows the
        // tournament view.
        toggleTournament.onValueChanged.AddListener((arg) => {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                BlindGame = 0;
                SelectTournament();
            }
        });

        togglePoint.onValueChanged.AddListener((arg) => {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                selectedPointsOrPoolOrDeal = "Points";
                showGameList();
            }
        });

        togglePool.onValueChanged.AddListener((arg) => {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                selectedPointsOrPoolOrDeal = "Pool";
                showGameList();
            }
        });

        toggleDeal.onValueChanged.AddListener((arg) => {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                selectedPointsOrPoolOrDeal = "Deals";
                showGameList();
            }
        });

        togglePlayer2.onValueChanged.AddListener((arg) =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                selectedPlayerCount = "2";
                showGameList();
            }
        });

        togglePlayer4.onValueChanged.AddListener((arg) =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                selectedPlayerCount = "4";
                showGameList();
            }
        });

        togglePlayer6.onValueChanged.AddListener((arg) =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                selectedPlayerCount = "6";
                showGameList();
            }
        });

        toggleDeal2.onValueChanged.AddListener((arg) =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                // Picking a deal count forces the matching player count. Turning on togglePlayer2
                // fires its listener, which sets selectedPlayerCount to "2" and refreshes, and
                // then this handler refreshes again. The Deal4 and Deal6 handlers do the same with
                // 4 and 6.
                togglePlayer2.isOn = true;
                selectedDealsCount = "2";
                showGameList();
            }
        });

        toggleDeal4.onValueChanged.AddListener((arg) =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                togglePlayer4.isOn = true;
                selectedDealsCount = "4";
                showGameList();
            }
        });

        toggleDeal6.onValueChanged.AddListener((arg) =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                togglePlayer6.isOn = true;
                selectedDealsCount = "6";
                showGameList();
            }
        });

        togglePool101.onValueChanged.AddListener((arg) =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                selectedPoolGame = "101";
                showGameList();
            }
        });

        togglePool201.onValueChanged.AddListener((arg) =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            if (arg)
            {
                selectedPoolGame = "201";
                showGameList();
            }
        });

        btnClearFilters.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            // Turning the groups off makes each toggle report false, which the handlers ignore, so
            // the filters are reset explicitly afterwards. The mode and the game type stay as they
            // were.
            toggleGroupPlayers.SetAllTogglesOff();
            toggleGroupPoolGame.SetAllTogglesOff();
            toggleGroupDealGame.SetAllTogglesOff();
            ResetAllGameFilters();
            showGameList();
        });
    }

    /// <summary>
    /// This is also called from the menu. If the tournament toggle was off, setting isOn fires its
    /// listener, which sets BlindGame to 0 and re-enters this method before the outer call
    /// finishes, so the list is shown twice.
    /// </summary>
    public void SelectTournament()
    {
        toggleTournament.isOn = true;
        selectedCashOrPracticeOrTournament = "Tournament";

        showGameList();
       
    }
    
    void ResetAllGameFilters()
    {
        selectedPlayerCount = "-1";
        selectedPoolGame = "-1";
        selectedDealsCount = "-1";
    }

    /// <summary>
    /// Shows either the tournament view or the game list, based on the mode. For Cash and Practice
    /// it refreshes the list, then sets the header titles and reveals the filter groups for the
    /// game type. Example: Practice with Pool hides the deal group, shows the players and pool
    /// groups, and uses the pool titles.
    /// </summary>
    public void showGameList()
    {
        if (selectedCashOrPracticeOrTournament.Equals("Tournament"))
        {
            dashboard_MobileObj.tournamentsContainerObj.SetActive(true);
            dashboard_MobileObj.gameListContainerObj.Hide(false);
        }
        else if (selectedCashOrPracticeOrTournament.Equals("Practice") || selectedCashOrPracticeOrTournament.Equals("Cash"))
        {
            dashboard_MobileObj.tournamentsContainerObj.SetActive(false);
            dashboard_MobileObj.gameListContainerObj.Show();

            // All optional groups are hidden first, so each branch below only turns on its own
            // groups; the players group stays visible for every game type.
            toggleGroupDealGame.gameObject.SetActive(false);
            toggleGroupPoolGame.gameObject.SetActive(false);
            toggleGroupPlayers.gameObject.SetActive(true);

            dashboard_MobileObj.gameListContainerObj.UpdateGameList();
            if (selectedPointsOrPoolOrDeal.Equals("Points"))
            {
                dashboard_MobileObj.gameListHeaderObj.UpdateTitlesForPointRummy();
            }
            else if (selectedPointsOrPoolOrDeal.Equals("Pool"))
            {
                dashboard_MobileObj.gameListHeaderObj.UpdateTitlesForPoolRummy();
                toggleGroupPoolGame.gameObject.SetActive(true);
            }
            else if (selectedPointsOrPoolOrDeal.Equals("Deals"))
            {
                dashboard_MobileObj.gameListHeaderObj.UpdateTitlesForDealRummy();
                toggleGroupDealGame.gameObject.SetActive(true);
                toggleGroupPlayers.gameObject.SetActive(true);
            }
        }                
    }
    
    /// <summary>
    /// These helpers act on the container that the dashboard holds as gameSelectionContainerObj,
    /// not directly on this instance. Each one recolors the first Text found under the toggle.
    /// </summary>
    public void ChangeTextColor()
    {
        dashboard_MobileObj.gameSelectionContainerObj.togglePoint.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;
        dashboard_MobileObj.gameSelectionContainerObj.togglePool.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;
        dashboard_MobileObj.gameSelectionContainerObj.toggleDeal.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;

    }
    /// <summary>
    /// Hides all three filter groups; showGameList turns the players group back on for Cash and
    /// Practice.
    /// </summary>
    public void ShowAndHideGameType()
    {
        dashboard_MobileObj.gameSelectionContainerObj.toggleGroupPlayers.gameObject.SetActive(false);
        dashboard_MobileObj.gameSelectionContainerObj.toggleGroupPoolGame.gameObject.SetActive(false);
        dashboard_MobileObj.gameSelectionContainerObj.toggleGroupDealGame.gameObject.SetActive(false);
    }

    public void PlayerTextChange()
    {
        dashboard_MobileObj.gameSelectionContainerObj.togglePlayer2.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;
        dashboard_MobileObj.gameSelectionContainerObj.togglePlayer4.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;
        dashboard_MobileObj.gameSelectionContainerObj.togglePlayer6.GetComponentInChildren<Text>().color = KpConstants.Colors.TOGGLE_PLAYER_TEXT_COLOR;
    }
}
