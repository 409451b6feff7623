using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: builds the scenes as the editor's scenes would, sets the fields as the
/// inspector would, steps frames, delivers the contacts and prints what the player sees.
/// </summary>
public static class Program {

public static GameController gc;
public static Transform mCamera;
public static List<sensor> sensors = new List<sensor>();
static Collider ground;
public static Transform arrow;

	// The aircraft may be given as the first argument.
	public static void Main(string[] args) {
		
		int choice = args.Length > 0 ? int.Parse(args[0]) : 1;
		
		// Plays on a phone: tilt steers, on-screen buttons throttle.
		Application.isEditor = false;
		Application.platform = RuntimePlatform.Android;
		Input.acceleration = new Vector3(0f, -0.5f, 0f);
		Engine.scenes[1] = Hangar;
		Engine.scenes[2] = Flight;
		
		Application.LoadLevel(1);
		Frame();
		Key(KeyCode.D);
		Key(KeyCode.A);
		while(Selector.num != choice) Key(KeyCode.D);
		Key(KeyCode.Space);
		Frame();
		
		Console.WriteLine("Flight with aircraft " + Selector.num + ", engine sound " + Source(0));
		for(int f = 0; f < 1000 && UserInterface.Instance.Mode == InterfaceMode.Game; f++) {
			
			// Throttle up for a second, and the cockpit view on and off.
			if(f == 50) Input.Touch(Screen.width - 50f, Screen.height*0.6f);
			if(f == 100) Input.Lift();
			if(f == 150 || f == 250) {
				Tap(Screen.width - 200f, 50f);
				Console.WriteLine("Cockpit button: camera at " + mCamera.position + ", plane at " + gc.plane.transform.position + ", plane's mesh shown: " + gc.plane.GetComponent<MeshRenderer>().enabled);
			}
			
			GameObject ring = gc.point;
			Frame();
			if(gc.point != ring) {
				Frame();
				Console.WriteLine(ring.name + " reached, sound " + Source(1) + "; the arrow points " + arrow.forward + ", at " + gc.point.name);
			}
		}
		Console.WriteLine(gc.point.name + " reached, sound " + Source(1));
		Console.WriteLine("Interface: " + Shown());
		
		// A second flight, nose down into the ground.
		Application.LoadLevel(2);
		Frame();
		Input.acceleration = new Vector3(0f, 0.5f, 0f);
		for(int f = 0; f < 1000 && UserInterface.Instance.Mode == InterfaceMode.Game; f++) Frame();
		Console.WriteLine("Crash at " + gc.plane.transform.position + ", sound " + Source(1));
		Console.WriteLine("Interface: " + Shown() + "; audio sources enabled: " + string.Join(", ", mCamera.GetComponents<AudioSource>().Select(s => s.enabled)));
		
	}
	
	public static void Hangar() {
		
		Transform stand = new GameObject("Stand").transform;
		Selector selector = new GameObject("Selector").AddComponent<Selector>();
		selector.planes = Enumerable.Range(0, 3).Select(i => Inactive(new GameObject("Aircraft " + i))).ToArray();
		
		GameObject cam = new GameObject("Camera");
		cam.transform.position = new Vector3(0f, 3f, -10f);
		cam.AddComponent<CameraAngar>().target = stand;
		
	}
	
	public static void Flight() {
		
		sensors.Clear();
		ground = new GameObject("Ground").AddComponent<Collider>();
		
		GameObject cam = new GameObject("Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<SoundPlayer>();
		cam.AddComponent<SmoothFollow>();
		mCamera = cam.transform;
		
		new GameObject("Interface").AddComponent<UserInterface>();
		new GameObject("Fade").AddComponent<FadeIn>();
		
		gc = new GameObject("GameController").AddComponent<GameController>();
		gc.mCamera = mCamera;
		gc.planes = Enumerable.Range(0, 3).Select(i => Plane(i)).ToArray();
		gc.points = new GameObject[3];
		for(int i = 0; i < 3; i++) {
			gc.points[i] = new GameObject("Ring " + (i + 1));
			gc.points[i].transform.position = new Vector3(0f, 20f, 30f*(i + 1));
			torus t = gc.points[i].AddComponent<torus>();
			t.gc = gc;
			t.id = i;
		}
		Arrow a = Child(cam, "Arrow").AddComponent<Arrow>();
		a.gc = gc;
		arrow = a.transform;
		
	}
	
	// In the air at its cruise speed, heading +Z.
	static GameObject Plane(int i) {
		
		GameObject o = Inactive(new GameObject("Aircraft " + i));
		o.transform.position = new Vector3(0f, 20f, 0f);
		o.AddComponent<Rigidbody>();
		o.AddComponent<MeshRenderer>();
		PlayerWarplane pw = o.AddComponent<PlayerWarplane>();
		pw.speed = pw.cruiseSpeed = 200f;
		pw.maxSpeed = 400f;
		pw.accSpeed = 50f;
		pw.upSpeed = 60f;
		pw.minTangageSpeed = 120f;
		pw.rotSpeed = 40f;
		pw.mCamera = mCamera;
		pw.cabine = Child(o, "Cabin").transform;
		pw.cabine.localPosition = new Vector3(0f, 1f, 1f);
		pw.cabine.gameObject.AddComponent<MeshRenderer>().enabled = false;
		pw.explosion = Inactive(Child(o, "Explosion"));
		
		sensor nose = Child(o, "Nose").AddComponent<sensor>();
		nose.front = nose.crash = true;
		sensor wheels = Child(o, "Wheels").AddComponent<sensor>();
		wheels.rear = wheels.ground = true;
		nose.pw = wheels.pw = pw;
		sensors.Add(nose);
		sensors.Add(wheels);
		return o;
		
	}
	
	// The physics engine's part: rings that the plane passes through, and the ground.
	static void Contacts() {
		
		if(gc == null || gc.plane == null || !gc.plane.activeSelf) return;
		Vector3 p = gc.plane.transform.position;
		
		if(Vector3.Distance(p, gc.point.transform.position) < 6f) gc.point.SendMessage("OnTriggerEnter", ground);
		
		if(p.y <= 0f && !gc.pw.isCrashed) {
			foreach(sensor s in sensors.Where(s => s.pw == gc.pw)) {
				s.gameObject.SendMessage("OnTriggerEnter", ground);
				s.gameObject.SendMessage("OnCollisionEnter", new Collision(ground.gameObject));
			}
		}
		
	}
	
	static void Frame() {
		Contacts();
		Engine.Step(0.02f);
	}
	
	static void Key(KeyCode key) {
		Input.Press(key);
		Frame();
		Input.Release(key);
		if(Application.loadedLevel == 1) Console.WriteLine("Hangar: " + key + ", aircraft " + Selector.num + " shown");
	}
	
	static void Tap(float x, float y) {
		Input.Touch(x, y);
		Frame();
		Input.Lift();
	}
	
	static GameObject Inactive(GameObject o) {
		o.SetActive(false);
		return o;
	}
	
	static GameObject Child(GameObject parent, string name) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		o.transform.localPosition = Vector3.zero;
		return o;
	}
	
	static string Source(int i) {
		AudioSource s = mCamera.GetComponents<AudioSource>()[i];
		return s.clip == null ? "none" : s.clip.name;
	}
	
	static string Shown() {
		return string.Join(" | ", GUI.drawn.OfType<string>().Where(s => s != ""));
	}
}
