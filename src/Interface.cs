using UnityEngine;

/// <summary>
/// Screen areas and button sizes shared by the scripts' GUI.
/// </summary>
public static class Interface {

public static float defaultButtonSizeX = 100f;
public static float defaultButtonSizeY = 100f;
public static float bannerSizeY = 50f;

	public static Rect FullScreen {
		get { return new Rect(0f, 0f, Screen.width, Screen.height); }
	}
}
