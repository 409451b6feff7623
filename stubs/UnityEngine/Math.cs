// Stand-in for the Unity engine's value types: real arithmetic, the engine's conventions
// (forward +Z, up +Y, right +X; Euler turns about Z, then X, then Y).
using N = System.Numerics;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
	public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
	public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
	public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
	public float magnitude { get { return Mathf.Sqrt(x*x + y*y + z*z); } }
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x*d, a.y*d, a.z*d); }
	public static Vector3 operator *(float d, Vector3 a) { return a * d; }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x/d, a.y/d, a.z/d); }
	// Equal within the engine's tolerance.
	public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
	public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
	public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
	public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y*b.z - a.z*b.y, a.z*b.x - a.x*b.z, a.x*b.y - a.y*b.x); }
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta) {
		Vector3 d = target - current;
		return d.magnitude <= maxDelta ? target : current + d.normalized * maxDelta;
	}
	internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }
	internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
	public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
}

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
}

public struct Quaternion {
	N.Quaternion q;
	Quaternion(N.Quaternion q) { this.q = q; }
	public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }
	public static Quaternion Euler(float x, float y, float z) {
		return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y*Mathf.Deg2Rad, x*Mathf.Deg2Rad, z*Mathf.Deg2Rad));
	}
	public static Quaternion AngleAxis(float angle, Vector3 axis) {
		return new Quaternion(N.Quaternion.CreateFromAxisAngle(axis.normalized.n, angle*Mathf.Deg2Rad));
	}
	public static Quaternion LookRotation(Vector3 forward, Vector3 up) {
		Vector3 f = forward.normalized, r = Vector3.Cross(up, f).normalized, u = Vector3.Cross(f, r);
		return new Quaternion(N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
			r.x, r.y, r.z, 0f, u.x, u.y, u.z, 0f, f.x, f.y, f.z, 0f, 0f, 0f, 0f, 1f))));
	}
	public static Quaternion Inverse(Quaternion a) { return new Quaternion(N.Quaternion.Inverse(a.q)); }
	public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(N.Quaternion.Normalize(a.q * b.q)); }
	public static Vector3 operator *(Quaternion a, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.n, a.q)); }
	// Read back from the turned axes, each in 0..360.
	public Vector3 eulerAngles { get {
		Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
		return new Vector3(Mathf.Repeat(Mathf.Asin(-Mathf.Clamp(f.y, -1f, 1f))*Mathf.Rad2Deg, 360f),
			Mathf.Repeat(Mathf.Atan2(f.x, f.z)*Mathf.Rad2Deg, 360f), Mathf.Repeat(Mathf.Atan2(r.y, u.y)*Mathf.Rad2Deg, 360f));
	} }
}

public static class Mathf {
	public const float Deg2Rad = (float)System.Math.PI / 180f, Rad2Deg = 180f / (float)System.Math.PI;
	public static float Abs(float f) { return System.Math.Abs(f); }
	public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
	public static float Sqrt(float f) { return (float)System.Math.Sqrt(f); }
	public static float Asin(float f) { return (float)System.Math.Asin(f); }
	public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
	public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
	public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	public static float Repeat(float t, float length) { return t - (float)System.Math.Floor(t / length) * length; }
}

public static class Random {
	static System.Random r = new System.Random();
	// The maximum is excluded.
	public static int Range(int min, int max) { return r.Next(min, max); }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
	public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }
	public static Color Lerp(Color x, Color y, float t) {
		t = Mathf.Clamp01(t);
		return new Color(x.r + (y.r - x.r)*t, x.g + (y.g - x.g)*t, x.b + (y.b - x.b)*t, x.a + (y.a - x.a)*t);
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
}

public struct Bounds {
	public Vector3 center;
}

public enum Space { Self, World }
public enum TextAnchor { UpperLeft, MiddleCenter }
public enum ScaleMode { StretchToFill }

}
