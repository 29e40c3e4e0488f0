// Stand-in for the Unity engine: the drawing and physics components - Renderer, Camera,
// ParticleSystem, Collider, BoxCollider. They hold their state; nothing is drawn or simulated.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }

        // Nothing is drawn, so the box has no size; it sits at the object's position.
        public Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }
    }

    // Only an orthographic view is worked out: the UI camera is one.
    public class Camera : Behaviour
    {
        // The enabled cameras of active objects.
        public static Camera[] allCameras
        {
            get
            {
                System.Collections.Generic.List<Camera> cameras = new System.Collections.Generic.List<Camera>();
                foreach (GameObject go in EngineLoop.SceneObjects())
                {
                    Camera cam = go.activeInHierarchy ? (Camera)go.FindComponent(typeof(Camera)) : null;
                    if (cam != null && cam.enabled) cameras.Add(cam);
                }
                return cameras.ToArray();
            }
        }

        // The layers it draws, one bit a layer: all by default.
        public int cullingMask { get; set; } = -1;
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 1f;

        public bool isOrthoGraphic
        {
            get { return orthographic; }
            set { orthographic = value; }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float aspect = Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * orthographicSize * aspect, (position.y - 0.5f) * 2f * orthographicSize, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor { get; set; } = Color.white;
        public float startRotation { get; set; }

        // No particles are made, so none is ever alive.
        public bool IsAlive(bool withChildren)
        {
            return false;
        }
    }
}
