// Stand-in for the Unity engine's objects and components: no physics, no rendering, no audio.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Object {
	public string name;
	// Clones a GameObject with its components.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject o = (GameObject)original, copy = new GameObject(o.name);
		copy.tag = o.tag;
		foreach(Component c in o.components.Skip(1)) {
			Component k = (Component)c.MemberwiseClone();
			k.gameObject = copy; k.awoke = k.started = false;
			copy.components.Add(k);
		}
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}
	public static void Destroy(Object o) {
		if(o is GameObject g) { g.destroyed = true; Engine.objects.Remove(g); }
		else if(o is Component c) c.gameObject.components.Remove(c);
	}
}

public class GameObject : Object {
	internal List<Component> components = new List<Component>();
	internal bool destroyed;
	public string tag = "Untagged";
	public bool activeSelf = true;
	public Transform transform { get { return (Transform)components[0]; } }
	public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
	public GameObject(string name) {
		this.name = name;
		components.Add(new Transform { gameObject = this });
		Engine.objects.Add(this);
	}
	public void SetActive(bool value) { activeSelf = value; }
	public T AddComponent<T>() where T : Component, new() {
		T c = new T { gameObject = this };
		components.Add(c);
		return c;
	}
	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
	public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
	// Itself first, then its children.
	public T GetComponentInChildren<T>() where T : class {
		return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
	}
	public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray(); }
	// Calls the named method on each component, with the value where it takes one.
	public void SendMessage(string methodName, object value) {
		foreach(Component c in components.ToArray()) Engine.Call(c, methodName, value);
	}
}

public class Component : Object {
	public GameObject gameObject;
	internal bool awoke, started;
	public Transform transform { get { return gameObject.transform; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
	public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour { }

public class Transform : Component {
	Transform mParent;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	// A child's world pose follows its parent's.
	public Transform parent {
		get { return mParent; }
		set { Vector3 p = position; Quaternion r = rotation; mParent?.children.Remove(this); mParent = value; value?.children.Add(this); position = p; rotation = r; }
	}
	public Vector3 position {
		get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
		set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
	}
	public Quaternion rotation {
		get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
		set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
	}
	public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
	public Vector3 forward { get { return rotation * Vector3.forward; } }
	public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }
	public void Rotate(float x, float y, float z, Space relativeTo) {
		rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(x, y, z) : Quaternion.Euler(x, y, z) * rotation;
	}
	public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
	public void RotateAround(Vector3 point, Vector3 axis, float angle) {
		Quaternion q = Quaternion.AngleAxis(angle, axis);
		position = point + q * (position - point);
		rotation = q * rotation;
	}
	public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
}

public class Rigidbody : Component {
	public Vector3 velocity, angularVelocity;
	public bool useGravity;
}

public class Collider : Component { }

// What the host hands to OnCollision messages: the other object.
public class Collision {
	public GameObject gameObject;
	public Collision(GameObject other) { gameObject = other; }
	public Transform transform { get { return gameObject.transform; } }
}

public class Material {
	public Vector2 mainTextureOffset;
}

public class Renderer : Behaviour {
	public Material material = new Material();
	// The mesh's centre in the object's own space.
	public Vector3 meshCenter;
	public Bounds bounds { get { return new Bounds { center = transform.position + transform.rotation * meshCenter }; } }
}

public class MeshRenderer : Renderer { }

public class Texture : Object { }

public class Texture2D : Texture {
	Color[] pixels;
	int width;
	public Texture2D(int width, int height) { this.width = width; pixels = new Color[width*height]; }
	public void SetPixels(Color[] colors) { colors.CopyTo(pixels, 0); }
	public void SetPixel(int x, int y, Color color) { pixels[y*width + x] = color; }
	public Color GetPixel(int x, int y) { return pixels[y*width + x]; }
	public void Apply() { }
}

public class AudioClip : Object { }

// Audio is a device: a source only records what it was told to play.
public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool loop, isPlaying;
	public void Play() { isPlaying = true; }
}

public static class Resources {
	// There are no asset files: hands back an asset of that name.
	public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
}

}
