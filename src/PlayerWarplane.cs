/*
 * Feeds the Warplane flight model from input: keyboard axes and keys in the editor or the Windows
 * player, device tilt elsewhere, plus on-screen hold buttons for speeding up and slowing down. A
 * cabin button switches to a cockpit view. While it is on, Update pins the camera to the cabin
 * transform each frame, and the plane's mesh is swapped for the cabin mesh.
 */
using UnityEngine;

public class PlayerWarplane : Warplane {

private Rect moveUpRect;
private Rect moveDownRect;
private Rect cabineRect;
public Texture2D moveUpTexture;
public Texture2D moveDownTexture;
public Texture2D cabineTexture;

private GUIStyle style;

private bool onCab;
public Transform cabine;
public Transform mCamera;

	protected override void Start () {
		
		base.Start();
		
		style = new GUIStyle();
		style.alignment = TextAnchor.MiddleCenter;
		
        // Up covers the right fifth of the screen and down the left fifth, starting at mid-height
        // and 30% tall; on a 1000x600 screen, up starts at (800, 300) and measures 200x180.
        moveUpRect = new Rect(Screen.width*0.8f, Screen.height*0.5f, Screen.width*0.2f, Screen.height*0.3f);
        moveDownRect = new Rect(0f, Screen.height*0.5f, Screen.width*0.2f, Screen.height*0.3f);
        cabineRect = new Rect(Screen.width - Interface.defaultButtonSizeX*2.25f, 10f, Interface.defaultButtonSizeX, Interface.defaultButtonSizeY);

	}
	
	protected override void Update () {
			
		if (Application.isEditor || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			vertical = Input.GetAxis("Vertical");	
			horizontal = Input.GetAxis("Horizontal");
			
			moveUp = Input.GetKey(KeyCode.LeftControl);
			moveDown = Input.GetKey(KeyCode.LeftShift);
		}
		else
		{
			// Adding 0.5 shifts the neutral pose, so a device held with acceleration y at -0.5
			// gives zero pitch input.
			vertical = (Input.acceleration.y + 0.5f);
			horizontal = (Input.acceleration.x);
		}
		
		if(onCab) {
			mCamera.position = cabine.position;
			mCamera.rotation = cabine.rotation;
		}
		
	}
	
	void OnGUI() {
		
		if(GUI.Button(cabineRect, cabineTexture, style))
		{
			if(!onCab)
				OnCabine();
			else
				OffCabine();
		}
		
		// RepeatButton is true only while held, so releasing clears the flag unless its key holds
		// it; a held button also cancels the opposite one.
		if(GUI.RepeatButton(moveUpRect, moveUpTexture, style))
		{
			moveDown = false;
			moveUp = true;
		}
		else if(!Input.GetKey(KeyCode.LeftControl))
			moveUp = false;
			
		if(GUI.RepeatButton(moveDownRect, moveDownTexture, style))
		{
			moveUp = false;
			moveDown = true;
		}
		else if(!Input.GetKey(KeyCode.LeftShift))
			moveDown = false;
		
	}
	
	protected override void FixedUpdate() {
		
		base.FixedUpdate ();
	
	}
	
	void OnCabine() {
	
		// SmoothFollow is disabled so it no longer moves the camera; Update then copies the
		// cabin's position and rotation every frame.
		mCamera.GetComponent<SmoothFollow>().enabled = false;
		mCamera.transform.position = cabine.position;
		
		gameObject.GetComponentInChildren<MeshRenderer>().enabled = false;
		cabine.GetComponentInChildren<MeshRenderer>().enabled = true;
		
		onCab = true;
	
	}
	
	void OffCabine() {
		
		mCamera.GetComponent<SmoothFollow>().enabled = true;
		
		gameObject.GetComponentInChildren<MeshRenderer>().enabled = true;
		cabine.GetComponentInChildren<MeshRenderer>().enabled = false;
		
		onCab = false;
	
	}
	
}
