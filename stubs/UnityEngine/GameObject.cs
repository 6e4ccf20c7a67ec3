// Stand-in for the engine (UnityEngine): not Unity itself, only the plain behaviour the scripts need.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// An object of the loaded scene: a name, a tag, an active flag and its components, the first of
    /// them its Transform.
    /// </summary>
    public class GameObject
    {
        internal readonly List<Component> components = new List<Component>();
        private bool _active = true;

        public string name;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            SceneManager.GetActiveScene().objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => _active;
        /// <summary>
        /// Active, and so is every parent; only such objects get messages.
        /// </summary>
        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            _active = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Euler angles in degrees, each kept in [0, 360), and the children that the scene gives it.
    /// </summary>
    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Vector3 _angles;

        public Transform parent { get; private set; }
        public Vector3 eulerAngles => _angles;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            _angles = new Vector3(Wrap(_angles.x + xAngle), Wrap(_angles.y + yAngle), Wrap(_angles.z + zAngle));
        }

        public Transform GetChild(int index) => _children[index];

        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent._children.Add(this);
        }

        private static float Wrap(float angle) => (angle % 360f + 360f) % 360f;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
