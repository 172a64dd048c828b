// Stands in for the Unity engine: the built-in components that the scripts use. Nothing is drawn,
// simulated or heard: each keeps the values that the scripts set.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A top-down orthographic camera: viewport x runs along world x, viewport y along world z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Player.Objects().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float height = orthographicSize * 2;
            float width = height * Screen.width / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - 0.5f) * width, centre.y - position.z, centre.z + (position.y - 0.5f) * height);
        }
    }

    public static class Screen
    {
        /// <summary>Set by the host.</summary>
        public static int width;
        public static int height;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        /// <summary>A unit cube scaled by its object.</summary>
        public Bounds bounds => new Bounds { size = transform.localScale };
    }

    /// <summary>Keeps its velocity; nothing moves the body.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        /// <summary>Not Unity's: how often Play was called, since no sound is made.</summary>
        public int plays { get; private set; }

        public void Play()
        {
            plays++;
        }
    }

    public class GUITexture : Behaviour
    {
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
