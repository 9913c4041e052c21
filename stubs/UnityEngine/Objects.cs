// Stand-in for the Unity engine, which is not on these machines: only the members that the game's
// scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The object leaves the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            Engine.doomed.Add(o);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string t) => tag == t;

        public void SendMessage(string method, object value = null)
        {
            Engine.Message(new[] { this }, method, value);
        }

        public static GameObject FindGameObjectWithTag(string t) => Engine.objects.Find(g => g.tag == t);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string t) => gameObject.CompareTag(t);

        public void SendMessage(string method, object value = null)
        {
            gameObject.SendMessage(method, value);
        }

        /// <summary>
        /// Sends to this object, then to each parent in turn.
        /// </summary>
        public void SendMessageUpwards(string method, object value = null)
        {
            var chain = new List<GameObject>();
            for (Transform t = transform; t != null; t = t.parent)
            {
                chain.Add(t.gameObject);
            }
            Engine.Message(chain, method, value);
        }
    }

    /// <summary>
    /// Position and rotation are the object's own in the world; a parent is only the way up for
    /// SendMessageUpwards and does not carry its children along.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;

        /// <summary>
        /// Moves in the object's own space: v is turned by the object's rotation first.
        /// </summary>
        public void Translate(Vector3 v)
        {
            double a = rotation.angle * Math.PI / 180;
            position += new Vector3((float)(v.x * Math.Cos(a) - v.y * Math.Sin(a)), (float)(v.x * Math.Sin(a) + v.y * Math.Cos(a)), v.z);
        }

        public void Rotate(Vector3 euler)
        {
            rotation.angle += euler.z;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// A blank placeholder: the art is not here, only the name.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>
    /// Each frame velocity grows by force / mass x deltaTime and shrinks by drag, and the position
    /// moves by velocity x deltaTime; no gravity and no collision response.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float drag;
        internal Vector2 force;

        public void AddForce(Vector2 f)
        {
            force += f;
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>
    /// An axis-aligned box around its object's position; the object's rotation is ignored.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }
}
