/*
 * Shows the dashboard's side menu as a table view of fixed entries and routes a tapped entry by
 * its title. Start wires the close buttons, registers the MenuCell template, whose height becomes
 * the height of every row, and fills the list. Each cell reports taps back through
 * MenuClickCallback to OpenView. Joined Games opens a new joined-games view under the dashboard,
 * Logout asks for confirmation and then logs out, and any other title opens the dashboard's web
 * view.
 */
using KpSceneManager;
using System;
using System.Collections.Generic;
using Assets.Scripts.TableView;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using Assets.Scripts;

public class MenuContainer : BaseDashboard, ITableViewDataSource, ITableViewDelegate
{
    public Dashboard_Mobile dashboard_MobileObj;

    public Button btnClose1;
    public Button btnClose2;
    public TableView tableView;

    /// <summary>
    /// The row order in the table is the order in which SetMenuData adds entries.
    /// </summary>
    List<MenuModel> menuList = new List<MenuModel>();

    Rect cellRect = new Rect();

    void Start()
    {

        btnClose1.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            Hide();
        });

        btnClose2.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            Hide();
        });
        SetTableViewDelegate(this, tableView);
        // The registered template's rect is kept in cellRect, and its height is used as the size
        // of every row.
        cellRect =
            (RegisterTableViewCell(tableView, "MenuCell", "MenuCell"))
                .GetComponent<RectTransform>().rect;
        RegisterTableViewCell(tableView, "MenuCell", "MenuCell");
        // A delayed reload is queued before the data exists; SetMenuData reloads again once the
        // ten entries are in.
        DelayReloadTable(tableView);

        SetMenuData();
    }

    void SetMenuData()
    {

        // Titles double as routing keys: OpenView compares the cell text exactly, so renaming an
        // entry changes where it leads.
        MenuModel menuModel = new MenuModel
        {
            title = "Profile",
            image = "icon_menu_user"
        };
        menuList.Add(menuModel);

        menuModel = new MenuModel
        {
            title = "Transactions",
            image = "icon_menu_tournament"
        };
        menuList.Add(menuModel);

        menuModel = new MenuModel
        {
            title = "Add Cash",
            image = "icon_menu_invite"
        };
        menuList.Add(menuModel);

        menuModel = new MenuModel
        {
            title = "Withdraw",
            image = "withdraw_icon"
        };
        menuList.Add(menuModel);

        menuModel = new MenuModel
        {
            title = "Settings",
            image = "icon_menu_game_tracker"
        };
        menuList.Add(menuModel);

        menuModel = new MenuModel
        {
            title = "Joined Games",
            image = "joingame_icon"
        };
        menuList.Add(menuModel);

        menuModel = new MenuModel
        {
            title = "Invite Friend",
            image = "icon_menu_invite"
        };
        menuList.Add(menuModel);

        menuModel = new MenuModel
        {
            title = "Promotion",
            image = "icon_menu_promotion"
        };
        menuList.Add(menuModel);

        menuModel = new MenuModel
        {
            title = "Help",
            image = "icon_menu_help"
        };
        menuList.Add(menuModel);

        menuModel = new MenuModel
        {
            title = "Logout",
            image = "icon_menu_logout"
        };
        menuList.Add(menuModel);

        tableView.ReloadData();
    }

    public TableViewCell CellForRowInTableView(TableView tableView, int row)
    {
        // Cells are reused, so the title, the callback and the row index are reassigned on every
        // call.
        MenuCell cell = tableView.ReusableCellForRow("MenuCell", row) as MenuCell;
        cell.tvTitle.text = menuList[row].title;
        cell.menuClickCallback = MenuClickCallback;
        cell.selectedIndex = row;

        return cell;
    }

    public int NumberOfRowsInTableView(TableView tableView)
    {
        return menuList.Count;
    }

    public float SizeForRowInTableView(TableView tableView, int row)
    {
        // Both bounds are equal, so this returns cellRect.height; for example, a 120-unit template
        // gives 120 for each row.
        return UnityEngine.Random.Range(cellRect.height, cellRect.height);
    }

    public void TableViewDidHighlightCellForRow(TableView tableView, int row)
    {
    }

    public void TableViewDidSelectCellForRow(TableView tableView, int row)
    {
    }

    void MenuClickCallback(MenuCell menuCell)
    {
        OpenView(menuCell.tvTitle.text);
    }

    void OpenView(string value)
    {
        if (value.Equals("Joined Games"))
        {
            Hide();
            // The new view is parented to the dashboard and its scale is reset to 1, because
            // SetParent keeps world scale by default.
            var joinedGameContainerPrefab = Instantiate(KpCommon_Mono_Functions.LoadPrefab("MyGameContainer"));
            joinedGameContainerPrefab.transform.SetParent(dashboard_MobileObj.transform);
            joinedGameContainerPrefab.transform.localScale = new Vector3(1, 1, 1);
            RectTransform rt = joinedGameContainerPrefab.transform.GetComponent<RectTransform>();
            rt.offsetMin = new Vector2(0, 0);
            rt.offsetMax = new Vector2(1, 1);
            rt.pivot = new Vector2(0.5f, 0.5f);
            MyJoinedGame myJoinedGame = joinedGameContainerPrefab.GetComponent<MyJoinedGame>();
            // The dashboard reference is set right after Instantiate, before the new view's Start
            // runs and uses it to fetch its list.
            myJoinedGame.dashboard_MobileObj = dashboard_MobileObj;
            myJoinedGame.Show();
        }
        else if(value.Equals("Tournaments"))
        {
            dashboard_MobileObj.gameSelectionContainerObj.SelectTournament();
            Hide();
        }
        else if (value.Equals("Logout"))
        {
            Logout();
        }
        else
        {
            // Titles without their own branch, such as Profile or Settings, hide the menu and pass
            // the title as the web view's first argument.
            Hide();
            dashboard_MobileObj.WebContainer.ShowWebView(value, "", false);
        }
    }

    public void Logout()
    {
        var alertView = KpCommon_Mono_Functions.CreateAlert(dashboard_MobileObj.transform);
        alertView.Show("Yes","Cancel", "Are you sure you want to logout from the game?", () =>
        {
            alertView.Hide(true);
            // Player info and stored prefs are cleared only when the logout request calls back;
            // choosing Cancel just closes the alert.
            KpServerManager.Instance.SFSLogoutRequest(() =>
            {

                KpGlobalData.PlayerInfoData = null;
                KpPrefs.clearAllData();

                // On the four listed native platforms, the login scene replaces all loaded scenes;
                // any other device type calls the page's OnAppExit script through
                // Application.ExternalEval.
                if (KpCommon_Functions.GetDeviceType().Equals("UNITY_IOS") ||
                    KpCommon_Functions.GetDeviceType().Equals("UNITY_ANDROID") ||
                    KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_OSX") ||
                    KpCommon_Functions.GetDeviceType().Equals("UNITY_STANDALONE_WIN"))
                {
                    KpSceneLoader sceneLoader = new KpSceneLoader();
                    sceneLoader.GotoScene_Sync(KpSceneLoader.LoginSignUp, Kp_SCENE_LOAD_MODE.LoadSceneSingle);
                }
                else
                {
                    Application.ExternalEval("OnAppExit()");
                }
            }, true);
        }, () =>
        {
            alertView.Hide(true);
        });
    }
}
