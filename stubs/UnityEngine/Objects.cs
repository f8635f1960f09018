// Stand-in for Unity's engine, not Unity: the object model that the game's scripts use (objects,
// components, behaviours and the transform hierarchy). PlayerLoop runs their messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // The copy is placed at position and rotation in the world.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return original.Copy(null, position, rotation);
        }

        // The copy becomes a child of parent, and the original's own position and rotation are taken
        // as relative to it.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return original.Copy(parent, original.transform.localPosition, original.transform.localRotation);
        }
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> m_Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            m_Components.Add(new Transform { gameObject = this });
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get; internal set; }
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public Transform transform { get { return (Transform)m_Components[0]; } }
        public GameObject gameObject { get { return this; } }

        public T GetComponent<T>()
        {
            return m_Components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return m_Components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        // Switching on wakes the scripts of every object that becomes active in the hierarchy;
        // switching off stops their coroutines.
        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            List<GameObject> tree = PlayerLoop.objects.Where(o => o.IsUnder(transform)).ToList();
            // No OnDisable is sent to the scripts that go inactive, unlike Unity, which sends it
            // to each enabled one; only their coroutines stop, as in Unity.
            if (!value)
            {
                foreach (GameObject o in tree.Where(o => o.activeInHierarchy).ToList())
                {
                    PlayerLoop.StopCoroutines(s => s.gameObject == o);
                }
            }
            activeSelf = value;
            if (value)
            {
                foreach (GameObject o in tree.Where(o => o.activeInHierarchy))
                {
                    foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
                    {
                        script.Wake();
                    }
                }
            }
        }

        private bool IsUnder(Transform root)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (t == root)
                {
                    return true;
                }
            }
            return false;
        }

        private void Attach(Component component)
        {
            component.gameObject = this;
            m_Components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour script)
            {
                script.Wake();
            }
        }

        // Copies the object with its components, named as Unity names a copy; its scripts wake once
        // it is in place.
        internal GameObject Copy(Transform parent, Vector3 localPosition, Quaternion localRotation)
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.activeSelf = false;
            copy.transform.parent = parent;
            copy.transform.localPosition = localPosition;
            copy.transform.localRotation = localRotation;
            // Only this object's own components are copied, each by a shallow field copy, and its
            // children are left out, unlike Unity, which clones the whole hierarchy and points
            // references inside it at the new copies.
            foreach (Component component in m_Components.Skip(1))
            {
                copy.Attach(component.CopyFor(copy));
            }
            copy.SetActive(activeSelf);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        // Switching a script on sends it OnEnable when its object is active.
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                // Switching a script off sends no OnDisable in this stub, unlike Unity, which
                // sends it when the script's object is active.
                bool wasEnabled = m_Enabled;
                m_Enabled = value;
                if (value && !wasEnabled && gameObject.activeInHierarchy && this is MonoBehaviour script)
                {
                    script.Wake();
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();
        private bool m_Awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            PlayerLoop.StopCoroutines(s => s == this);
        }

        // Awake once, then OnEnable each time the script becomes active and enabled.
        internal void Wake()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                Send("Awake");
            }
            if (enabled)
            {
                Send("OnEnable");
            }
        }

        // Calls a message method such as Start or Update when the script has one; an exception is
        // printed and ends only this call.
        internal void Send(string message)
        {
            if (!s_Messages.TryGetValue((GetType(), message), out MethodInfo method))
            {
                method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                s_Messages[(GetType(), message)] = method;
            }
            try
            {
                method?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        internal override Component CopyFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyFor(owner);
            copy.m_Awoken = false;
            copy.started = false;
            return copy;
        }
    }

    public enum Space
    {
        World,
        Self
    }

    // Keeps its position and rotation relative to its parent, as Unity does.
    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;

        public Transform parent { get; internal set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * new Vector3(0f, 0f, 1f); }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            rotation = relativeTo == Space.World ? Quaternion.Euler(eulers.x, eulers.y, eulers.z) * rotation : rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }
}
