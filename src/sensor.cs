/*
 * Reports contacts to the PlayerWarplane. Each role flag set on this instance turns the matching
 * plane field true on trigger enter or collision stay and false on trigger exit. An instance
 * marked crash asks the plane to check for a crash on impact.
 */
using UnityEngine;

public class sensor : MonoBehaviour {
	
	public bool rear;
	public bool front;
	public bool upFront;
	public bool ground;
	public bool crash;
	public PlayerWarplane pw;
	bool stay;
	
	void OnTriggerEnter(Collider col) {
		
		if(rear)
			pw.rearSensor = true;
			
		if(front)
			pw.frontSensor = true;
			
		if(upFront)
			pw.upFrontSensor = true;
		
		if(ground)
			pw.onGround = true;
    		
	}
	
	void OnTriggerExit(Collider col) {
		
		if(rear)
			pw.rearSensor = false;
			
		if(front)
			pw.frontSensor = false;
			
		if(upFront)
			pw.upFrontSensor = false;
    	
		if(ground)
			pw.onGround = false;
    	
	}
	
	void OnCollisionStay(Collision col) {
		
		
		if(rear)
			pw.rearSensor = true;
			
		if(front)
			pw.frontSensor = true;
			
		if(upFront)
			pw.upFrontSensor = true;
    	
		if(ground)
			pw.onGround = true;
    	
	}
	
	void OnCollisionEnter(Collision col) {
    	
		if(crash)
			pw.CheckCrash();
    	
	}
	
}
