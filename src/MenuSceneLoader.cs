/*
 * On wake, spawns one copy of the assigned menu prefab and keeps the reference in m_Go.
 */
using UnityEngine;

public class MenuSceneLoader : MonoBehaviour {
    
    public GameObject menuUI;

    private GameObject m_Go;

	// Use this for initialization
	void Awake () {
        if (m_Go == null)
        {
            m_Go = (GameObject)Instantiate(menuUI);
        }
	}
}
