/*
 * Plane selection screen that shows one plane from the list at a time and cycles through them with
 * D and A or the on-screen arrows, wrapping at both ends. The static num keeps the chosen index
 * after the scene changes. Space or the play button loads scene 2.
 */
using UnityEngine;

public class Selector : MonoBehaviour {

public Texture2D left;
public Texture2D right;
public Texture2D play;
Rect rightRect, leftRect, playRect;
	
public GameObject[] planes;
public GameObject plane;
public static int num;

private GUIStyle style;

	// Use this for initialization
	void Start () {

		plane = planes[0];
		plane.SetActive(true);
		num = 0;
		
		// Each button is a square a tenth of the screen width across, raised by the banner height.
		rightRect = new Rect(Screen.width*0.8f, Screen.height*0.45f - Interface.bannerSizeY, Screen.width*0.1f, Screen.width*0.1f);
		leftRect = new Rect(Screen.width*0.1f, Screen.height*0.45f - Interface.bannerSizeY, Screen.width*0.1f, Screen.width*0.1f);
		playRect = new Rect(Screen.width*0.45f, Screen.height*0.8f - Interface.bannerSizeY, Screen.width*0.1f, Screen.width*0.1f);
		
		style = new GUIStyle();

	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.D)) {
			
			plane.SetActive(false);
			num++;
			
			// The modulo wraps past the end: with three planes, num going from 2 to 3 becomes 0.
			num = num%planes.Length;
			
			plane = planes[num];
			plane.SetActive(true);
			
		}
	
		if(Input.GetKeyDown(KeyCode.A)) {
			
			plane.SetActive(false);
			
			if(num != 0) {
				num--;
			} else {
				// Stepping left from index 0 wraps to the last plane.
				num = planes.Length-1;
			}
			
			plane = planes[num];
			plane.SetActive(true);
			
		}
	
		if(Input.GetKeyDown(KeyCode.Space)) {
			
			Application.LoadLevel(2);
			
		}
	
	}
	
	void OnGUI() {
		
		if(GUI.Button(rightRect, right, style)) {
			
			plane.SetActive(false);
			num++;
			
			num = num%planes.Length;
			
			plane = planes[num];
			plane.SetActive(true);
			
		}
	
		if(GUI.Button(leftRect, left, style)) {
			
			plane.SetActive(false);
			
			if(num != 0) {
				num--;
			} else {
				num = planes.Length-1;
			}
			
			plane = planes[num];
			plane.SetActive(true);
			
		}
	
		if(GUI.Button(playRect, play, style)) {
			
			Application.LoadLevel(2);
			
		}
		
	}
	
}
