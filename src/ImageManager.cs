/*
 * Shows an item's picture only while that item's question menu is active in the scene. All
 * pictures start hidden. Every frame, each picture is switched on or off depending on whether an
 * active object named after the item plus _Menu can be found. ItemOptions creates those objects
 * under the menu on an item's first click, and CloseMenu deactivates them, which hides the picture
 * again.
 */
using UnityEngine;

public class ImageManager : MonoBehaviour {
    private Color transparent;
    private Color opaque;

    public GameObject Desk;
    public GameObject Bin;
    public GameObject Rug;
    public GameObject PC;
    public GameObject TV;
    public GameObject Router;
    public GameObject Console;
    public GameObject DVD;
    public GameObject CD;
    public GameObject Bookshelf;
    public GameObject Oven;
    public GameObject Table;

    void Start()
    {
        Desk.SetActive(false);
        Bin.SetActive(false);
        PC.SetActive(false);
        Rug.SetActive(false);
        TV.SetActive(false);
        Router.SetActive(false);
        Console.SetActive(false);
        DVD.SetActive(false);
        CD.SetActive(false);
        Bookshelf.SetActive(false);
        Oven.SetActive(false);
        Table.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        handleImage(GameObject.Find("Desk_Menu"), Desk);
        handleImage(GameObject.Find("PC_Menu"), PC);
        handleImage(GameObject.Find("Bin_Menu"), Bin);
        handleImage(GameObject.Find("Rug_Menu"), Rug);
        handleImage(GameObject.Find("TV_Menu"), TV);
        handleImage(GameObject.Find("Router_Menu"), Router);
        // Scene names do not always match the field names, e.g. Console follows Game Console_Menu
        // and CD follows CD_stack_Menu.
        handleImage(GameObject.Find("Game Console_Menu"), Console);
        handleImage(GameObject.Find("DVD_Player_Menu"), DVD);
        handleImage(GameObject.Find("CD_stack_Menu"), CD);
        handleImage(GameObject.Find("Bookshelf_Menu"), Bookshelf);
        handleImage(GameObject.Find("Oven_Menu"), Oven);
        handleImage(GameObject.Find("Table_Menu"), Table);
    }

    /// <summary>
    /// GameObject.Find returns null for inactive objects, so a deactivated menu counts as absent.
    /// </summary>
    private void handleImage(GameObject objectMenuInScene, GameObject objectImage)
    {
        if (objectMenuInScene !=null)
        {
            objectImage.SetActive(true);
        }
        else
        {
            objectImage.SetActive(false);
        }
    }
}
