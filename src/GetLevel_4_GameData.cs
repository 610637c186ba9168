/*
 * Draws a centred level-4 settings form with ammunition, time and target fields. Save writes the
 * three values under _4 PlayerPrefs keys and sets Configured_Lev_4 to 1, but only when all three
 * parse as integers. Restore Default sets the flag to 0 and leaves the saved values untouched.
 * Either button then shows mainMenu and deactivates this object.
 */
using UnityEngine;
[System.Serializable]
public class GetLevel_4_GameData : MonoBehaviour{	
	
	public GUISkin mainmenuSkin;
	public float areaWidth;
	public float areaHeight;
	 
	private string missileNum = "100";
	private string tempo = "6";
	private string TargetNum = "30";
	private string myMessage = "Main Menu";
	public GameObject mainMenu;
	

	public virtual void Awake () {
	}
	
	
	
	//================================ OnGUI ================================//
	//-------------------------------------------------------------------------//
	public virtual void  OnGUI ()
	{
		GUI.skin = (mainmenuSkin);
		float startAreaX_mainMenu = (Screen.width / 2) - (areaWidth / 2);
		// A quarter rather than half of the height is subtracted, so the area's top sits a
		// quarter-height above centre and the area extends below it.
		float startAreaY_mainMenu = (Screen.height / 2) - (areaHeight / 4);
		GUILayout.BeginArea(new Rect(startAreaX_mainMenu, startAreaY_mainMenu, areaWidth, areaHeight));
		GUILayout.Label ("Ammunitions Number");
		missileNum = (GUILayout.TextField (missileNum, 25));
		GUILayout.Label ("Time - Minutes");
		tempo = (GUILayout.TextField (tempo, 25));
		// The stated maximum is only label text; the typed count is stored as it is.
		GUILayout.Label ("Target To Hit Max : 58");
		TargetNum = (GUILayout.TextField (TargetNum, 25));
		// Save stores nothing while a field is empty or not a number.
		int valoreMissili, valoreBersagli, valoreTempo;
		if (GUILayout.Button ("Save") && int.TryParse(missileNum, out valoreMissili) && int.TryParse(TargetNum, out valoreBersagli) && int.TryParse(tempo, out valoreTempo))
		{
			PlayerPrefs.SetInt("MaxNumMunizioni_4", valoreMissili);
			PlayerPrefs.SetInt("BersagliDaColpire_4", valoreBersagli);
			
			// Time entries map 1 to -48, 2 to 12, 3 to 72, and anything above 3 to itself times 24
			// (5 gives 120); 0 and negatives are stored unchanged.
			if (valoreTempo == 1)
			{
				valoreTempo = -48;
			}
			else if (valoreTempo == 2)
			{
				valoreTempo = 12;
			}
			else if (valoreTempo == 3)
			{
				valoreTempo = 72;
			}
			else if (valoreTempo >3)
			{
				valoreTempo = valoreTempo * 24; 	// in base al valore di tempo immesso dal giocatore
																				// valoreTempo -3 (non conta piu le prime 3 voci) = numero di 24 da aggiungega al 72)
			}
	
			PlayerPrefs.SetInt("TempoDisponibile_4", valoreTempo);
			PlayerPrefs.SetInt("Configured_Lev_4", 1); 		// VALORE 0 = niente settaggi SICURI
															// VALORE 1 = settaggi impostati
			mainMenu.active = true;
			gameObject.active = false;
		}
		if (GUILayout.Button ("Restore Default"))
		{
			PlayerPrefs.SetInt("Configured_Lev_4", 0);
			mainMenu.active = true;
			gameObject.active = false;
		}
		GUILayout.EndArea();
	}
}
