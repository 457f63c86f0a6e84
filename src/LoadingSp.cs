/*
 * Spins its object about the z axis by rotateSpeed degrees every physics step.
 */
using UnityEngine;

public class LoadingSp : MonoBehaviour
{
    // rotate speed
    public float rotateSpeed;

    Transform m_cacheTrans;

    void Awake()
    {
        m_cacheTrans = transform;
    }

    void FixedUpdate()
    {
        m_cacheTrans.Rotate(new Vector3(0, 0, rotateSpeed));
    }
}
