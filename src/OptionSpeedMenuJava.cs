/*
 * Lets the player pick a forward speed, stored as the ForwardSpeed float (50 to 300) that
 * PlayerControls.Awake reads as its forward force. Each button also sets SetSpeedByOptionGui to 1
 * and returns to the main menu by deactivating this object.
 */
using System;
using UnityEngine;

[Serializable]
public class OptionSpeedMenuJava : MonoBehaviour
{
	public GUISkin mainmenuSkin;

	public float areaWidth;

	public float areaHeight;

	public float forwarSpeed;

	private float ScreenX;

	private float ScreenY;

	public GameObject mainMenu;

	public virtual void Awake()
	{
		PlayerPrefs.SetInt("SetSpeedByOptionGui", 2);
		PlayerPrefs.SetInt("SetSoundByOptionGui", 2);
	}

	public virtual void OnGUI()
	{
		GUI.skin = mainmenuSkin;
		// Centres the area. Screen.width / 2 is integer division, so a width of 801 with areaWidth
		// 200 gives x = 400 - 100 = 300.
		float x = Screen.width / 2 - areaWidth / 2f;
		float y = Screen.height / 2 - areaHeight / 2f;
		GUILayout.BeginArea(new Rect(x, y, areaWidth, areaHeight));
		GUILayout.Label("Flying Speed Settig");
		if (GUILayout.Button("Fly Speed Low"))
		{
			// PlayerControls uses this value only on Android and BlackBerry; on other platforms
			// its Awake resets forwardForce to 50.
			PlayerPrefs.SetFloat("ForwardSpeed", 50f);
			PlayerPrefs.SetInt("SetSpeedByOptionGui", 1);
			mainMenu.active = true;
			base.gameObject.active = false;
		}
		if (GUILayout.Button("Fly Speed Normal"))
		{
			PlayerPrefs.SetInt("SetSpeedByOptionGui", 1);
			PlayerPrefs.SetFloat("ForwardSpeed", 100f);
			mainMenu.active = true;
			base.gameObject.active = false;
		}
		if (GUILayout.Button("Fly Speed Fast Low"))
		{
			PlayerPrefs.SetInt("SetSpeedByOptionGui", 1);
			PlayerPrefs.SetFloat("ForwardSpeed", 150f);
			mainMenu.active = true;
			base.gameObject.active = false;
		}
		if (GUILayout.Button("Fly Speed Fast"))
		{
			PlayerPrefs.SetInt("SetSpeedByOptionGui", 1);
			PlayerPrefs.SetFloat("ForwardSpeed", 200f);
			mainMenu.active = true;
			base.gameObject.active = false;
		}
		if (GUILayout.Button("Fly Speed Very Fast"))
		{
			PlayerPrefs.SetInt("SetSpeedByOptionGui", 1);
			PlayerPrefs.SetFloat("ForwardSpeed", 300f);
			mainMenu.active = true;
			base.gameObject.active = false;
		}
		GUILayout.EndArea();
	}
}
