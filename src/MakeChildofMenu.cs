/*
 * Parents this object under parentMenu on the first frame one is assigned, then stops checking.
 */
using UnityEngine;

public class MakeChildofMenu : MonoBehaviour {

    public GameObject parentMenu;
    public bool parented;

	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
        if (parented == false && parentMenu !=null)
        {
            transform.parent = parentMenu.transform;
            parented = true;
        }
	}
}
