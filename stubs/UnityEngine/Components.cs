// Stand-in for Unity's scene components: Camera (a plain projection), renderers, Rigidbody, colliders.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Unity gives null when no active camera is tagged MainCamera; this stub then falls back
        /// to any active camera.
        /// </summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")) ?? FindObjectOfType<Camera>();
        public float orthographicSize { get; set; } = 10f;

        // Orthographic projection looking down +z from the camera's position.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var local = transform.InverseTransformPoint(p);
            float ppu = Screen.height / (2f * orthographicSize);
            return new Vector3(Screen.width / 2f + local.x * ppu, Screen.height / 2f + local.y * ppu, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            float ppu = Screen.height / (2f * orthographicSize);
            return transform.TransformPoint(new Vector3((s.x - Screen.width / 2f) / ppu, (s.y - Screen.height / 2f) / ppu, s.z));
        }
    }

    public class Renderer : Component
    {
        private Material[] _materials = { new Material() };
        public Material material { get => _materials[0]; set => _materials[0] = value; }
        public bool receiveShadows { get; set; } = true;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    [System.Flags]
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        /// <summary>
        /// This stub only adds force times fixedDeltaTime to velocity, ignoring mass and the
        /// position, so unlike Unity it never adds torque.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) => velocity += force * Time.fixedDeltaTime;
    }

    public class Collider : Component { }
    public class SphereCollider : Collider { public float radius { get; set; } = 0.5f; }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
}
