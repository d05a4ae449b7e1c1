/*
 * Reloads the currently loaded level asynchronously whenever this object receives a pointer click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour, IPointerClickHandler {
    public void OnPointerClick(PointerEventData data)
    {
        Application.LoadLevelAsync(Application.loadedLevelName);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
