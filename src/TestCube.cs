using UnityEngine;

public class TestCube : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
    /// <summary>
    /// Debug buttons that cast 1000 units along local down and act on a TerrainTest1 hit.
    /// </summary>
    void OnGUI()
    {
        // Top button deforms texture, the lower one geometry, both at the hit point.
        if (GUI.Button(new Rect(100, 100, 100, 50), " "))
        {
            RaycastHit hit;
            // Linecast reports only the first collider, so only the nearest object below is
            // affected.
            if (Physics.Linecast(transform.position, transform.position - transform.up * 1000.0f, out hit))
            {
                if (hit.transform.GetComponent<TerrainTest1>())
                {
                    hit.transform.GetComponent<TerrainTest1>().TextureDeformation(hit.point, 10.0f);
                }
            }
        }
        if (GUI.Button(new Rect(100, 200, 100, 50), " "))
        {
            RaycastHit hit;
            if (Physics.Linecast(transform.position, transform.position - transform.up * 1000.0f, out hit))
            {
                if (hit.transform.GetComponent<TerrainTest1>())
                {
                    hit.transform.GetComponent<TerrainTest1>().DeformTerrain(hit.point, 10.0f);
                }
            }
        }
    }
}
