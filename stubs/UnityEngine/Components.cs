// Stand-in for Unity's components (not Unity itself): renderers, text, colliders, sound,
// animation and an orthographic camera with a ray test. Nothing is drawn or heard; the state is kept.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component Copy(GameObject obj)
        {
            Renderer r = (Renderer)base.Copy(obj);
            r.material = new Material { mainTexture = material.mainTexture, color = material.color };
            return r;
        }
    }

    public class Material
    {
        public Texture mainTexture;
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    /// <summary>A box of size (x, y) around the object's position, for Physics.Raycast.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animation : Behaviour
    {
        string m_strPlaying;

        public bool isPlaying { get { return m_strPlaying != null; } }

        public bool IsPlaying(string name)
        {
            return m_strPlaying == name;
        }

        /// <summary>Plays the default clip, whose name is empty.</summary>
        public void Play()
        {
            m_strPlaying = string.Empty;
        }

        public void Play(string animation)
        {
            m_strPlaying = animation;
        }

        public void Stop()
        {
            m_strPlaying = null;
        }
    }

    /// <summary>Orthographic, one world unit a pixel, the screen's centre on the camera.</summary>
    public class Camera : Behaviour
    {
        /// <summary>The camera of the first active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject obj = Engine.s_listScene.Find(o => o.active && o.tag == "MainCamera");
                return obj == null ? null : obj.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y)), new Vector3(0f, 0f, 1f));
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider of an active object in front of the ray's point.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float fNear = float.MaxValue;
            foreach (GameObject obj in Engine.s_listScene)
            {
                Collider c = obj.collider;
                if (!obj.active || c == null || !c.enabled)
                    continue;
                Vector3 p = obj.transform.position;
                float fDist = p.z - ray.origin.z;
                if (fDist < 0f || fDist >= fNear || Mathf.Abs(p.x - ray.origin.x) > c.size.x / 2f || Mathf.Abs(p.y - ray.origin.y) > c.size.y / 2f)
                    continue;
                fNear = fDist;
                hitInfo.collider = c;
            }
            return hitInfo.collider != null;
        }
    }
}
