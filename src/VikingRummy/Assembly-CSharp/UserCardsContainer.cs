using System.Collections.Generic;
using UnityEngine;

/// --> The hand : a row of CardGroupContainer , each holding Card objects
/// Used by CardsContainer (self hand at the table) and ResultCell (a player's final groups)
/// The grouping travels with the cards as CardModel.groupId (0 = first group , 1 = next ...)
public class UserCardsContainer : BaseGame
{
    public GameObject CardGroupsParent;             //holds the groups , in hand order
    public CardGroupContainer CardGroupTemplate;    //inactive template , cloned for each group

    private static readonly string[] SuitOrder = {
        KpConstants.GameSuitEnum.HEART,
        KpConstants.GameSuitEnum.CLUB,
        KpConstants.GameSuitEnum.DIAMOND,
        KpConstants.GameSuitEnum.SPADE,
        KpConstants.GameSuitEnum.JOKER
    };

    void Awake()
    {
        CardGroupTemplate.gameObject.SetActive(false);
    }

    /******************************Hand from the server *********************************/

    /// <summary>
    /// rebuild the self hand from the self player's inHandCardList (grouped by groupId)
    /// the hand shows unless the self player is out of the deal
    /// </summary>
    public void UpdateData()
    {
        tag = KpConstants.TAG.CARDS_CONTAINER_ACTIVE;
        GameTableResponse.PlayerModel selfPlayerModel = GamePlayObj.GameTableObj.GameTableResponse.Get_Self_PlayerModel();
        if (selfPlayerModel == null)
        {
            RemoveAllCards();
            return;
        }
        BuildHand(selfPlayerModel.inHandCardList, true);
        if (selfPlayerModel.playerStatus != null &&
            (selfPlayerModel.playerStatus.Equals("DROP") ||
            selfPlayerModel.playerStatus.Equals("MIDDLE_DROP") ||
            selfPlayerModel.playerStatus.Equals("WRONG_SHOW")))
        {
            Hide(false);
        }
        else
        {
            Show();
        }
    }

    /// <summary>
    /// show a player's final groups (result panel) : cards can't be clicked or dragged
    /// </summary>
    public void UpdateResultData(List<GameTableResponse.CardModel> pCards)
    {
        tag = KpConstants.TAG.CARDS_CONTAINER_IN_ACTIVE;
        BuildHand(pCards, false);
    }

    private void BuildHand(List<GameTableResponse.CardModel> pCards, bool isInteractive)
    {
        RemoveAllCards();
        if (pCards == null)
        {
            return;
        }
        List<int> groupIds = new List<int>();
        List<CardGroupContainer> groups = new List<CardGroupContainer>();
        foreach (GameTableResponse.CardModel cardModel in pCards)
        {
            if (cardModel == null || cardModel.suit == null)
            {
                continue;
            }
            int groupIndex = groupIds.IndexOf(cardModel.groupId);
            if (groupIndex == -1)
            {
                groupIds.Add(cardModel.groupId);
                groups.Add(CreateGroup());
                groupIndex = groups.Count - 1;
            }
            Card card = Card.Create();
            card.SetCardModel(cardModel);
            card.tag = KpConstants.TAG.CARD_NOT_SELECTED;
            if (!isInteractive)
            {
                card.IsClickable = false;
                DragAndDropItem dragAndDropItem = card.GetComponent<DragAndDropItem>();
                if (dragAndDropItem != null)
                {
                    dragAndDropItem.dragDisabled = true;
                }
            }
            groups[groupIndex].Add_Card(card);
        }
        ValidateAllCardGroups();
    }

    /******************************Groups *********************************/

    private List<CardGroupContainer> GetCardGroups()
    {
        List<CardGroupContainer> groups = new List<CardGroupContainer>();
        for (int i = 0; i < CardGroupsParent.transform.childCount; i++)
        {
            Transform child = CardGroupsParent.transform.GetChild(i);
            CardGroupContainer group = child.GetComponent<CardGroupContainer>();
            if (group != null && child.gameObject.activeSelf)
            {
                groups.Add(group);
            }
        }
        return groups;
    }

    /// <summary>
    /// whether the group is one of this hand's groups
    /// </summary>
    public bool IsOwnGroup(CardGroupContainer group)
    {
        return group != null && group.transform.parent == CardGroupsParent.transform && group.gameObject.activeSelf;
    }

    private CardGroupContainer CreateGroup()
    {
        CardGroupTemplate.gameObject.SetActive(false);
        CardGroupContainer group = Instantiate(CardGroupTemplate);
        group.transform.SetParent(CardGroupsParent.transform, false);
        group.transform.localScale = new Vector3(1, 1, 1);
        group.name = "CardGroup" + (GetCardGroups().Count);
        group.gameObject.SetActive(true);
        return group;
    }

    //groups that still hold a card once the given cards have left
    private int CountGroupsLeft(List<Card> leaving)
    {
        int count = 0;
        foreach (CardGroupContainer group in GetCardGroups())
        {
            foreach (Card card in group.GetCards())
            {
                if (!leaving.Contains(card))
                {
                    count++;
                    break;
                }
            }
        }
        return count;
    }

    public void DisableEmptyCardGroups()
    {
        foreach (CardGroupContainer group in GetCardGroups())
        {
            if (group.IsEmpty())
            {
                group.gameObject.SetActive(false);
                Destroy(group.gameObject);
            }
        }
    }

    public void ValidateAllCardGroups()
    {
        List<CardGroupContainer> groups = GetCardGroups();
        for (int i = 0; i < groups.Count; i++)
        {
            groups[i].name = "CardGroup" + i;
            groups[i].Validate();
        }
    }

