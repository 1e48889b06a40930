// Stand-in for the Unity engine's built-in components, input, camera and physics: plain, written from
// what the game's scripts call. Nothing is drawn or heard; renderers and sounds only keep their state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        // Set by the host (see Host.Pointer); acceleration is set directly.
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        internal static bool held, wasHeld;

        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => !held && wasHeld;
    }

    // Orthographic, on a screen of 1000 by 1000 pixels.
    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;
        public float orthographicSize = 5;
        public static Camera main => Object.FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize / 500;
            return transform.position + new Vector3((p.x - 500) * unit, (p.y - 500) * unit, p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)) };
    }

    // Points along +z, as the 2D camera looks.
    public struct Ray { public Vector3 origin; }
    public struct RaycastHit { public Transform transform; }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { transform = Pick(ray, true, maxDistance)?.transform };
            return hitInfo.transform != null;
        }

        // The nearest enabled collider (BoxCollider only, or BoxCollider2D too) under the ray.
        internal static Collider Pick(Ray ray, bool only3D, float maxDistance)
        {
            Collider best = null;
            float bestDistance = maxDistance;
            foreach (GameObject go in GameObject.all)
                foreach (Component c in go.components)
                    if (c is Collider k && k.enabled && go.activeInHierarchy && (k is BoxCollider || !only3D))
                    {
                        Vector3 p = go.transform.position, half = Half(k);
                        float distance = p.z - ray.origin.z;
                        if (Math.Abs(ray.origin.x - p.x) <= half.x && Math.Abs(ray.origin.y - p.y) <= half.y
                            && distance >= 0 && (best == null ? distance <= bestDistance : distance < bestDistance))
                        {
                            best = k;
                            bestDistance = distance;
                        }
                    }
            return best;
        }

        // Half the box of a collider, in x and y: its size times the object's scale.
        static Vector3 Half(Collider k) => new Vector3(Math.Abs(k.size.x * k.transform.localScale.x) / 2, Math.Abs(k.size.y * k.transform.localScale.y) / 2);

        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // One frame of plain physics (BoxCollider only, as 3D physics): a Rigidbody that uses gravity
        // falls; when two boxes begin to overlap and one of the two has a Rigidbody, each gets
        // OnTriggerEnter with the other's collider. Nothing is pushed apart.
        internal static void Step(float deltaTime)
        {
            var boxes = new List<(BoxCollider k, Vector3 p, Vector3 half, bool body)>();
            foreach (GameObject go in GameObject.all)
                if (go.activeInHierarchy)
                {
                    Rigidbody r = go.GetComponent<Rigidbody>();
                    if (r != null && r.useGravity)
                    {
                        r.velocity.y -= 9.81f * deltaTime;
                        go.transform.position += r.velocity * deltaTime;
                    }
                    foreach (Component c in go.components)
                        if (c is BoxCollider k && k.enabled)
                            boxes.Add((k, go.transform.position, Half(k), r != null));
                }
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    if ((a.body || b.body) && Math.Abs(a.p.x - b.p.x) <= a.half.x + b.half.x && Math.Abs(a.p.y - b.p.y) <= a.half.y + b.half.y)
                    {
                        now.Add((a.k, b.k));
                        if (!touching.Contains((a.k, b.k)))
                            foreach (var (to, other) in new[] { (a.k, b.k), (b.k, a.k) })
                                if (to && other)
                                    to.gameObject.Deliver("OnTriggerEnter", new object[] { other });
                    }
                }
            touching = now;
        }
    }

    public class Collider : Behaviour
    {
        public Vector3 size = Vector3.one;
    }

    public class BoxCollider : Collider { }
    public class BoxCollider2D : Collider { }

    public class Rigidbody : Component
    {
        public bool useGravity;
        internal Vector3 velocity;
    }

    public class Sprite : Object { }

    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public SpriteMaskInteraction maskInteraction;
        public int sortingOrder;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class LineRenderer : Component
    {
        public float startWidth, endWidth;
        Vector3[] positions = new Vector3[2];

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string active = "";

        public static Scene GetActiveScene() => new Scene { name = active };

        // Scenes are built by the host, so loading one makes it active and destroys the last one's
        // objects, but for those kept by DontDestroyOnLoad.
        public static void LoadScene(string sceneName)
        {
            active = sceneName;
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.transform.parent == null && !go.keep && !go.isPrefab)
                    go.Kill();
            Debug.Log("Scene " + sceneName);
        }
    }
}
