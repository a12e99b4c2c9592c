// Stand-in for Unity's UnityEngine.UI LayoutGroup (plain, nothing drawn): the base of GridLayoutGroup; no layout is computed.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
    }
}
