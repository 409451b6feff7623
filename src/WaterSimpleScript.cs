/*
 * Scrolls the renderer's main texture by a fixed offset every physics step to animate the surface.
 */
using UnityEngine;

public class WaterSimpleScript : MonoBehaviour {
    private Renderer rend;
    public Vector2 offestValue;

    // Use this for initialization
	void Start () {
		rend = renderer;
	}

    void FixedUpdate()
    {
        rend.material.mainTextureOffset += offestValue;
    }
}
