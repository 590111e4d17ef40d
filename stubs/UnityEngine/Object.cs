// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, components,
// Transform, coroutines): not the engine. Objects live in Engine's scene list; prefabs are
// templates outside it; Destroy takes effect at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal virtual bool Dead
        {
            get { return destroyed; }
        }

        private static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.Dead;
        }

        // A destroyed object equals null and is false, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b))
            {
                return !Alive(a) && !Alive(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        /// <summary>
        /// Equals compares references only, so a destroyed object does not equal null here; the
        /// engine's Equals uses the same dead-object check as ==.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public static void Destroy(Object obj)
        {
            if (Alive(obj))
            {
                Engine.toDestroy.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.keptOnLoad = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (!go.Dead && go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (type.IsInstanceOfType(c))
                        {
                            return c;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the engine, rotation is ignored and child objects are not cloned: only the source
        /// object's own components are copied.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Component part = original as Component;
            GameObject source = part != null ? part.gameObject : original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component added = copy.Add((Component)Activator.CreateInstance(c.GetType(), true));
                CopyFields(c, added);
                if (c == part)
                {
                    part = added;
                }
            }
            return (T)(part != null ? part : (Object)copy);
        }

        // Public and [SerializeField] fields are copied (a list or array as a new copy); the rest
        // keep the values a new component starts with.
        private static void CopyFields(Component from, Component to)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                    {
                        continue;
                    }
                    object value = f.GetValue(from);
                    if (value is Array array)
                    {
                        value = array.Clone();
                    }
                    else if (value is IList list)
                    {
                        value = Activator.CreateInstance(value.GetType(), list);
                    }
                    f.SetValue(to, value);
                }
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool keptOnLoad;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Only the flag changes here; the engine also runs OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T found && !c.Dead)
                {
                    return found;
                }
            }
            return null;
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        // Calls the named method on every script of the object, as a wired UI button does.
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour script)
                {
                    Engine.Call(script, methodName);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        internal override bool Dead
        {
            get { return destroyed || gameObject.Dead; }
        }

        public bool CompareTag(string value)
        {
            return gameObject.CompareTag(value);
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        private Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        // A child's position follows its parent's.
        public Vector3 position
        {
            // Parent rotation and scale are ignored here, unlike the engine, which applies both.
            get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue == null ? value : value - parentValue.position; }
        }

        public Transform parent
        {
            get { return parentValue; }
            set
            {
                Vector3 kept = position;
                parentValue?.children.Remove(this);
                parentValue = value;
                parentValue?.children.Add(this);
                position = kept;
            }
        }

        public Vector3 right
        {
            // Only the z angle is used here; the engine derives right and up from the whole
            // rotation.
            get { float z = eulerAngles.z * Mathf.Deg2Rad; return new Vector3((float)Math.Cos(z), (float)Math.Sin(z), 0); }
        }

        public Vector3 up
        {
            get { float z = eulerAngles.z * Mathf.Deg2Rad; return new Vector3(-(float)Math.Sin(z), (float)Math.Cos(z), 0); }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Angles add up modulo 360 and keep their sign, so -90 stays -90; the engine reports
            // euler angles between 0 and 360.
            eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360, (eulerAngles.y + yAngle) % 360, (eulerAngles.z + zAngle) % 360);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the named coroutine up to its first yield now; the rest resumes after Update. As in
        // the engine, the value is passed as it is: one of another type (1 for a float) starts nothing.
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            // A name with no matching method throws here; the engine logs an error and starts
            // nothing.
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length > 0 && (value == null || value.GetType() != parameters[0].ParameterType))
            {
                Debug.Log("Failed to call " + methodName + ": it takes a " + parameters[0].ParameterType.Name);
                return null;
            }
            object[] args = parameters.Length == 0 ? null : new object[] { value };
            Coroutine routine = new Coroutine { owner = this, steps = (IEnumerator)method.Invoke(this, args) };
            Engine.Resume(routine);
            return routine;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator steps;
        internal double resumeAt;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
