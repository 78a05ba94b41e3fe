// Stand-in for the Unity engine: Camera (orthographic), Collider2D and BoxCollider2D, with trigger and mouse-over messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public int pixelWidth { get; set; } = 1024;
        public int pixelHeight { get; set; } = 768;

        /// <summary>The first active, enabled camera.</summary>
        public static Camera main
        {
            // Any active, enabled camera can be returned here, since this stub ignores tags;
            // Unity's Camera.main returns only an enabled camera tagged MainCamera.
            get { return Object.live.OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && !c.isDestroyed); }
        }

        /// <summary>Orthographic: camera position + (screen - centre) * 2 * orthographicSize / pixelHeight; z = camera z + screen z.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Camera rotation and projection mode are ignored, so the mapping is always
            // orthographic, unlike Unity, which uses the camera's full projection.
            Vector3 c = transform.position;
            float k = 2f * orthographicSize / pixelHeight;
            return new Vector3(c.x + (position.x - pixelWidth / 2f) * k, c.y + (position.y - pixelHeight / 2f) * k, c.z + position.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, new Vector3(0, 0, 0)); }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        /// <summary>Centre = position + offset * lossyScale; size = size * lossyScale (z size 0).</summary>
        public override Bounds bounds
        {
            get
            {
                // Rotation is ignored, so the box stays axis-aligned, while Unity's bounds enclose
                // the rotated box.
                Vector3 p = transform.position, s = transform.lossyScale;
                return new Bounds(new Vector3(p.x + offset.x * s.x, p.y + offset.y * s.y, p.z),
                    new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public static partial class EngineHost
    {
        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        private static HashSet<Collider2D> hovered = new HashSet<Collider2D>();

        private static bool Usable(Collider2D c)
        {
            return !c.isDestroyed && c.enabledFlag && c.gameObject.activeInHierarchy;
        }

        /// <summary>Overlap in x and y only, as 2D physics ignores z.</summary>
        private static bool Overlap(Bounds a, Bounds b)
        {
            return Math.Abs(a.center.x - b.center.x) <= (a.size.x + b.size.x) / 2 && Math.Abs(a.center.y - b.center.y) <= (a.size.y + b.size.y) / 2;
        }

        private static void SendPair((Collider2D, Collider2D) pair, string message)
        {
            if (Usable(pair.Item1))
            {
                SendToAll(pair.Item1.gameObject, message, pair.Item2);
            }
            if (Usable(pair.Item2))
            {
                SendToAll(pair.Item2.gameObject, message, pair.Item1);
            }
        }

        /// <summary>Enter, Stay and Exit for pairs on different objects where one is a trigger; the side left gets Exit when the other is destroyed or deactivated.</summary>
        private static void UpdatePhysics()
        {
            Collider2D[] colliders = Object.live.OfType<Collider2D>().Where(Usable).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    // No Rigidbody2D is needed here, though Unity needs one on a side, and solid
                    // pairs get no collision messages.
                    if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].gameObject != colliders[j].gameObject && Overlap(colliders[i].bounds, colliders[j].bounds))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            HashSet<(Collider2D, Collider2D)> before = contacts;
            contacts = now;
            foreach ((Collider2D, Collider2D) pair in before.Where(p => !now.Contains(p)).ToArray())
            {
                SendPair(pair, "OnTriggerExit2D");
            }
            foreach ((Collider2D, Collider2D) pair in now.ToArray())
            {
                SendPair(pair, before.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }

            // Mouse messages go to the topmost hit only: smallest z, the newest on a tie.
            Camera cam = Camera.main;
            HashSet<Collider2D> over = new HashSet<Collider2D>();
            if (cam != null)
            {
                Vector3 point = cam.ScreenToWorldPoint(Input.mousePosition);
                Bounds pointer = new Bounds(point, new Vector3(0, 0, 0));
                over.UnionWith(colliders.Where(c => Overlap(c.bounds, pointer)).OrderByDescending(c => c.transform.position.z).TakeLast(1));
            }
            HashSet<Collider2D> was = hovered;
            hovered = over;
            foreach (Collider2D c in was.Where(c => !over.Contains(c) && Usable(c)).ToArray())
            {
                SendToAll(c.gameObject, "OnMouseExit", null);
            }
            foreach (Collider2D c in over.Where(c => !was.Contains(c) && Usable(c)).ToArray())
            {
                SendToAll(c.gameObject, "OnMouseEnter", null);
            }
        }
    }
}
