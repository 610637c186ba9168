/*
 * Holds only finishInsertName, a static flag shared across all instances.
 */
using UnityEngine;

[System.Serializable]
public class InsertPlayerName : MonoBehaviour {
	
	public static bool finishInsertName;
}
