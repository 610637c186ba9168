/*
 * Draws two editable leaderboard rows every GUI frame, using the assigned style.
 */
using UnityEngine;

[System.Serializable]
public class ClassificaView : MonoBehaviour {
	public GUIStyle classificaStyle ;
	public Transform scritta ;
	public float areaWidth ;
	public float areaHeight ;
	private string str = "- 1 -       Tizio         1230";
	private string str2 = "- 2 -       Tizio         1230";
	
	public virtual void Main () {
	}
	
	public virtual void OnGUI (){
		// This assigns the style to the current skin's textArea itself, so it also applies to
		// other text areas that use that skin.
		GUI.skin.textArea = classificaStyle;
		// Writing the result back keeps any text the user typed in the next frame.
		str = GUILayout.TextArea (str);
		str2 = GUILayout.TextArea (str2);
	}
}
