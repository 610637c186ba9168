/*
 * Takes the player's name from the on-screen keyboard and saves it as CurrentPlayerName. After one
 * second it copies the settings stored for the level named by startingLevel into the unsuffixed
 * keys MaxNumMunizioni, BersagliDaColpire and TempoDisponibile, records currentLevel and loads the
 * next scene. Learning and level1 go through the loading scene with levelToLoad set, while level2
 * to level4 and Tube load scene indices directly.
 */
using UnityEngine;
[System.Serializable]
public class GetPlayerNameScript : MonoBehaviour
{
    public Rect windowRect = new Rect (20, 20, 120, 50);
    public string stringToEdit = "my Name";
    public string startingLevel = "";
    public string inputName = "Anonimous";
    private iPhoneKeyboard keyboard;
    public GameObject waitMessage;
    
    public virtual void Start ()
    {
		print("starting level -> " + startingLevel);
        // The keyboard opens preloaded with inputName; the name stored later is the keyboard text.
        keyboard = iPhoneKeyboard.Open (inputName, iPhoneKeyboardType.Default);
    }
    
    public virtual void Update ()
    	{	
    		
		    // Checked on every Update; each frame with done true saves the name again and starts
		    // another go().
		    if (keyboard.done)
		    	{
			    inputName = keyboard.text;
			    Debug.Log("DONE User input is: " + inputName);					
				PlayerPrefs.SetString("CurrentPlayerName", inputName);
                print("inserito -> " + inputName);
				StartCoroutine(go());
			    	
		    	}
		    
	    }
	    
	/// <summary>
	/// Matches startingLevel exactly and case-sensitively (Tube is capitalised, the rest are lower
	/// case); any other value, including the empty default, does nothing after the wait.
	/// </summary>
	public virtual System.Collections.IEnumerator go ()
    	{
	    
            yield return new WaitForSeconds(1.0f);
           	
	    	if (startingLevel == "learning")
	    	{
	    		print ("scelto learning");
	    		
	    		PlayerPrefs.SetInt("currentLevel", 1);
	    		// PlayerPrefs.GetInt yields 0 for a key never saved, so an unconfigured level
	    		// copies 0 here.
	    		PlayerPrefs.SetInt("MaxNumMunizioni", PlayerPrefs.GetInt("MaxNumMunizioni_L"));
				PlayerPrefs.SetInt("BersagliDaColpire", PlayerPrefs.GetInt("BersagliDaColpire_L"));
				PlayerPrefs.SetInt("TempoDisponibile", PlayerPrefs.GetInt("TempoDisponibile_L"));
				gameObject.active = false;
			    // levelToLoad tells the loading scene which scene follows: 2 for learning here, 3
			    // for level1.
			    PlayerPrefs.SetInt("levelToLoad", 2);
			    Application.LoadLevel("loading");
			    	
		    }
		else if(startingLevel == "level1")
	    	{
	    		
	    		print ("scelto Level 1");
	    		PlayerPrefs.SetInt("currentLevel", 2);
	    		PlayerPrefs.SetInt("MaxNumMunizioni", PlayerPrefs.GetInt("MaxNumMunizioni_1"));
				PlayerPrefs.SetInt("BersagliDaColpire", PlayerPrefs.GetInt("BersagliDaColpire_1"));
				PlayerPrefs.SetInt("TempoDisponibile", PlayerPrefs.GetInt("TempoDisponibile_1"));
				gameObject.active = false;
			    PlayerPrefs.SetInt("levelToLoad", 3);
			    Application.LoadLevel("loading");
			    
		    	
		    }
		else if(startingLevel == "level2")
	    	{
	    		
	    		print ("scelto Level 2");
	    		PlayerPrefs.SetInt("currentLevel", 3);
	    		PlayerPrefs.SetInt("MaxNumMunizioni", PlayerPrefs.GetInt("MaxNumMunizioni_2"));
				PlayerPrefs.SetInt("BersagliDaColpire", PlayerPrefs.GetInt("BersagliDaColpire_2"));
				PlayerPrefs.SetInt("TempoDisponibile", PlayerPrefs.GetInt("TempoDisponibile_2"));
				gameObject.active = false;
			    // Levels 2 to 4 skip the loading scene and load scene 4, 5 or 6 by build index.
			    Application.LoadLevel(4);
			    
		    	
		    }
		else if(startingLevel == "level3")
	    	{
	    		
	    		print ("scelto Level 3");
	    		PlayerPrefs.SetInt("currentLevel", 4);
	    		PlayerPrefs.SetInt("MaxNumMunizioni", PlayerPrefs.GetInt("MaxNumMunizioni_3"));
				PlayerPrefs.SetInt("BersagliDaColpire", PlayerPrefs.GetInt("BersagliDaColpire_3"));
				PlayerPrefs.SetInt("TempoDisponibile", PlayerPrefs.GetInt("TempoDisponibile_3"));
				gameObject.active = false;
			    Application.LoadLevel(5);
			    
		    	
		    }
		else if(startingLevel == "level4")
	    	{
	    		
	    		print ("scelto Level 4");
	    		PlayerPrefs.SetInt("currentLevel", 5);
	    		PlayerPrefs.SetInt("MaxNumMunizioni", PlayerPrefs.GetInt("MaxNumMunizioni_4"));
				PlayerPrefs.SetInt("BersagliDaColpire", PlayerPrefs.GetInt("BersagliDaColpire_4"));
				PlayerPrefs.SetInt("TempoDisponibile", PlayerPrefs.GetInt("TempoDisponibile_4"));
				gameObject.active = false;
			    Application.LoadLevel(6);
			    
		    	
		    }
		else if(startingLevel == "Tube")
	    	{
	    		
	    		print ("scelto tube");
	    		
	    		// Tube reuses the learning (_L) settings but records currentLevel 7 and loads
	    		// scene 7.
	    		PlayerPrefs.SetInt("currentLevel", 7);
	    		PlayerPrefs.SetInt("MaxNumMunizioni", PlayerPrefs.GetInt("MaxNumMunizioni_L"));
				PlayerPrefs.SetInt("BersagliDaColpire", PlayerPrefs.GetInt("BersagliDaColpire_L"));
				PlayerPrefs.SetInt("TempoDisponibile", PlayerPrefs.GetInt("TempoDisponibile_L"));
				gameObject.active = false;
			    Application.LoadLevel(7);
			    
		    }
	    	
	    }
    
}
