// A stand-in of the Unity engine: the components that the scripts touch, holding their state and no
// more. Nothing is drawn, played or simulated.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A blank placeholder with a name.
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
        public bool enabled = true;
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        FreezePositionY = 2
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic
    }

    /// <summary>
    /// Keeps its velocity; nothing moves the body by it.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public RigidbodyConstraints2D constraints;
        public RigidbodyType2D bodyType;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse)
            {
                velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
            }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    /// <summary>
    /// An orthographic camera whose position is the screen's centre.
    /// </summary>
    public class Camera : Behaviour
    {
        public float width = 800, height = 600, pixelsPerUnit = 60;

        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(width / 2 + offset.x * pixelsPerUnit, height / 2 + offset.y * pixelsPerUnit, offset.z);
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1;

        public void SetAlpha(float alpha)
        {
            this.alpha = alpha;
        }

        public float GetAlpha()
        {
            return alpha;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
