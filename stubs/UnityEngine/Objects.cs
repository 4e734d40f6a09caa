// Stand-in of the Unity engine for running the game's scripts here: game objects, their components,
// and assets as blank placeholders that carry a name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Nothing is held outside the managed heap here, so nothing is left to release.</summary>
        public static void Destroy(Object obj) { }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public bool activeSelf { get; private set; } = true;

        /// <summary>The host builds a scene with this: a new object of the current scene, with its parts.</summary>
        public GameObject(string name, params Component[] parts)
        {
            this.name = name;
            // Unity's GameObject constructor takes component types and creates them; this stub
            // takes ready instances and puts a new Transform in front of them.
            foreach (var part in parts.Prepend(new Transform()))
            {
                part.gameObject = this;
                components.Add(part);
            }
            Engine.Objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>()) Engine.Send(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        public void CancelInvoke() => Engine.CancelInvoke(this);
        public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        /// <summary>
        /// Adds the angles one by one, unlike Unity, which composes the rotation in local space.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public float gravityScale = 1;
        public Vector2 velocity;

        /// <summary>A push over one physics step of 0.02 s, on a mass of 1.</summary>
        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public readonly GameObject gameObject;
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public class Animator : Behaviour { }

    public class Camera : Behaviour
    {
        public float aspect;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine($"{gameObject.name} plays {clip?.name}");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine($"{gameObject.name} stops {clip?.name}");
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
