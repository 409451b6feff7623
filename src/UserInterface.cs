using UnityEngine;

/// <summary>
/// Shows the upper-left text, and the win or the lose screen as Mode says.
/// </summary>
public class UserInterface : MonoBehaviour {

public static UserInterface Instance;
public string LeftUpText = "";
public InterfaceMode Mode;

	void Awake () {
		Instance = this;
	}
	
	void OnGUI () {
		
		GUI.Label(new Rect(10f, 10f, Screen.width*0.3f, 30f), LeftUpText);
		
		if(Mode == InterfaceMode.Win) {
			GUI.Label(Interface.FullScreen, "You win!");
		} else if(Mode == InterfaceMode.Loose) {
			GUI.Label(Interface.FullScreen, "You lose!");
		}
		
	}
}
