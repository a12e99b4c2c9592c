// Stand-in for Unity's UnityEngine.UI Text (plain, nothing drawn): the string a label shows (null is kept as "", as Unity does).
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField]
        private string m_Text = "";

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }
}
