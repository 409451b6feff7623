/*
 * Sets up a level from the plane index stored in Selector.num. It starts a looping sound (one clip
 * for index 2, another for the rest), activates that plane, points the camera's follower at it and
 * hides every ring except the first. Rings report hits through CheckPoint; only the current id
 * counts, and the last one switches to the win mode. A crash of the chosen plane switches to the
 * losing mode and silences the camera's audio.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	
public GameObject[] points;
public GameObject point;
public int currentPoint;

public PlayerWarplane pw;

public GameObject[] planes;
public GameObject plane;

public Transform mCamera;

public SoundPlayer sp;
int curPlane;

	// Use this for initialization
	void Start () {
		
		sp = mCamera.GetComponent<SoundPlayer>();
		
		if(Selector.num != 2) {
			sp.PlayLoopSound("stealthloop_cut");
		} else {
			sp.PlayLoopSound("plane_cut");
		}
		
		
		for(int i = 1; i < points.Length; i++) {
			points[i].SetActive(false);
		}
		
		plane = null;
		
		if(plane == null) {
			
			curPlane = Selector.num;
			
			plane = planes[curPlane];
			plane.SetActive(true);
			
			mCamera.GetComponent<SmoothFollow>().Target = plane.transform;
			
			pw = plane.GetComponent<PlayerWarplane>();
			
		}
		
		point = points[currentPoint];
		
	}
	
	public void CheckPoint(int id) {
		
		if(id == currentPoint) {
			
			points[currentPoint].SetActive(false);
			
			// Random.Range with int bounds excludes the maximum, so rnd is 0 or 1, giving an even
			// split between the two clips.
			int rnd = Random.Range(0,2);
			if(rnd>0) {
				SoundPlayer.PlaySound("bonus", false);
			} else {
				SoundPlayer.PlaySound("bonusleech", false);
			}
			
			if(id + 1 < points.Length) {
				
				currentPoint++;
				points[currentPoint].SetActive(true);
				point = points[currentPoint];
				
			} else {
				UserInterface.Instance.Mode = InterfaceMode.Win;
			}
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(pw.isCrashed) {
			UserInterface.Instance.Mode = InterfaceMode.Loose;
			DisableSounds();
		}
	
	}
	
	void DisableSounds() {
		
			AudioSource[] s = mCamera.GetComponents<AudioSource>();
            s[0].enabled = false;
            s[1].enabled = false;
		
	}
}
