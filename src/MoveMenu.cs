/*
 * Drags the menu by this bar: holding the left button over the bar sets barPressed, and while
 * dragging the menu shifts by the mouse deltas each frame.
 */
using UnityEngine;

public class MoveMenu : MonoBehaviour {

    public GameObject menu;

    bool barPressed;

    private Vector3 screenPoint;
    private Vector3 offset;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

    }

    void OnMouseOver ()
    {
        if (Input.GetMouseButton(0))
        {
            barPressed = true;
        }
        else
        {
            barPressed = false;
        }
    }

    void OnMouseDrag()
    {
        if (barPressed)
        {
            // Mouse X and Mouse Y give movement since the last frame, applied along the menu's
            // local axes.
            menu.transform.Translate(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"), 0);

        }
    }
}
