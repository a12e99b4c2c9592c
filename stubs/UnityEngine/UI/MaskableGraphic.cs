// Stand-in for Unity's UnityEngine.UI MaskableGraphic (plain, nothing drawn): the base of Image and Text (no masking here).
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
