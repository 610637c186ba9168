/*
 * Writes a log entry stamped with seconds since startup when the object awakens.
 */
using System;
using UnityEngine;

[Serializable]
public class SetUpIntro : MonoBehaviour
{
    public virtual void Awake()
    {
        Debug.Log("[" + Time.realtimeSinceStartup + "]" + "[SetUpInfo] Awake");
    }

    public virtual void Main()
    {
    }
}
