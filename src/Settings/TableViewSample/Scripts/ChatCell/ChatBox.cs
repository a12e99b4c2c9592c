/*
 * Chat popup that lists chat items in a table view and sends a chat request with either typed text
 * or a tapped list item. OnEnable, which Unity runs before Start, takes the item list from
 * KpChatAndGiftManager or fetches it and then reloads the table. Start registers the cell
 * prototype, records its size and wires the buttons. Both send paths fill the request from the
 * same SenderId, ReceiverId and sendToAll fields, then hide the popup and clear the input.
 */
using UnityEngine;
using Assets.Scripts.TableView;
using System.Collections.Generic;
using UnityEngine.UI;

public class ChatBox : KpBaseMono, ITableViewDataSource, ITableViewDelegate
{
    public string SenderId = "";
    public string ReceiverId = "";
    /// <summary>
    /// Once OnEnable assigns it, this refers to the manager's own list instance.
    /// </summary>
    List<ChatItemListResponse.ChatItem> chatItems = new List<ChatItemListResponse.ChatItem>();

	public GamePlay GamePlayObj;
	public TableView tableView;
	private Rect cellRect;

    public Button BtnSend;
    public InputField IFMsg;
    public Button BtnClosed;

    public bool sendToAll = false;
	void Start()
	{
	    this.SetTableViewDelegate(this, this.tableView);
	    var cell = this.RegisterTableViewCell(this.tableView, "ChatItemCell", "ChatCell");
	    // The prototype's rect gives the height used for every row.
	    cellRect = cell.GetComponent<RectTransform>().rect;

	    this.DelayReloadTable(this.tableView);

        BtnSend.onClick.AddListener(() => {
            // Empty input sends nothing and leaves the popup open.
            if(IFMsg.text.Length > 0){
                ChatMsgRequest chatMsgRequest = new ChatMsgRequest();
                chatMsgRequest.MESSSAGE = IFMsg.text;
                chatMsgRequest.MESSSAGE_ID = IFMsg.text;
                chatMsgRequest.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
                chatMsgRequest.GAME_TYPE = GamePlayObj.GameDetails.gameType;
                chatMsgRequest.TABLE_ID = GamePlayObj.TableId;
                chatMsgRequest.SENDER_ID = SenderId;
                chatMsgRequest.RECEIVER_ID = ReceiverId;
                chatMsgRequest.SEND_TO_ALL = sendToAll;
                KpServerManager.Instance.ChatMsgRequest(chatMsgRequest);
                gameObject.SetActive(false);
                IFMsg.text = "";
            }
        });

        BtnClosed.onClick.AddListener(() => {
            gameObject.SetActive(false);
        });
	}

	#region << ITableViewDataSource >>
	public TableViewCell CellForRowInTableView(TableView tableView, int row)
	{  
		var ChatItemCell =
			tableView.ReusableCellForRow ("ChatItemCell", row) as ChatCell;
	    ChatItemCell.txtMsg.text = (chatItems[row].text);

		return ChatItemCell;
	}

	public int NumberOfRowsInTableView(TableView tableView)
	{
		return this.chatItems.Count;
	}

	public float SizeForRowInTableView(TableView tableView, int row)
	{
		// Both bounds equal the prototype height, so each row gets exactly that height.
		return UnityEngine.Random.Range(this.cellRect.height, this.cellRect.height);
	}
	#endregion

	#region << ITableViewDelegate >>

	public void TableViewDidHighlightCellForRow(TableView tableView, int row)
	{
	}

	public void TableViewDidSelectCellForRow(TableView tableView, int row)
	{
        // A tapped row sends that item's own text and id; the typed input is not used but is still
        // cleared.
        var chatMsg = this.chatItems[row];
        ChatMsgRequest chatMsgRequest = new ChatMsgRequest();
        chatMsgRequest.MESSSAGE = chatMsg.text;
        chatMsgRequest.MESSSAGE_ID = chatMsg.id;
        chatMsgRequest.USER_ID = KpGlobalData.PlayerInfoData.responsePacket.access_token;
        chatMsgRequest.GAME_TYPE = GamePlayObj.GameDetails.gameType;
        chatMsgRequest.TABLE_ID = GamePlayObj.TableId;
        chatMsgRequest.SENDER_ID = SenderId;
        chatMsgRequest.RECEIVER_ID = ReceiverId;
        chatMsgRequest.SEND_TO_ALL = sendToAll;
        KpServerManager.Instance.ChatMsgRequest(chatMsgRequest);
        gameObject.SetActive(false);
        IFMsg.text = "";
	}

	#endregion

	void OnEnable()
	{
        // A cached list is used as it is; otherwise the fetch callback assigns the list and
        // reloads the table once it arrives.
        if(KpChatAndGiftManager.Instance.ChatItemList.Count > 0)
        {
            chatItems = KpChatAndGiftManager.Instance.ChatItemList;
        }else
        {
            KpChatAndGiftManager.Instance.FetchChatItems(() => {
                chatItems = KpChatAndGiftManager.Instance.ChatItemList;
                this.DelayReloadTable(this.tableView);
            });
        }
    }
}
