// Stand-in for the Unity engine: Material (its colour only).
namespace UnityEngine
{
    public class Material : Object
    {
        [SerializeField] Color m_Color = Color.white;

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            m_Color = source.m_Color;
        }

        public Color color { get { return m_Color; } set { m_Color = value; } }
    }
}
