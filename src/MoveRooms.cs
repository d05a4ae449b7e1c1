/*
 * Moves the main camera 20 units right or left on a left-button release over this object, but only
 * while no active object named Menu exists, so rooms can't change with a menu open.
 */
using UnityEngine;

public class MoveRooms : MonoBehaviour
{

    #region
    public bool goRight;
    private GameObject camera;
    #endregion

    // Use this for initialization
    void Start()
    {
        camera = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseOver()
    {
        //if a menu doesnt exist
        if (GameObject.Find("Menu") == null)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (goRight)
                {
                    // Translate uses the camera's local axes, so with an unrotated camera this is
                    // a shift of 20 along world x.
                    camera.transform.Translate(new Vector3(20, 0, 0));
                }
                else
                {
                    camera.transform.Translate(new Vector3(-20, 0, 0));
                }
            }
        }
    }
}
