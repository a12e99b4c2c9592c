using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// --> Drop area of the hand (customised "Simple Drag & Drop" cell) : sits on the hand , an ancestor of the cards
/// DragAndDropItem calls it directly ; the drop goes by what the pointer is over when the drag ends :
/// "new group" slot , finish slot , discard slot , a card (take its place) or a group (go to its end)
public class DragAndDropCell : BaseGame
{
    [System.NonSerialized]
    public DragAndDropItem dragItem;                //item being dragged (set by DragAndDropItem at run time)

    private CardsContainer CardsContainerObj;
    private UserCardsContainer UserCardsContainerObj;

    public void initGamePlayObjects()
    {
        CardsContainerObj = GamePlayObj.CardsContainerObj;
        UserCardsContainerObj = GetComponentInParent<UserCardsContainer>();
        if (UserCardsContainerObj == null)
        {
            UserCardsContainerObj = CardsContainerObj.UserCardsContainerObj;
        }
    }

    public void OnAnyItemDragStart(DragAndDropItem item, GameObject icon)
    {
        dragItem = item;
    }

    public void OnAnyItemDragging(DragAndDropItem item, GameObject icon)
    {
        //nothing is laid out while dragging : the drop decides where the card goes
    }

    public void OnAnyItemDragEnd(DragAndDropItem item, GameObject icon)
    {
        Card card = item.GetComponent<Card>();
        if (card == null || CardsContainerObj == null || UserCardsContainerObj == null)
        {
            dragItem = null;
            return;
        }

        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(new PointerEventData(EventSystem.current)
        {
            position = new Vector2(icon.transform.position.x, icon.transform.position.y)
        }, results);

        bool isGroupChanged = false;
        foreach (RaycastResult result in results)
        {
            GameObject target = result.gameObject;
            if (target == null || target == icon || target == card.gameObject)
            {
                //dropped on itself : stays where it was
                break;
            }

            ColliderCell colliderCell = target.GetComponent<ColliderCell>();
            if (colliderCell != null)
            {
                if (colliderCell == CardsContainerObj.NewGroupObj)
                {
                    CardsContainerObj.CreateNewGroup(card);
                    isGroupChanged = true;
                }
                else if (colliderCell == CardsContainerObj.FinishSlotObj)
                {
                    CardsContainerObj.FinishDragCard(card);
                }
                else if (colliderCell == CardsContainerObj.DiscardSlotObj)
                {
                    CardsContainerObj.DiscardDragCard(card);
                }
                break;
            }

            Card targetCard = target.GetComponent<Card>();
            if (targetCard != null)
            {
                CardGroupContainer targetGroup = GetGroup(targetCard);
                if (UserCardsContainerObj.IsOwnGroup(targetGroup))
                {
                    //take the place of the card dropped on
                    targetGroup.Insert_Card(card, targetGroup.IndexOf(targetCard));
                    isGroupChanged = true;
                }
                break;
            }

            CardGroupContainer group = target.GetComponent<CardGroupContainer>();
            if (group != null)
            {
                if (UserCardsContainerObj.IsOwnGroup(group))
                {
                    group.Add_Card(card);
                    isGroupChanged = true;
                }
                break;
            }

            if (target.GetComponent<UserCardsContainer>() != null)
            {
                break;
            }
        }

        UserCardsContainerObj.DisableEmptyCardGroups();
        UserCardsContainerObj.ValidateAllCardGroups();
        if (isGroupChanged)
        {
            CardsContainerObj.Send_GROUP_CARD("GROUP_IN_HAND_CARDS");
        }
        dragItem = null;
    }

    private CardGroupContainer GetGroup(Card card)
    {
        if (card.transform.parent == null || card.transform.parent.parent == null)
        {
            return null;
        }
        return card.GetParent();
    }
}
