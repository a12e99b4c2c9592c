/*
 * Runs the in-game navigation drawer. Start sets the refresh label from the game type and the
 * player's own chair status, then wires each drawer button. Six of the seven buttons call
 * Hide(true), and all of them play a click sound. The settings, info and report buttons open
 * prefab popups under the shared popup canvas. The last deal and scoreboard buttons send server
 * requests. Their callbacks pass a successful response to the game play object, or show an alert
 * with the server's message.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayNavigation : BaseGame
{
    public Button BtnCloseLeftDrawer;
    public Button btnSetting;
    public Button btnRefresh;
    public Button btnInfo;
    public Button btnReport;
    public Button btnLastDeal;
    public Button btnScoreBoard;

    public Text tvRefreshTable;

    public GameObject navigationController;


    // Start is called before the first frame update
    void Start()
    {



        // Tournament tables always read Refresh. Otherwise the label reads Refresh only when the
        // player on the self chair has status PLAYING. A null self chair falls through to Switch.
        if (KpGlobalData.GameType.Equals("Tournament"))
        {
            tvRefreshTable.text = "Refresh Game Table";
        }
        else
        {

            var self_Chair = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.tableChairList.GetSelfChairModel();
            if (self_Chair != null)
            {
                if (self_Chair.player.playerStatus.Equals("PLAYING"))
                {
                    tvRefreshTable.text = "Refresh Game Table";
                }
                else
                {
                    tvRefreshTable.text = "Switch Game Table";
                }
            }
            else
            {
                tvRefreshTable.text = "Switch Game Table";
            }
        }


        BtnCloseLeftDrawer.onClick.AddListener(() => {
            Hide(true);
            KpSoundManager.Instance.Play_AS_Click();
        });

        btnSetting.onClick.AddListener(() => {
            KpSoundManager.Instance.Play_AS_Click();

            // The popup is cloned from a loaded prefab and reparented to the popup canvas. The
            // same steps repeat for the info and report popups.
            var panelObj = Instantiate(KpCommon_Mono_Functions.LoadPrefab("Panel-setting"));
            SettingContainer obj = panelObj.GetComponent<SettingContainer>();

            obj.transform.SetParent(GamePlayObj.Canvas_For_PopupContainerObj.transform);
            // SetParent keeps world position by default, which rescales the child, so local scale
            // is reset to one afterwards. The offsets and pivot then place the popup relative to
            // its anchors.
            obj.transform.localScale = new Vector3(1, 1, 1);
            RectTransform transformPopup = obj.transform.GetComponent<RectTransform>();
            transformPopup.offsetMin = new Vector2(0, 0);
            transformPopup.offsetMax = new Vector2(1, 1);
            transformPopup.pivot = new Vector2(0.5f, 0.5f);


            // This uses world-space positions: the settings content lines up horizontally with the
            // navigation controller and vertically with the refresh button.
            obj.settingGameObject.transform.position = new Vector2(navigationController.transform.position.x, btnRefresh.transform.position.y);

            // Settings is the only button that never calls Hide(true), so the drawer stays as it
            // is behind the popup.
            obj.Show();
        });
        btnRefresh.onClick.AddListener(() => {
            Hide(true);
            KpSoundManager.Instance.Play_AS_Click();
            GamePlayObj.RefreshORSwitchTable();
        });

        btnInfo.onClick.AddListener(() => {
            Hide(true);
            KpSoundManager.Instance.Play_AS_Click();
            var panelObj = Instantiate(KpCommon_Mono_Functions.LoadPrefab("Panel-game-info"));
            GameInfo obj = panelObj.GetComponent<GameInfo>();

            obj.transform.SetParent(GamePlayObj.Canvas_For_PopupContainerObj.transform);
            obj.transform.localScale = new Vector3(1, 1, 1);
            RectTransform transformPopup = obj.transform.GetComponent<RectTransform>();
            transformPopup.offsetMin = new Vector2(0, 0);
            transformPopup.offsetMax = new Vector2(1, 1);
            transformPopup.pivot = new Vector2(0.5f, 0.5f);

            // This tournament check reads GameDetails.gameType rather than the global game type
            // used in Start. For tournaments, the details come from the table response's
            // gameDetail.
            if (GamePlayObj.GameDetails.gameType.Equals("Tournament"))
            {
                obj.gameDetails = GamePlayObj.GameTableObj.GameTableResponse.responsePacket.gameDetail;

            }
            else
            {
                obj.gameDetails = GamePlayObj.GameDetails;
            }
            obj.gamePlay = GamePlayObj;
            obj.Show();
        });
        btnReport.onClick.AddListener(() => {
            Hide(true);
            KpSoundManager.Instance.Play_AS_Click();

            var panelObj = Instantiate(KpCommon_Mono_Functions.LoadPrefab("Panel-report-a-problem"));
            ReportAProblem obj = panelObj.GetComponent<ReportAProblem>();

            obj.transform.SetParent(GamePlayObj.Canvas_For_PopupContainerObj.transform);
            obj.transform.localScale = new Vector3(1, 1, 1);
            RectTransform transformPopup = obj.transform.GetComponent<RectTransform>();
            transformPopup.offsetMin = new Vector2(0, 0);
            transformPopup.offsetMax = new Vector2(1, 1);
            transformPopup.pivot = new Vector2(0.5f, 0.5f);

            obj.Show();
        });
        btnLastDeal.onClick.AddListener(() =>
        {
            KpSoundManager.Instance.Play_AS_Click();
            Hide(true);
            // Without a table id no request is sent, and the click only hides the drawer and plays
            // the sound.
            if (!string.IsNullOrEmpty(GamePlayObj.TableId))
            {
                var obj = new LastDealRequest();
                // The USER_ID field carries the player's access token, and the scoreboard request
                // below does the same.
                obj.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
                obj.gametype = GamePlayObj.GameDetails.gameType;
                obj.TABLE_ID = GamePlayObj.TableId;

                KpServerManager.Instance.LastDealRequest(obj,
                    (arg) =>
                  {
                      // Success is the string "0". Any other code shows an Ok alert with the
                      // server message, and the alert hides itself when Ok is pressed.
                      if (arg.errorCode == "0")
                      {
                          GamePlayObj.LAST_GAME_RESULT(arg);
                      }
                      else
                      {
                          var alertView = KpCommon_Mono_Functions.CreateAlert(GamePlayObj.Canvas_For_PopupContainerObj.transform);
                          alertView.Show("Ok", arg.message, () =>
                          {
                              alertView.Hide(true);
                          });
                      }

                  });
            }

        });
        btnScoreBoard.onClick.AddListener(() =>
        {
            Hide(true);
            KpSoundManager.Instance.Play_AS_Click();

            var obj = new ScoreBoardRequest();
            obj.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
            obj.GAME_TYPE = GamePlayObj.GameDetails.gameType;
            obj.TABLE_ID = GamePlayObj.TableId;

            KpServerManager.Instance.ScoreBoardRequest(obj,
                (arg) =>
              {
                  if (arg.errorCode == "0")
                  {
                      // Points rummy responses go to the point scoreboard handler; every other
                      // game type goes to SCORE_BOARD.
                      if (arg.responsePacket.isPointsRummy)
                      {
                          GamePlayObj.SCORE_BOARD_POINT(arg);
                      }
                      else
                      {
                          GamePlayObj.SCORE_BOARD(arg);
                      }
                  }
                  else
                  {
                      var alertView = KpCommon_Mono_Functions.CreateAlert(GamePlayObj.Canvas_For_PopupContainerObj.transform);
                      alertView.Show("Ok", arg.message, () =>
                      {
                          alertView.Hide(true);
                      });
                  }

              });
        });
    }
}
