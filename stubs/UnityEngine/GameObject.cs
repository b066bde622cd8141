// Stand-in for the Unity engine's scene objects: GameObjects holding components, a transform hierarchy,
// mesh filters and renderers. Only the members that SOLRABEX.Core and its example call; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Destroying a GameObject takes it out of its parent's children.</summary>
        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject go)
                go.transform.parent = null;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type[] Types { get; }

        public RequireComponent(Type requiredComponent, Type requiredComponent2)
        {
            Types = new[] { requiredComponent, requiredComponent2 };
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> m_Components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            foreach (Type type in components)
                AddComponent(type);
        }

        public Transform transform { get; }

        public Renderer renderer => GetComponent<Renderer>();

        /// <summary>Adds first each component that the type requires and the object lacks.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type required in require.Types)
                    if (!m_Components.Exists(required.IsInstanceOfType))
                        AddComponent(required);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            m_Components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>The first component of type T, which may be a class or an interface; null if there is none.</summary>
        public T GetComponent<T>()
        {
            foreach (Component component in m_Components)
                if (component is T found)
                    return found;
            return default(T);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    /// <summary>Place in the hierarchy; enumerating it lists its direct children.</summary>
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> m_Children = new List<Transform>();
        Transform m_Parent;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get => m_Parent;
            set
            {
                m_Parent?.m_Children.Remove(this);
                m_Parent = value;
                m_Parent?.m_Children.Add(this);
            }
        }

        /// <summary>The first direct child whose GameObject has the name; null if there is none.</summary>
        public Transform FindChild(string name) => m_Children.Find(child => child.gameObject.name == name);

        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }

        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];

        public Material[] sharedMaterials { get => m_Materials; set => m_Materials = value ?? new Material[0]; }

        /// <summary>The first material slot; setting it on a renderer with no slots gives it one.</summary>
        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }
    }

    public class MeshRenderer : Renderer { }
}
