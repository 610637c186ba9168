/*
 * Declares a component whose Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Transporter : MonoBehaviour {
	
	void Update () {
	}
}
