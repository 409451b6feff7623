/*
 * Checkpoint ring: entering its trigger reports its id to GameController.
 */
using UnityEngine;

public class torus : MonoBehaviour {
	
	public GameController gc;
	public int id;
	
	void OnTriggerEnter() {
		
		gc.CheckPoint(id);
		
	}
	
}
