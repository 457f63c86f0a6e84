using UnityEngine;

/// <summary>
/// The garage's touch input on the garage 3D camera (NGUI_Garage.m_3dCamera); ReSetCamera puts
/// that camera back where the scene placed it.
/// </summary>
public class EasyTouchMyInput : MonoSingleton<EasyTouchMyInput>
{
    private Vector3 m_startPosition;
    private Quaternion m_startRotation;

    void Awake()
    {
        base.Awake();
        m_startPosition = transform.position;
        m_startRotation = transform.rotation;
    }

    public void ReSetCamera()
    {
        transform.position = m_startPosition;
        transform.rotation = m_startRotation;
    }
}
