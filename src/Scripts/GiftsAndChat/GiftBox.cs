/*
 * Presents the gift catalogue as a table and sends the chosen gift. Each enable takes the item
 * list from the shared chat-and-gift manager, and fetches it first when that list is empty. Start
 * registers the cell prefab and reloads the table, and each cell downloads its picture. Picking a
 * row builds a gift request from the item, the current table and the sender and receiver ids,
 * sends it through the server manager and closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Toggle = UnityEngine.UI.Toggle;


public class GiftBox : KpBaseMono, Assets.Scripts.TableView.ITableViewDataSource, Assets.Scripts.TableView.ITableViewDelegate
{
    /// <summary>
    /// Both ids go into the request as they stand when a row is picked; they start empty.
    /// </summary>
    public string SenderId = "";
    public string ReceiverId = "";

    /// <summary>
    /// After OnEnable this refers to the manager's own list rather than a copy, so later changes to
    /// that list show up here.
    /// </summary>
    List<GiftItemListResponse.GiftItem> giftItems = new List<GiftItemListResponse.GiftItem>();

    public GamePlay GamePlayObj;

    public Assets.Scripts.TableView.TableView tableView;
    Rect cellRect;

    public Toggle ToggleSendToAll;

    public Button BtnClosed;

    // Start is called before the first frame update
    void Start()
    {
        SetTableViewDelegate(this, tableView);
        var obj = RegisterTableViewCell(tableView, "GiftItemCell", "GiftCell");

        cellRect = obj.GetComponent<RectTransform>().rect;

        DelayReloadTable(tableView);

        BtnClosed.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
        });
    }

    public Assets.Scripts.TableView.TableViewCell CellForRowInTableView(Assets.Scripts.TableView.TableView tableView, int row)
    {
        Assets.Scripts.TableView.TableViewCell c = tableView.ReusableCellForRow("GiftItemCell", row);

        GiftCell cell = (GiftCell)c;

        GiftItemListResponse.GiftItem giftItem = giftItems[row];

        cell.txtChips.text = giftItem.chips;

        string url = "https://gifts.example/admin/uploads/" + giftItem.img;
        // A download starts each time a cell is requested; a null sprite leaves whatever image the
        // reused cell already shows.
        new KpCommon_Mono_Functions().DownloadImage_With_Url(gameObject, url, url, (sprite) =>
        {
            if (sprite != null)
            {
                cell.img.sprite = sprite;
            }
        });

        return cell;
    }

    public int NumberOfRowsInTableView(Assets.Scripts.TableView.TableView tableView)
    {
        return giftItems.Count;
    }

    public float SizeForRowInTableView(Assets.Scripts.TableView.TableView tableView, int row)
    {
        return Random.Range(cellRect.height, cellRect.height);
    }

    public void TableViewDidHighlightCellForRow(Assets.Scripts.TableView.TableView tableView, int row)
    {
    }

    public void TableViewDidSelectCellForRow(Assets.Scripts.TableView.TableView tableView, int row)
    {
        GiftItemListResponse.GiftItem giftItem = giftItems[row];
        GiftMsgRequest obj = new GiftMsgRequest();
        obj.GIFT_ID = giftItem.id;
        obj.GIFT_CHIPS = giftItem.chips;
        obj.GIFT_IMG = giftItem.img;
        obj.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        obj.GAME_TYPE = GamePlayObj.GameDetails.gameType;
        obj.TABLE_ID = GamePlayObj.TableId;
        obj.RECEIVER_ID = ReceiverId;
        obj.SENDER_ID = SenderId;
        obj.SEND_TO_ALL = ToggleSendToAll.isOn;

        obj.GIFT_GIF_IMG = giftItem.gif_img;
        obj.GIFT_SOUND = giftItem.gift_sound;
        KpServerManager.Instance.GiftMsgRequest(obj);

        gameObject.SetActive(false);
    }


    private void OnEnable()
    {
        // With items already loaded, this branch starts the image and audio downloads but does not
        // reload the table itself; otherwise the table reloads once the fetch callback has filled
        // the list.
        if (KpChatAndGiftManager.Instance.GiftItemList.Count > 0)
        {
            giftItems = KpChatAndGiftManager.Instance.GiftItemList;
            KpChatAndGiftManager.Instance.DownloadGiftImages();
            KpChatAndGiftManager.Instance.DownloadGiftAudio();
        }
        else
        {
            KpChatAndGiftManager.Instance.FetchGiftItems(() =>
            {
                giftItems = KpChatAndGiftManager.Instance.GiftItemList;
                DelayReloadTable(tableView);
            });
        }
    }
}
