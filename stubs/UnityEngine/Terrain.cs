// Stand-in for the Unity engine: Terrain, the component that shows a TerrainData.
namespace UnityEngine
{
    public class Terrain : Behaviour
    {
        [SerializeField] TerrainData m_TerrainData;

        public TerrainData terrainData { get { return m_TerrainData; } set { m_TerrainData = value; } }

        // The first enabled terrain on an active object.
        public static Terrain activeTerrain
        {
            get
            {
                foreach (GameObject go in EngineHost.s_objects)
                {
                    if (!go.activeInHierarchy) continue;
                    Terrain t = go.GetComponent<Terrain>();
                    if ((object)t != null && t.enabled) return t;
                }
                return null;
            }
        }
    }
}
