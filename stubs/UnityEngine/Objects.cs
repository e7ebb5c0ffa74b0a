// Stand-in for Unity's scene objects (UnityEngine): GameObject, Component, MonoBehaviour and the Transform
// hierarchy, with only the members that src/ and the example's scenes call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Equality is by reference only, whereas Unity's == also counts a destroyed object as
        /// equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !ReferenceEquals(a, b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        // A copy of the object and its components, named NAME(Clone), at the pose given, in the scene.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only the root object's components are copied, shallowly, and its children are not. A
            // copied MonoBehaviour keeps its started flag, so a clone of one already started never
            // gets Start. Unity, by contrast, copies the whole hierarchy and starts the clone.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)");
            foreach (var c in source.components)
                if (!(c is Transform))
                {
                    var k = (Component)c.MemberwiseClone();
                    k.gameObject = copy;
                    copy.components.Add(k);
                }
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is sent when a component is added, whereas Unity calls them at
            // once.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
        public Animation animation => (Animation)GetComponent(typeof(Animation));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public Animation animation => gameObject.animation;
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));
        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        // Its own object's components of that type, then its children's, depth first.
        public Component[] GetComponentsInChildren(Type type)
        {
            var found = gameObject.components.FindAll(type.IsInstanceOfType);
            foreach (Transform child in transform) found.AddRange(child.GetComponentsInChildren(type));
            return found.ToArray();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);
        public static void print(object message) => Debug.Log(message);
    }

    public enum Space { World, Self }

    // Local pose under a parent; the world pose goes through each parent's position, rotation and scale.
    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
                localScale = value == null ? s : Vector3.Scale(s, Reciprocal(value.lossyScale));
            }
        }

        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 localEulerAngles
        {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        Vector3 TransformPoint(Vector3 p)
        {
            p = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return parentTransform == null ? p : parentTransform.TransformPoint(p);
        }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
            return Vector3.Scale(Reciprocal(localScale), Quaternion.Inverse(localRotation) * (p - localPosition));
        }

        static Vector3 Reciprocal(Vector3 s) => new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z);

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : rotation * translation;

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