    public CardGroupContainer Get_LastCardGroup()
    {
        List<CardGroupContainer> groups = GetCardGroups();
        if (groups.Count == 0)
        {
            return CreateGroup();
        }
        return groups[groups.Count - 1];
    }

    /// <summary>
    /// where a card added to the last group goes (beside its last card)
    /// </summary>
    public Vector3 Get_CardPosition_At_LastCardGroup()
    {
        CardGroupContainer group = Get_LastCardGroup();
        List<Card> cards = group.GetCards();
        if (cards.Count > 0)
        {
            return cards[cards.Count - 1].GetCardPosition();
        }
        return group.CardsHolder.transform.position;
    }

    /******************************Cards *********************************/

    public List<Card> GetAllCards()
    {
        List<Card> cards = new List<Card>();
        foreach (CardGroupContainer group in GetCardGroups())
        {
            cards.AddRange(group.GetCards());
        }
        return cards;
    }

    /// <summary>
    /// the hand in group order , each card carrying the index of its group as groupId (what CARD_GROUPS sends)
    /// </summary>
    public List<GameTableResponse.CardModel> GetMeldGroupCards()
    {
        List<GameTableResponse.CardModel> cardModels = new List<GameTableResponse.CardModel>();
        int groupId = 0;
        foreach (CardGroupContainer group in GetCardGroups())
        {
            List<Card> cards = group.GetCards();
            if (cards.Count == 0)
            {
                continue;
            }
            foreach (Card card in cards)
            {
                GameTableResponse.CardModel cardModel = card.cardModel.Clone();
                cardModel.groupId = groupId;
                cardModels.Add(cardModel);
            }
            groupId++;
        }
        return cardModels;
    }

    private List<Card> GetSelectedCards()
    {
        List<Card> selected = new List<Card>();
        List<Card> allCards = GetAllCards();
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag(KpConstants.TAG.CARD_SELECTED))
        {
            Card card = obj.GetComponent<Card>();
            if (card != null && allCards.Contains(card))
            {
                selected.Add(card);
            }
        }
        //in hand order
        selected.Sort((a, b) => allCards.IndexOf(a).CompareTo(allCards.IndexOf(b)));
        return selected;
    }

    /// <summary>
    /// sort the hand by suit then rank , one group per suit (printed jokers last)
    /// </summary>
    public void SortCards()
    {
        List<Card> allCards = GetAllCards();
        foreach (string suit in SuitOrder)
        {
            List<Card> suitCards = new List<Card>();
            foreach (Card card in allCards)
            {
                if (card.cardModel.suit.Equals(suit))
                {
                    suitCards.Add(card);
                }
            }
            if (suitCards.Count == 0)
            {
                continue;
            }
            suitCards.Sort((a, b) => a.cardModel.rank.CompareTo(b.cardModel.rank));
            CardGroupContainer group = CreateGroup();
            foreach (Card card in suitCards)
            {
                group.Add_Card(card);
            }
        }
        DisableEmptyCardGroups();
        ValidateAllCardGroups();
        GamePlayObj.CardsContainerObj.Send_GROUP_CARD("GROUP_IN_HAND_CARDS");
    }

    public bool IsValidForGrouping()
    {
        List<Card> selected = GetSelectedCards();
        if (selected.Count <= 1)
        {
            return false;
        }
        return CountGroupsLeft(selected) + 1 <= KpConstants.CardGroupsMaxSize.For_Card13;
    }

    /// <summary>
    /// the selected cards go into a new group at the end of the hand
    /// </summary>
    public void GroupCards()
    {
        if (!IsValidForGrouping())
        {
            return;
        }
        List<Card> selected = GetSelectedCards();
        CardGroupContainer group = CreateGroup();
        foreach (Card card in selected)
        {
            group.Add_Card(card);
            card.DeselectButton();
        }
        DisableEmptyCardGroups();
        ValidateAllCardGroups();
        GamePlayObj.CardsContainerObj.Send_GROUP_CARD("GROUP_IN_HAND_CARDS");
    }

    /// <summary>
    /// the card goes into a brand-new group at the end of the hand (drop on the "new group" slot)
    /// </summary>
    public void CreateNewGroup(Card card)
    {
        List<Card> leaving = new List<Card>();
        leaving.Add(card);
        if (CountGroupsLeft(leaving) + 1 > KpConstants.CardGroupsMaxSize.For_Card13)
        {
            GamePlayObj.InfoMsgObj.Show_With_Msg(KpConstants.Message.MAX_GROUP_WARNING);
            KpCommon_Mono_Functions.ExecuteAfterTime(gameObject, 1, delegate (KpCommon_Mono_Functions obj)
            {
                Destroy(obj);
                GamePlayObj.InfoMsgObj.Hide(false);
            });
            return;
        }
        CardGroupContainer group = CreateGroup();
        group.Add_Card(card);
        DisableEmptyCardGroups();
        ValidateAllCardGroups();
    }

    public void RemoveAllCards()
    {
        for (int i = 0; i < CardGroupsParent.transform.childCount; i++)
        {
            GameObject groupObj = CardGroupsParent.transform.GetChild(i).gameObject;
            if (groupObj == CardGroupTemplate.gameObject)
            {
                continue;
            }
            groupObj.SetActive(false);
            Destroy(groupObj);
        }
    }

    /// <summary>
    /// new deal : no cards , hand hidden until the cards are dealt
    /// </summary>
    public void Reset()
    {
        RemoveAllCards();
        Hide(false);
    }
}
