/*
 * Hides its object as soon as it wakes, so the menu starts closed until something activates it.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        gameObject.SetActive(false);
	}
	
	void Start () {

    }

    // Update is called once per frame
    void Update () {
	
	}
}
