// Stand-in for the Unity TableView library (Assets.Scripts.TableView): the abstract cell every table cell of the scripts derives from.
using UnityEngine;

namespace Assets.Scripts.TableView
{
    public abstract class TableViewCell : MonoBehaviour
    {
        public abstract string ReuseIdentifier { get; }
        public abstract void SetHighlighted();
        public abstract void SetSelected();
        public abstract void Display();
    }
}
