/*
 * Shows the open-deck cards from the GameTableResponse field in a grid, or a placeholder text when
 * there are none. Start wires both close buttons and fills the grid once, so the field must be set
 * before Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DiscardedCards : BaseGame
{
    public Button BtnClose;
    public Button btnCloseSmall;
    public GridLayoutGroup gridLayoutGroup;
	public GameObject emptyGameObject;
    public GameTableResponse GameTableResponse = new GameTableResponse();
    void Start()
    {
        BtnClose.onClick.AddListener(() => {
            Hide(true);
        });

        btnCloseSmall.onClick.AddListener(() => {
            Hide(true);
        });
        UpdateCardListForPlayer();
    }

    private void UpdateCardListForPlayer()
    {
        List<GameTableResponse.CardModel> cards = new List<GameTableResponse.CardModel>();
        // Without a response packet or live game the list stays empty, so the placeholder is
        // shown.
        if(GameTableResponse.responsePacket != null && GameTableResponse.responsePacket.liveGame != null)
        {
            cards = GameTableResponse.responsePacket.liveGame.gameCards.openDeckExpose;
        }        
        Populate(cards);
    }

    void Populate(List<GameTableResponse.CardModel> cards)
    {
        for (int i = 0; i < gridLayoutGroup.transform.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so the child count stays fixed during
            // this loop.
            Destroy(gridLayoutGroup.transform.GetChild(i).gameObject);
        }
        // Detaching now removes the old cards from the layout before the new ones are added.
        gridLayoutGroup.transform.DetachChildren();
		
		if (cards.Count > 0) {
		    emptyGameObject.SetActive(false);
		} else {
		    emptyGameObject.SetActive(true);
		    emptyGameObject.GetComponentInChildren<Text>().text = "No card discarded";
		}
	    
		for (int i = 0; i < cards.Count; i++)
        {
            var c = Card.Create();
            c.IsSelected = false;
            c.IsClickable = false;
            c.BtnCard.transform.localScale = new Vector3(0.65f, 0.65f, 1);
            c.SetCardModel(cards[i]);
            c.transform.SetParent(gridLayoutGroup.transform, false);
        }
    }
}
