// Stand-in for the Unity engine: TerrainData, a heightmap and splat alphamaps held in memory.
using System;

namespace UnityEngine
{
    public sealed class TerrainData : Object
    {
        float[,] m_Heights = new float[33, 33];
        float[,,] m_Alphamaps = NewAlphamaps(16, 1);

        public Vector3 size { get; set; } = new Vector3(2000f, 600f, 2000f);

        // Heights are normalized 0..1; a new resolution starts flat.
        public int heightmapResolution
        {
            get { return m_Heights.GetLength(0); }
            // Any value of 1 or more is kept exactly, where Unity rounds the resolution to a power
            // of two plus one.
            set { m_Heights = new float[Math.Max(1, value), Math.Max(1, value)]; }
        }

        public int heightmapWidth { get { return heightmapResolution; } }

        public int heightmapHeight { get { return heightmapResolution; } }

        public int alphamapWidth { get { return alphamapResolution; } }

        public int alphamapHeight { get { return alphamapResolution; } }

        public int alphamapResolution
        {
            get { return m_Alphamaps.GetLength(0); }
            set { m_Alphamaps = NewAlphamaps(Math.Max(1, value), alphamapLayers); }
        }

        public int alphamapLayers
        {
            get { return m_Alphamaps.GetLength(2); }
            set { m_Alphamaps = NewAlphamaps(alphamapResolution, Math.Max(1, value)); }
        }

        // [y, x], as Unity.
        public float[,] GetHeights(int xBase, int yBase, int width, int height)
        {
            Check(xBase, yBase, width, height, heightmapResolution);
            var result = new float[height, width];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++) result[y, x] = m_Heights[yBase + y, xBase + x];
            return result;
        }

        public void SetHeights(int xBase, int yBase, float[,] heights)
        {
            Check(xBase, yBase, heights.GetLength(1), heights.GetLength(0), heightmapResolution);
            for (int y = 0; y < heights.GetLength(0); y++)
                for (int x = 0; x < heights.GetLength(1); x++) m_Heights[yBase + y, xBase + x] = Mathf.Clamp(heights[y, x], 0f, 1f);
        }

        // [y, x, layer], as Unity.
        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            Check(x, y, width, height, alphamapResolution);
            int layers = alphamapLayers;
            var result = new float[height, width, layers];
            for (int j = 0; j < height; j++)
                for (int i = 0; i < width; i++)
                    for (int l = 0; l < layers; l++) result[j, i, l] = m_Alphamaps[y + j, x + i, l];
            return result;
        }

        public void SetAlphamaps(int x, int y, float[,,] map)
        {
            Check(x, y, map.GetLength(1), map.GetLength(0), alphamapResolution);
            if (map.GetLength(2) != alphamapLayers) throw new ArgumentException("Array size must match the alphamap layer count.");
            for (int j = 0; j < map.GetLength(0); j++)
                for (int i = 0; i < map.GetLength(1); i++)
                    for (int l = 0; l < map.GetLength(2); l++) m_Alphamaps[y + j, x + i, l] = map[j, i, l];
        }

        // A new alphamap is all first layer.
        static float[,,] NewAlphamaps(int resolution, int layers)
        {
            var maps = new float[resolution, resolution, layers];
            for (int y = 0; y < resolution; y++)
                for (int x = 0; x < resolution; x++) maps[y, x, 0] = 1f;
            return maps;
        }

        static void Check(int x, int y, int width, int height, int resolution)
        {
            if (x < 0 || y < 0 || width < 0 || height < 0 || x + width > resolution || y + height > resolution)
                throw new ArgumentException("Trying to access out-of-bounds terrain data.");
        }
    }
}
