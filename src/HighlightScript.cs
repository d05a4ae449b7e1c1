/*
 * Renders the highlight camera into a screen-sized texture created in Start and draws that texture
 * across the whole screen on every GUI pass, as an overlay. The texture is released on destroy.
 */
using UnityEngine;

public class HighlightScript : MonoBehaviour {

    public RenderTexture highlightTexture;
    public GameObject highlightCamera;

    // Use this for initialization
	void Start () {
        highlightTexture = new RenderTexture(Screen.width, Screen.height, 0);
	}
	
	// Update is called once per frame
	void Update () {
        // The texture is reassigned every frame, so the camera keeps targeting it.
        highlightCamera.GetComponent<Camera>().targetTexture = highlightTexture;
	}

    private void OnGUI()
    {
        GUI.DrawTexture(new Rect(Vector2.zero, new Vector2(Screen.width, Screen.height)), highlightTexture);
    }

    private void OnDestroy()
    {
        highlightTexture.Release();
    }
}
