// Stand-in for the Unity engine: MeshRenderer, draws a MeshFilter's mesh.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
