using UnityEngine;

public class LifetimeDestroyer : MonoBehaviour {

public float LifeTime;
private float timer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// The object survives one frame past LifeTime, because the timer is compared before it is
		// advanced.
		if(timer > LifeTime) {
			Destroy(gameObject);
		} else {
			timer += Time.deltaTime;
		} 
	
	}
}
