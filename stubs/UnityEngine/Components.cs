// Stand-in for Unity's scene components: Camera (a plain projection), renderers, Rigidbody, colliders.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")) ?? FindObjectOfType<Camera>();
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 10f;
        public float fieldOfView { get; set; } = 60f;
        public float aspect => (float)Screen.width / Screen.height;
        public Color backgroundColor { get; set; }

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
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var s = WorldToScreenPoint(p);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }
    }

    public class Renderer : Component
    {
        private Material[] _materials = { new Material() };
        public bool enabled { get; set; } = true;
        public Material material { get => _materials[0]; set => _materials[0] = value; }
        public Material sharedMaterial { get => material; set => material = value; }
        public Material[] materials { get => _materials; set => _materials = value; }
        public Material[] sharedMaterials { get => _materials; set => _materials = value; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; }
        public bool isVisible => enabled && gameObject.activeInHierarchy;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }
    public class LineRenderer : Renderer
    {
        public int positionCount { get; set; }
        public void SetPosition(int index, Vector3 position) { }
    }
    public class TrailRenderer : Renderer { public void Clear() { } }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force / (mode == ForceMode.Impulse ? mass : 1f) : force * Time.fixedDeltaTime / mass;
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwards = 0, ForceMode mode = ForceMode.Force) =>
            AddForce(((transform.position - position).normalized + Vector3.up * upwards) * force, mode);
        public void MovePosition(Vector3 p) => transform.position = p;
        public void Sleep() => velocity = angularVelocity = Vector3.zero;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }
    public class BoxCollider : Collider { public Vector3 size { get; set; } = Vector3.one; }
    public class SphereCollider : Collider { public float radius { get; set; } = 0.5f; }
    public class CapsuleCollider : Collider { public float radius { get; set; } = 0.5f; public float height { get; set; } = 2f; }
}
