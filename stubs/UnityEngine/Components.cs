// Stand-in for the Unity engine's components (no registry serves Unity): camera, text, sprites, sound
// and particles that log what plays (no device), 2D boxes with raycasts and trigger messages, and
// Social, the sign-in service's stand-in, which logs what is reported and answers true.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>Orthographic: the view is 2 × orthographicSize high and as wide as the screen's shape makes it.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            float aspect = Screen.width / (float)Screen.height;
            return new Vector3(centre.x + (position.x * 2 - 1) * orthographicSize * aspect, centre.y + (position.y * 2 - 1) * orthographicSize, centre.z + position.z);
        }

        internal bool Sees(Vector3 position)
        {
            Vector3 low = ViewportToWorldPoint(new Vector3(0, 0, 0)), high = ViewportToWorldPoint(new Vector3(1, 1, 0));
            return position.x >= low.x && position.x <= high.x && position.y >= low.y && position.y <= high.y;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        internal bool visible;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;

        public void PlayOneShot(AudioClip clip)
        {
            if (enabled)
                Debug.Log("Sound: " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
        public void Play() => Debug.Log("Particles: " + name);
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            // Unity scales a box collider by its transform; here the size is used as it stands.
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }

        /// <summary>Whether the segment from start to end passes through the box.</summary>
        internal bool Crosses(Vector2 start, Vector2 end)
        {
            Vector3 centre = transform.position;
            float enter = 0, leave = 1;
            return Slab(start.x, end.x - start.x, centre.x, size.x, ref enter, ref leave) && Slab(start.y, end.y - start.y, centre.y, size.y, ref enter, ref leave);
        }

        private static bool Slab(float from, float delta, float centre, float width, ref float enter, ref float leave)
        {
            float low = centre - width / 2, high = centre + width / 2;
            if (delta == 0)
                return from >= low && from <= high;
            float t1 = (low - from) / delta, t2 = (high - from) / delta;
            enter = Math.Max(enter, Math.Min(t1, t2));
            leave = Math.Min(leave, Math.Max(t1, t2));
            return enter <= leave;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        private static List<BoxCollider2D> Boxes() => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<BoxCollider2D>()).Where(b => b.enabled).ToList();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            // Unity returns the nearest hit along the ray; here it is the first enabled box, in
            // object order, that the segment crosses, whatever its distance.
            return new RaycastHit2D { collider = Boxes().FirstOrDefault(b => b.Crosses(origin, origin + direction * distance)) };
        }

        /// <summary>OnTriggerEnter2D to both objects of each pair of boxes that starts to overlap.</summary>
        internal static void Step()
        {
            List<BoxCollider2D> boxes = Boxes();
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            // Unity sends trigger messages only for trigger colliders with a Rigidbody2D involved,
            // and sends OnTriggerExit2D when they part; here every newly overlapping pair of
            // enabled boxes is reported and no exit is ever sent.
            foreach ((BoxCollider2D a, BoxCollider2D b) in now.Except(touching).ToList())
            {
                a.gameObject.SendToScripts("OnTriggerEnter2D", b);
                b.gameObject.SendToScripts("OnTriggerEnter2D", a);
            }
            touching = now;
        }
    }

    public static class Social
    {
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Leaderboard " + board + ": " + score);
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Achievement " + achievementID + ": " + progress);
            callback(true);
        }
    }
}
