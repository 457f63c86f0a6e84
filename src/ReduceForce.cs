/*
 * Component whose Start and Update do nothing.
 */
using UnityEngine;

public class ReduceForce : MonoBehaviour
{
    void Start()
    { }
    void Update()
    { }

}
