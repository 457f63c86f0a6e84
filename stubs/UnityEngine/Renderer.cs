// Stand-in for the Unity engine: Renderer, visibility and materials.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material[] m_Materials = { new Material() };
        bool m_instanced;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        // Like Unity, reading material(s) gives this renderer its own copies first.
        public Material material { get { Instance(); return m_Materials[0]; } }

        public Material[] materials { get { Instance(); return (Material[])m_Materials.Clone(); } }

        void Instance()
        {
            if (m_instanced) return;
            m_instanced = true;
            for (int i = 0; i < m_Materials.Length; i++)
                if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
        }
    }
}
