using UnityEngine;

public class TranTest : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        Example();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Moves direct children only, 10 units along this object's up, once.
    /// </summary>
    void Example()
    {
        foreach (Transform item in transform)
        {
            item.position += transform.up * 10;
        }
    }
}
