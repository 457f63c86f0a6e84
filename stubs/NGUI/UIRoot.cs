// Stand-in for NGUI: UIRoot, the root of a UI; keeps the virtual screen height the UI is laid out for.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 640;
}
