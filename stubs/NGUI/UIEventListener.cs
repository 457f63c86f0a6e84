// Stand-in for NGUI: UIEventListener, a component that forwards the UI camera's OnClick to a delegate.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    // Sent by the UI camera (here the host's Click) to the clicked collider's object.
    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    // The object's listener, added on first use.
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
