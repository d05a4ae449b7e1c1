/*
 * Waits until the first frame ends, then spawns the assigned prefab only when the scene holds no
 * EventSystem, so UI input always has one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemChecker : MonoBehaviour {

    public GameObject eventSystem;

    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();

        var foundEventSystem = FindObjectOfType<EventSystem>();
        if (!foundEventSystem)
        {
            Instantiate(eventSystem);
        }
    }
}
