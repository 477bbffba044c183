// Stand-in for the Unity engine, not Unity itself: the scene, the message calls and the frame loop
// that the game's scripts run in. Engine is the stand-in's own driver, for the host that plays
// Unity's part; it is not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The host builds a scene's objects, calls StartScene (Awake, OnEnable), then Frame for each
    /// frame. A level load ends the frame by destroying the scene and calling levelLoaded.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> s_listScene = new List<GameObject>();
        static List<KeyValuePair<MonoBehaviour, IEnumerator>> s_listCoroutine = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        static List<KeyValuePair<GameObject, float>> s_listDestroy = new List<KeyValuePair<GameObject, float>>();
        static float s_fTime;
        internal static KeyCode s_keyDown = KeyCode.None;
        internal static AsyncOperation s_asyncLoad;

        /// <summary>Called with the scene's name once a load has ended the current scene.</summary>
        public static Action<string> levelLoaded;

        /// <summary>Ends the current scene (OnDisable runs) and forgets what is pending.</summary>
        public static void Reset()
        {
            foreach (GameObject obj in s_listScene.ToArray())
                Remove(obj);
            s_listCoroutine.Clear();
            s_listDestroy.Clear();
            s_keyDown = KeyCode.None;
            s_asyncLoad = null;
        }

        /// <summary>A GameObject outside the scene, as a prefab is.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject obj = new GameObject(name);
            s_listScene.Remove(obj);
            return obj;
        }

        /// <summary>The scene's objects of that name, active or not, in the order they were made.</summary>
        public static List<GameObject> Find(string name)
        {
            return s_listScene.FindAll(obj => obj.name == name);
        }

        public static void StartScene()
        {
            foreach (GameObject obj in s_listScene.ToArray())
                if (obj.transform.parent == null)
                    Awaken(obj);
        }

        public static void PressKey(KeyCode key)
        {
            s_keyDown = key;
        }

        public static void Frame(float fDelta)
        {
            Time.deltaTime = fDelta * Time.timeScale;
            s_fTime += Time.deltaTime;

            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject obj in s_listScene.ToArray())
                list.AddRange(obj.Behaviours());

            foreach (MonoBehaviour b in list)
            {
                if (!b.enabled || !b.m_bAwake || !b.gameObject.active || b.gameObject.m_bDestroyed)
                    continue;
                if (!b.m_bStarted)
                {
                    b.m_bStarted = true;
                    Call(b, "Start", null);
                    if (!b.enabled)
                        continue;
                }
                Call(b, "Update", null);
            }

            foreach (KeyValuePair<MonoBehaviour, IEnumerator> c in s_listCoroutine.ToArray())
            {
                // A coroutine ends with its object; one that waits on a load goes on once it is done.
                AsyncOperation async = c.Value.Current as AsyncOperation;
                if (c.Key.gameObject.m_bDestroyed)
                    s_listCoroutine.Remove(c);
                else if ((async == null || async.isDone) && !c.Value.MoveNext())
                    s_listCoroutine.Remove(c);
            }

            foreach (KeyValuePair<GameObject, float> d in s_listDestroy.ToArray())
            {
                if (d.Value <= s_fTime)
                {
                    s_listDestroy.Remove(d);
                    Remove(d.Key);
                }
            }

            s_keyDown = KeyCode.None;

            if (s_asyncLoad != null)
            {
                AsyncOperation async = s_asyncLoad;
                Reset();
                Application.loadedLevelName = async.m_strLevel;
                async.isDone = true;
                if (levelLoaded != null)
                    levelLoaded(async.m_strLevel);
            }
        }

        internal static void Awaken(GameObject obj)
        {
            if (obj.active)
            {
                foreach (MonoBehaviour b in obj.Behaviours())
                {
                    b.m_bAwake = true;
                    Call(b, "Awake", null);
                    if (b.enabled)
                        Call(b, "OnEnable", null);
                }
            }
            foreach (Transform child in obj.transform)
                Awaken(child.gameObject);
        }

        internal static void Destroy(GameObject obj, float t)
        {
            s_listDestroy.Add(new KeyValuePair<GameObject, float>(obj, s_fTime + t));
        }

        static void Remove(GameObject obj)
        {
            if (obj.m_bDestroyed)
                return;
            if (obj.active)
                foreach (MonoBehaviour b in obj.Behaviours())
                    if (b.enabled && b.m_bAwake)
                        Call(b, "OnDisable", null);
            obj.m_bDestroyed = true;
            s_listScene.Remove(obj);
            foreach (Transform child in obj.transform.m_listChild.ToArray())
                Remove(child.gameObject);
            obj.transform.parent = null;
        }

        internal static void StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            if (routine.MoveNext())
                s_listCoroutine.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(b, routine));
        }

        /// <summary>
        /// Calls the method of that name, whatever its access, as Unity's messages do. A typed-in
        /// text value (the host's) is turned into the parameter's type.
        /// </summary>
        internal static bool Call(MonoBehaviour b, string strMethod, object value)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] arrParam = m.GetParameters();
                    if (m.Name != strMethod || arrParam.Length > 1)
                        continue;
                    object[] arrArg = null;
                    if (arrParam.Length == 1)
                    {
                        Type p = arrParam[0].ParameterType;
                        if (value is string && p != typeof(string) && p != typeof(object))
                            value = p.IsEnum ? Enum.Parse(p, (string)value) : Convert.ChangeType(value, p, CultureInfo.InvariantCulture);
                        arrArg = new object[] { value };
                    }
                    try
                    {
                        m.Invoke(b, arrArg);
                    }
                    catch (TargetInvocationException ex)
                    {
                        ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
