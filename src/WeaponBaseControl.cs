/*
 * Awake turns on the missile player and camera objects when ShipWeapon is "missile", and the
 * bullet pair for any other value, including a missing key.
 */
using UnityEngine;

[System.Serializable]
public class WeaponBaseControl : MonoBehaviour {
	
	public GameObject PlayerMissile;
	public GameObject PlayerBullet;
	
	
	public GameObject CameraMissile;
	public GameObject CameraBullet;
	
	
	void Awake() {
		var weapon = PlayerPrefs.GetString("ShipWeapon");
		if(weapon == "missile") {
			PlayerMissile.SetActiveRecursively(true);
			CameraMissile.SetActiveRecursively(true);
			print("[WeaponBaseControl] Choose missile");
		}
		else	{
			PlayerBullet.SetActiveRecursively(true);
			CameraBullet.SetActiveRecursively(true);
			print("[WeaponBaseControl] Choose bullet");
		}
	}
}
