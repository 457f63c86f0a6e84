// Stand-in for the Unity engine: SkinnedMeshRenderer, a renderer with its own mesh.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        [SerializeField] Mesh m_Mesh;

        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
    }
}
