/*
 * On a left click over this object, deactivates every child of the menu except ObjectImages and
 * then hides the menu itself, so it reopens with all item menus off.
 */
using UnityEngine;

public class CloseMenu : MonoBehaviour {

    public GameObject menu;

    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(0))
        {
            for (int i = 0; i < menu.transform.childCount; i++)
            {
                if (menu.transform.GetChild(i).name != "ObjectImages")
                {
                    menu.transform.GetChild(i).gameObject.SetActive(false);
                }
            }

            menu.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
