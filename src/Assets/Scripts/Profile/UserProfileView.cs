/*
 * Profile popup whose buttons hide it and pass its sender and receiver ids to the gift box or chat
 * box before showing that box.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserProfileView : BaseGame
{
	public Text TxtUserName;
	public Text TxtPracticeChips;
	public Text TxtRealChips;
	public Text TxtClubLevel;
	public Image ImgClubLevel;
	public Image ImgProfilePic;

	public Button BtnSendGift;
	public Button BtnSendMsg;
	public Button BtnClose;

	public Text TxtEmail;
	public Text TxtPhone;
	public Text TxtState;
	public Text TxtHandsWon;

	public string SenderId = "";
	public string ReceiverId = "";

	void Start()
	{
		BtnSendGift.onClick.AddListener(() => {
			Hide(false);
            // The ids and the cleared send-to-all toggle are set before activation, so the gift
            // box already holds them when it opens.
            GamePlayObj.giftBox.SenderId = SenderId;
            GamePlayObj.giftBox.ReceiverId = ReceiverId;
            GamePlayObj.giftBox.ToggleSendToAll.isOn = false;
            GamePlayObj.giftBox.gameObject.SetActive(true);
		});

		BtnSendMsg.onClick.AddListener(() => {
			Hide(false);
			GamePlayObj.chatBox.SenderId = SenderId;
			GamePlayObj.chatBox.ReceiverId = ReceiverId;
			GamePlayObj.chatBox.gameObject.SetActive(true);
		});

		BtnClose.onClick.AddListener(() => {
			Hide(false);
		});
	}
}
