/*
 * Moves this object vertically while the mouse wheel turns, down for wheel up and up for wheel
 * down, at 25 units per second.
 */
using UnityEngine;

public class Scrolling : MonoBehaviour
{
    public float initialPosition;
    public GameObject itemReference;

    private float scrollSpeed = 25f;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("Mouse ScrollWheel") > 0f)
        {
            // Translate moves along the object's own axes, scaled by deltaTime.
            gameObject.transform.Translate(0f, -scrollSpeed * Time.deltaTime, 0f);
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0f)
        {
            gameObject.transform.Translate(0f, scrollSpeed * Time.deltaTime, 0f);
        }
    }
}
