// Stand-in for the Unity engine's cameras, materials, lights and physics bodies: they hold what the scripts set, nothing is drawn or simulated.
namespace UnityEngine
{
    public enum CameraClearFlags { Skybox, SolidColor }

    public class Camera : Behaviour
    {
        public float aspect = 1, fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
        public Matrix4x4 projectionMatrix;
        public RenderTexture targetTexture;
        public CameraClearFlags clearFlags;
        public Color backgroundColor = new Color(0, 0, 0, 1);
    }

    public class Texture : Object { }
    public class RenderTexture : Texture { }

    public class Material : Object
    {
        public Color color;
        public Texture mainTexture;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Light : Behaviour { }

    public class Rigidbody : Component
    {
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector3 position) { this.position = position; }
    }

    public class CharacterController : Component { }
}
