// Stand-in for Unity's built-in components, not Unity's own code: animation, light, sound, meshes,
// camera and box colliders with Physics.Raycast, holding the state src/ sets and reads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.TryGetValue(name, out int value) ? value : 0;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, unlike Unity, where it turns false once a
            // non-looping clip ends and Play with no clip plays nothing.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public class Material : Object
    {
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Component
    {
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];

        // The vertices of every instance that has a mesh, each moved by its matrix.
        public void CombineMeshes(CombineInstance[] combine)
        {
            vertices = combine.Where(c => c.mesh != null)
                .SelectMany(c => c.mesh.vertices.Select(v => c.transform.MultiplyPoint3x4(v))).ToArray();
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        // The nearest active box along the ray, each box turned with its object.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            // Only box colliders count and scale is ignored, and a ray starting inside a box hits
            // it at distance 0; Unity tests every collider type with scale and skips colliders
            // that contain the origin.
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                Quaternion back = Quaternion.Inverse(box.transform.rotation);
                Vector3 from = back * (origin - box.transform.position) - box.center;
                Vector3 along = back * direction.normalized;
                float near = 0, far = float.MaxValue;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float half = box.size[axis] / 2;
                    if (Math.Abs(along[axis]) < 1e-6f)
                    {
                        far = Math.Abs(from[axis]) > half ? -1 : far;
                        continue;
                    }
                    float t1 = (-half - from[axis]) / along[axis], t2 = (half - from[axis]) / along[axis];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = box, distance = near };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
