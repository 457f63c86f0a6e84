/*
 * Debug GUI with three sliders from 0 to 1, each driving one lerp group: moving a slider stores
 * the value and calls LerpTools.LerpByGroup with group 1, 2 or 3. The property setters issue those
 * calls, so assigning R0, R1 or R2 from code has the same effect.
 */
using UnityEngine;

using EventsPro;

using StarMath;

public class TestUI : MonoBehaviour {

    private float r0 = 1.0f;
    public float R0{
        get { return r0; }
        set { r0 = value;
            LerpTools.LerpByGroup(1, r0);
        }
    }
    private float r1 = 1.0f;
    public float R1
    {
        get { return r1; }
        set {
            r1 = value;
            LerpTools.LerpByGroup(2, r1);
        }
    }
    private float r2 = 1.0f;
    public float R2
    {
        get { return r2; }
        set
        {
            r2 = value;
            LerpTools.LerpByGroup(3, r2);
        }
    }
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnGUI() {
        float c0 = GUILayout.HorizontalSlider(R0, 0.0f, 1.0f, GUILayout.Width(300));
        float c1 = GUILayout.HorizontalSlider(R1, 0.0f, 1.0f, GUILayout.Width(300));
        float c2 = GUILayout.HorizontalSlider(R2, 0.0f, 1.0f, GUILayout.Width(300));
        // Only changed values are assigned, so LerpByGroup isn't called on every GUI pass.
        if (c0 != R0) {
            R0 = c0;
        }
        if (c1 != R1) {
            R1 = c1;
        }
        if (c2 != R2) {
            R2 = c2;
        }
    }
}
