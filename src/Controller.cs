using UnityEngine;

public class Controller : Warplane {

	// Use this for initialization
	protected override void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI() {
		
		// Arguments are top value then bottom, so maxSpeed sits at the top and zero at the bottom.
		speed = GUI.VerticalSlider(new Rect(25f, 25f, 30f, (Screen.height*0.5f)), speed, maxSpeed, 0f);
		
	}
	
}
