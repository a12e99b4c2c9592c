using UnityEngine.UI;

/// --> Drop slot of the table : "new group" , finish (show) and discard (CardsContainer.NewGroupObj / FinishSlotObj / DiscardSlotObj)
/// DragAndDropCell drops a card on it ; it shows the dropped card's face and the cut-joker mark
public class ColliderCell : BaseGame
{
    public Image cardColliderBg;        //face of the dropped card
    public Image cardColliderJoker;     //cut-joker mark
}
