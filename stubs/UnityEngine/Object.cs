// Stand-in for Unity's object model (not Unity itself): objects, components, transforms and
// behaviours, with the members that the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Clones a GameObject with its children and components; Awake and OnEnable run at once.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject obj = ((GameObject)original).Clone(null);
            obj.name = original.name + "(Clone)";
            Engine.Awaken(obj);
            return obj;
        }

        /// <summary>Removes the object at the end of the frame that is t seconds of frame time away.</summary>
        public static void Destroy(Object obj, float t)
        {
            Engine.Destroy((obj as GameObject) ?? ((Component)obj).gameObject, t);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> m_listComponent = new List<Component>();
        internal bool m_bDestroyed;
        bool m_bActive = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.s_listScene.Add(this);
        }

        /// <summary>This object's own state, as in Unity 3: its children keep theirs.</summary>
        public bool active
        {
            get { return m_bActive; }
            set
            {
                if (m_bActive == value)
                    return;
                m_bActive = value;
                foreach (MonoBehaviour b in Behaviours())
                    if (b.enabled && b.m_bAwake)
                        Engine.Call(b, value ? "OnEnable" : "OnDisable", null);
            }
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>() where T : Component
        {
            return (T)m_listComponent.Find(c => c is T);
        }

        public Component GetComponent(string type)
        {
            return m_listComponent.Find(c => c.GetType().Name == type);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            m_listComponent.Add(c);
            return c;
        }

        /// <summary>
        /// Calls the method on every MonoBehaviour of this object, whatever its access, with the one
        /// argument. Where none has it, Unity logs that nobody received it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool bReceived = false;
            foreach (MonoBehaviour b in Behaviours())
                bReceived |= Engine.Call(b, methodName, value);
            if (!bReceived)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>The first active object of that name in the scene.</summary>
        public static GameObject Find(string name)
        {
            return Engine.s_listScene.Find(obj => obj.m_bActive && obj.name == name);
        }

        internal MonoBehaviour[] Behaviours()
        {
            return m_listComponent.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c).ToArray();
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject obj = new GameObject(name);
            obj.tag = tag;
            obj.m_bActive = m_bActive;
            obj.transform.localPosition = transform.localPosition;
            obj.transform.localScale = transform.localScale;
            foreach (Component c in m_listComponent)
                if (!(c is Transform))
                    obj.m_listComponent.Add(c.Copy(obj));
            if (parent != null)
            {
                obj.transform.m_Parent = parent;
                parent.m_listChild.Add(obj.transform);
            }
            foreach (Transform child in transform)
                child.gameObject.Clone(obj.transform);
            return obj;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Animation animation { get { return gameObject.animation; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }

        public void SendMessage(string methodName, object value = null)
        {
            gameObject.SendMessage(methodName, value);
        }

        /// <summary>A copy for a clone of the object: field values are copied.</summary>
        internal virtual Component Copy(GameObject obj)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = obj;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool m_bEnabled = true;
        internal bool m_bAwake;
        internal bool m_bStarted;

        /// <summary>As in Unity, turning it on or off calls OnEnable or OnDisable.</summary>
        public bool enabled
        {
            get { return m_bEnabled; }
            set
            {
                if (m_bEnabled == value)
                    return;
                m_bEnabled = value;
                if (m_bAwake && gameObject.active && this is MonoBehaviour)
                    Engine.Call((MonoBehaviour)this, value ? "OnEnable" : "OnDisable", null);
            }
        }

        internal override Component Copy(GameObject obj)
        {
            Behaviour b = (Behaviour)base.Copy(obj);
            b.m_bAwake = false;
            b.m_bStarted = false;
            return b;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        internal Transform m_Parent;
        internal List<Transform> m_listChild = new List<Transform>();

        /// <summary>Setting it keeps the world position, as in Unity.</summary>
        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 vWorld = position;
                if (m_Parent != null)
                    m_Parent.m_listChild.Remove(this);
                m_Parent = value;
                if (value != null)
                    value.m_listChild.Add(this);
                position = vWorld;
            }
        }

        /// <summary>World position: the parents' positions added up (rotation and scale are left out).</summary>
        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        /// <summary>A direct child of that name.</summary>
        public Transform FindChild(string name)
        {
            return m_listChild.Find(t => t.name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return m_listChild.ToArray().GetEnumerator();
        }
    }
}
