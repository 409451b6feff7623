/*
 * For the first three seconds after a level loads, draws a full-screen black texture whose single
 * pixel is lerped further toward clear on every GUI pass.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {

Texture2D black;

	// Use this for initialization
	void Start () {
		
		black = new Texture2D(1, 1);
		black.SetPixels(new Color[]{Color.black});
		black.Apply();
	}
	
	void OnGUI() {
		
		if(Time.timeSinceLevelLoad < 3.0f) {
			
		GUI.DrawTexture(Interface.FullScreen, black, ScaleMode.StretchToFill, true);
		
		black.SetPixel(0, 0, Color.Lerp(black.GetPixel(0, 0), Color.clear, Time.timeSinceLevelLoad / 2.0f));
		black.Apply();
		
		}
		
	}
}
