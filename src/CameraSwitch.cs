/*
 * Cycles through a list of objects, keeping exactly one active, and shows the active one's name in
 * a text field.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour {

    public GameObject[] objects;
    public Text text;

    private int m_CurrentActiveObject;

	// Use this for initialization
	void OnEnable () {
        //set the name of the first active object in the list
        text.text = objects[m_CurrentActiveObject].name;
    }

    public void NextCamera()
    {
        // Wraps to the first entry after the last; with three objects, index 2 goes to 0 and index
        // 0 goes to 1.
        var nextActiveObject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (var i = 0; i<objects.Length; i++)
        {
            //loop through and set each object false then set the new active camera rig to true
            objects[i].SetActive(i == nextActiveObject);
        }

        //store what our current active camera rig is
        m_CurrentActiveObject = nextActiveObject;
        //set our text field to the name of the active camera rig
        text.text = objects[m_CurrentActiveObject].name;
    }
}
