// Stand-in for Unity's built-in components: audio, animator, camera, colliders with a ray test
// against boxes, and materials. There is no renderer or sound device here, only their settings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;

        /// <summary>
        /// No sound device here: the clip is not heard.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class Animator : Component
    {
        public bool enabled = true;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value)
            {
                Debug.Log(gameObject.name + " animator: " + name + " = " + value);
            }
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class CapsuleCollider : Collider
    {
        public float height = 2;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest box of an active BoxCollider that the ray enters within maxDistance; as in
        /// Unity, a box that holds the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (BoxCollider box in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null))
            {
                Vector3 centre = box.transform.position + box.center;
                float near = float.NegativeInfinity;
                float far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float step = direction[i] / direction.magnitude;
                    float low = centre[i] - box.size[i] / 2 - origin[i];
                    float high = centre[i] + box.size[i] / 2 - origin[i];
                    if (step == 0)
                    {
                        near = low > 0 || high < 0 ? float.PositiveInfinity : near;
                        continue;
                    }
                    near = Math.Max(near, Math.Min(low / step, high / step));
                    far = Math.Min(far, Math.Max(low / step, high / step));
                }
                if (near > 0 && near <= far && near <= maxDistance && near < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { transform = box.transform, distance = near };
                }
            }
            return hitInfo.transform != null;
        }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }
}
