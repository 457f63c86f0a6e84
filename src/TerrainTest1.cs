using UnityEngine;

/// <summary>
/// Digging prototype on a terrain, reached from the TestCube debug buttons: DeformTerrain digs a
/// bowl into the heightmap, TextureDeformation paints the dug texture over the same circle.
/// </summary>
public class TerrainTest1 : MonoBehaviour
{
    // Depth of the bowl at its centre, in world units.
    public float m_digDepth = 1.0f;
    // Alphamap layer of the dug-earth texture.
    public int m_digTextureLayer = 1;

    /// <summary>
    /// Lowers the heights within r of the point, most at the centre and nothing at the edge;
    /// heights stop at 0.
    /// </summary>
    public void DeformTerrain(Vector3 point, float r)
    {
        TerrainData data = GetComponent<Terrain>().terrainData;
        int x0, z0, width, height;
        float cx, cz, rx, rz;
        GetArea(point, r, data.heightmapWidth, data.heightmapHeight, data.size,
            out x0, out z0, out width, out height, out cx, out cz, out rx, out rz);
        if (width <= 0 || height <= 0)
        {
            return;
        }
        float[,] heights = data.GetHeights(x0, z0, width, height);
        float depth = m_digDepth / data.size.y;
        for (int z = 0; z < height; z++)
        {
            for (int x = 0; x < width; x++)
            {
                float d = Distance(x0 + x, z0 + z, cx, cz, rx, rz);
                if (d <= 1.0f)
                {
                    heights[z, x] = Mathf.Max(0, heights[z, x] - depth * (1.0f - d * d));
                }
            }
        }
        data.SetHeights(x0, z0, heights);
    }

    /// <summary>
    /// Gives the dig layer full weight, and every other layer none, within r of the point.
    /// </summary>
    public void TextureDeformation(Vector3 point, float r)
    {
        TerrainData data = GetComponent<Terrain>().terrainData;
        if (m_digTextureLayer >= data.alphamapLayers)
        {
            return;
        }
        int x0, z0, width, height;
        float cx, cz, rx, rz;
        GetArea(point, r, data.alphamapWidth, data.alphamapHeight, data.size,
            out x0, out z0, out width, out height, out cx, out cz, out rx, out rz);
        if (width <= 0 || height <= 0)
        {
            return;
        }
        float[,,] maps = data.GetAlphamaps(x0, z0, width, height);
        for (int z = 0; z < height; z++)
        {
            for (int x = 0; x < width; x++)
            {
                if (Distance(x0 + x, z0 + z, cx, cz, rx, rz) <= 1.0f)
                {
                    for (int layer = 0; layer < data.alphamapLayers; layer++)
                    {
                        maps[z, x, layer] = layer == m_digTextureLayer ? 1.0f : 0.0f;
                    }
                }
            }
        }
        data.SetAlphamaps(x0, z0, maps);
    }

    /// <summary>
    /// The grid rectangle (clamped to the map) around the point, and the point and radius in grid
    /// samples; a map of res samples spans the terrain's size from its position.
    /// </summary>
    private void GetArea(Vector3 point, float r, int resX, int resZ, Vector3 size,
        out int x0, out int z0, out int width, out int height,
        out float cx, out float cz, out float rx, out float rz)
    {
        Vector3 local = point - transform.position;
        cx = local.x / size.x * (resX - 1);
        cz = local.z / size.z * (resZ - 1);
        rx = r / size.x * (resX - 1);
        rz = r / size.z * (resZ - 1);
        x0 = Mathf.Max(0, Mathf.CeilToInt(cx - rx));
        z0 = Mathf.Max(0, Mathf.CeilToInt(cz - rz));
        int x1 = Mathf.Min(resX - 1, Mathf.FloorToInt(cx + rx));
        int z1 = Mathf.Min(resZ - 1, Mathf.FloorToInt(cz + rz));
        width = x1 - x0 + 1;
        height = z1 - z0 + 1;
    }

    // 0 at the centre, 1 on the circle.
    private float Distance(int x, int z, float cx, float cz, float rx, float rz)
    {
        float dx = (x - cx) / rx;
        float dz = (z - cz) / rz;
        return Mathf.Sqrt(dx * dx + dz * dz);
    }
}
