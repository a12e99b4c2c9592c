// Stand-in for Unity's UnityEngine.UI GridLayoutGroup (plain, nothing drawn): only the type is used; no layout is computed.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : LayoutGroup
    {
    }
}
