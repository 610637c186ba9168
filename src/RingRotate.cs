/*
 * Spins the object about its local z axis at rotateSpeed degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class RingRotate : MonoBehaviour
{
    public float rotateSpeed = 5f;

    public virtual void Update()
    {
        transform.Rotate(0, 0, rotateSpeed * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
