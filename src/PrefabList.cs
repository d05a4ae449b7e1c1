/*
 * Holds the question prefabs that ItemOptions indexes by answer count; the list order decides
 * which layout each count gets.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrefabList : MonoBehaviour {

    public List<GameObject> prefabsList;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
