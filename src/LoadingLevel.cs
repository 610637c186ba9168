using UnityEngine;

/// <summary>
/// Sits in the "loading" scene and loads the scene whose index levelToLoad holds.
/// </summary>
[System.Serializable]
public class LoadingLevel : MonoBehaviour {
	
	public virtual void Start () {
		Application.LoadLevel(PlayerPrefs.GetInt("levelToLoad"));
	}
}
