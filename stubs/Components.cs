// Stand-in for the Unity engine, not the engine itself: the built-in components that the game's
// scripts and the start call. What a player would see or hear is printed.
namespace UnityEngine
{
    /// <summary>An orthographic camera over one fixed portrait screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The enabled camera of the object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var p = transform.position;
            return new Vector3(p.x + (position.x - Screen.width / 2f) * UnitsPerPixel,
                p.y + (position.y - Screen.height / 2f) * UnitsPerPixel, p.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = transform.position;
            return new Vector3((position.x - p.x) / UnitsPerPixel + Screen.width / 2f,
                (position.y - p.y) / UnitsPerPixel + Screen.height / 2f, position.z - p.z);
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Canvas : Behaviour { }

    public class Animation : Behaviour
    {
        /// <summary>
        /// Always answers true and plays nothing, unlike Unity, which returns false when the object
        /// has no clip of that name.
        /// </summary>
        public bool Play(string animation) => true;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal bool Contains(Vector2 point)
        {
            var scale = transform.lossyScale;
            Vector2 centre = transform.position;
            float halfWidth = System.Math.Abs(size.x * scale.x) / 2, halfHeight = System.Math.Abs(size.y * scale.y) / 2;
            float cx = centre.x + offset.x * scale.x, cy = centre.y + offset.y * scale.y;
            return point.x >= cx - halfWidth && point.x <= cx + halfWidth && point.y >= cy - halfHeight && point.y <= cy + halfHeight;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>With a zero direction: the enabled BoxCollider2D of an active object under the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Only the origin point is tested, against box colliders and ignoring rotation; Unity
            // casts a ray along the direction and checks every 2D collider type.
            foreach (var go in Engine.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                var box = go.GetComponent<BoxCollider2D>();
                if (box != null && box.enabled && box.Contains(origin)) return new RaycastHit2D { collider = box };
            }
            return new RaycastHit2D();
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Engine.Print("sound " + (clip ? clip.name : "none"));
    }
}
