/*
 * Wires the dashboard footer buttons. Each one plays the click sound, then opens a named page in
 * the dashboard's web container or, for the menu button, shows the menu container.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;

public class DashboardFooter : BaseDashboard
{
    /// <summary>
    /// Must be assigned in the scene, because every handler reaches the web container and the menu
    /// container through it.
    /// </summary>
    public Dashboard_Mobile dashboard_MobileObj;

    public Button btnNotification;
    public Button btnAddCash, btnLobby, btnInviteFriend, btnMenu;

    private void Start()
    {
        btnNotification.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            dashboard_MobileObj.WebContainer.ShowWebView("NOTIFICATION", "", false);
        });
        btnAddCash.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            dashboard_MobileObj.WebContainer.ShowWebView("Add Cash", "", false);
        });
        // The lobby button opens the "SUPPORT" web view, not a lobby screen.
        btnLobby.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            dashboard_MobileObj.WebContainer.ShowWebView("SUPPORT", "", false);
        });
        btnInviteFriend.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            dashboard_MobileObj.WebContainer.ShowWebView("Invite Friend", "", false);
        });
        btnMenu.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();

            dashboard_MobileObj.menuContainerObj.Show();
        });
    }
}
