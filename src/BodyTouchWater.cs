using UnityEngine;

public class BodyTouchWater : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Only the DynamicWaterPlaneCollider layer counts; touching it reports a collider failure.
        if (other.gameObject.layer == LayerMask.NameToLayer("DynamicWaterPlaneCollider"))
        {
            MonoSingleton<GameUI_Collider>.instance.ShowCollider(EFailType.Collider);
        }
    }
}
