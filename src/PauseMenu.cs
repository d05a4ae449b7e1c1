/*
 * The pause menu among the scene loader's children; MenuOff turns it off by hiding its object.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

    public void MenuOff () {
        gameObject.SetActive(false);
    }
}
