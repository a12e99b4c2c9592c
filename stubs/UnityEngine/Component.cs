// Stand-in for Unity's engine part Component/Behaviour (plain, nothing drawn): the link to the GameObject, the
// GetComponent family forwarded to it, tag, and Behaviour.enabled (which drives OnEnable/OnDisable, see Engine.cs).
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        internal override bool IsAlive { get { return !m_Destroyed && (object)m_GameObject != null; } }

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return (object)m_GameObject == null ? null : m_GameObject.transform; } }

        public override string name
        {
            // A component with no GameObject falls back to the object's own name here; in Unity
            // every live component sits on a GameObject, so its name is always that GameObject's
            // name.
            get { return (object)m_GameObject == null ? base.name : m_GameObject.name; }
            set { if ((object)m_GameObject == null) base.name = value; else m_GameObject.name = value; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(false); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(false); }
        public T GetComponentInParent<T>(bool includeInactive) { return m_GameObject.GetComponentInParent<T>(includeInactive); }

        // Engine state Instantiate copies besides the serialized fields (Behaviour.enabled, AudioSource.clip, ...).
        internal virtual void CopyEngineState(Component from) { }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if ((object)m_GameObject != null) Engine.Sync(m_GameObject);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && (object)m_GameObject != null && m_GameObject.activeInHierarchy && !m_Destroyed; }
        }

        internal override void CopyEngineState(Component from) { m_Enabled = ((Behaviour)from).m_Enabled; }
    }
}
