/*
 * Carries only empty Update and Main methods, so it does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class SetUpLevel : MonoBehaviour
{
    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
