// Stand-in for NGUI: SpringPanel; the stand-in scroll views move at once and add none, but callers look one up and destroy it.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
}
