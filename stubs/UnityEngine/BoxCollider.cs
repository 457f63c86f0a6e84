// Stand-in for the Unity engine: BoxCollider, a box shape (centre and size in local space).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center = Vector3.zero;
        [SerializeField] Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }

        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
    }
}
