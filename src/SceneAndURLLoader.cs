/*
 * Public hooks for loading a scene by name or opening a URL; a scene load first switches off the
 * pause menu found among this object's children in Awake.
 */
using UnityEngine;

public class SceneAndURLLoader : MonoBehaviour {

    private PauseMenu m_PauseMenu;

	// Use this for initialization
	void Awake () {
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
        }

    public void SceneLoad(string sceneName)
    {
        //turn off the pause menus
        m_PauseMenu.MenuOff();
        Application.LoadLevel(sceneName);
    }

    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
	
}
