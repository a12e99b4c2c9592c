using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// --> One group of the hand (UserCardsContainer holds them in hand order)
/// Hierarchy : group (this) -> CardsHolder -> Card , so Card.GetParent() finds the group via transform.parent.parent
/// Laying the cards out is the job of the group's layout (nothing is laid out here)
public class CardGroupContainer : MonoBehaviour
{
    public GameObject CardsHolder;      //parent of the cards of this group
    public Text TxtGroupStatus;         //validity of the group : Pure Sequence / Impure Sequence / Set / Invalid

    /// <summary>
    /// add the card at the end of the group
    /// </summary>
    public void Add_Card(Card card)
    {
        Insert_Card(card, -1);
    }

    /// <summary>
    /// put the card into this group at the given place (-1 : at the end)
    /// </summary>
    public void Insert_Card(Card card, int index)
    {
        gameObject.SetActive(true);
        if (card.cardModel != null && card.cardModel.suit != null)
        {
            card.name = card.cardModel.suit + "_" + card.cardModel.rank;
        }
        card.transform.SetParent(CardsHolder.transform, false);
        card.transform.localScale = new Vector3(1, 1, 1);
        card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y, 0);
        if (index >= 0 && index < CardsHolder.transform.childCount)
        {
            card.transform.SetSiblingIndex(index);
        }
    }

    /// <summary>
    /// the cards shown in this group, in order (hidden ones are on their way out : discarded or finished)
    /// </summary>
    public List<Card> GetCards()
    {
        List<Card> cards = new List<Card>();
        for (int i = 0; i < CardsHolder.transform.childCount; i++)
        {
            Transform child = CardsHolder.transform.GetChild(i);
            Card card = child.GetComponent<Card>();
            if (card != null && child.gameObject.activeSelf)
            {
                cards.Add(card);
            }
        }
        return cards;
    }

    /// <summary>
    /// place of the card among the children of CardsHolder , -1 if not in this group
    /// </summary>
    public int IndexOf(Card card)
    {
        for (int i = 0; i < CardsHolder.transform.childCount; i++)
        {
            if (CardsHolder.transform.GetChild(i) == card.transform)
            {
                return i;
            }
        }
        return -1;
    }

    public bool IsEmpty()
    {
        return GetCards().Count == 0;
    }

    /// <summary>
    /// re-evaluate the group and show its status
    /// </summary>
    public void Validate()
    {
        List<GameTableResponse.CardModel> models = new List<GameTableResponse.CardModel>();
        foreach (Card card in GetCards())
        {
            if (card.cardModel != null && card.cardModel.suit != null)
            {
                models.Add(card.cardModel);
            }
        }
        TxtGroupStatus.text = GetGroupStatus(models);
    }

    /************************** Rummy rules **************************/

    private static string GetGroupStatus(List<GameTableResponse.CardModel> cards)
    {
        if (cards.Count == 0)
        {
            return "";
        }
        if (cards.Count < 3)
        {
            return "Invalid";
        }
        if (IsPureSequence(cards))
        {
            return "Pure Sequence";
        }
        if (IsImpureSequence(cards))
        {
            return "Impure Sequence";
        }
        if (IsSet(cards))
        {
            return "Set";
        }
        return "Invalid";
    }

    //same suit , consecutive ranks , no joker standing in for a card (a cut joker at its own value is fine)
    private static bool IsPureSequence(List<GameTableResponse.CardModel> cards)
    {
        List<int> ranks = new List<int>();
        string suit = cards[0].suit;
        foreach (GameTableResponse.CardModel card in cards)
        {
            if (card.isPrintedJoker() || !card.suit.Equals(suit))
            {
                return false;
            }
            ranks.Add(card.rank);
        }
        return IsRun(ranks, 0);
    }

    //same suit for the natural cards , jokers fill the gaps
    private static bool IsImpureSequence(List<GameTableResponse.CardModel> cards)
    {
        List<int> ranks = new List<int>();
        int jokers = 0;
        string suit = null;
        foreach (GameTableResponse.CardModel card in cards)
        {
            if (card.isJoker())
            {
                jokers++;
                continue;
            }
            if (suit == null)
            {
                suit = card.suit;
            }
            else if (!card.suit.Equals(suit))
            {
                return false;
            }
            ranks.Add(card.rank);
        }
        return IsRun(ranks, jokers);
    }

    //3 or 4 cards of one rank , each of another suit , jokers fill in
    private static bool IsSet(List<GameTableResponse.CardModel> cards)
    {
        if (cards.Count > 4)
        {
            return false;
        }
        List<string> suits = new List<string>();
        int rank = -1;
        foreach (GameTableResponse.CardModel card in cards)
        {
            if (card.isJoker())
            {
                continue;
            }
            if (rank == -1)
            {
                rank = card.rank;
            }
            else if (card.rank != rank)
            {
                return false;
            }
            if (suits.Contains(card.suit))
            {
                return false;
            }
            suits.Add(card.suit);
        }
        return true;
    }

    //distinct ranks that make one run with the jokers filling the gaps ; the ace counts low (1) or high (14)
    private static bool IsRun(List<int> ranks, int jokers)
    {
        if (ranks.Count == 0)
        {
            return jokers > 0;
        }
        if (IsRunOf(ranks, jokers))
        {
            return true;
        }
        List<int> aceHigh = new List<int>();
        foreach (int rank in ranks)
        {
            aceHigh.Add(rank == 1 ? 14 : rank);
        }
        return IsRunOf(aceHigh, jokers);
    }

    private static bool IsRunOf(List<int> ranks, int jokers)
    {
        List<int> sorted = new List<int>(ranks);
        sorted.Sort();
        for (int i = 1; i < sorted.Count; i++)
        {
            if (sorted[i] == sorted[i - 1])
            {
                return false;
            }
        }
        int gaps = (sorted[sorted.Count - 1] - sorted[0] + 1) - sorted.Count;
        return gaps <= jokers;
    }
}
