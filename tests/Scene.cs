using System.Collections.Generic;
using System.Reflection;
using questionNamespace;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds test levels wired as the editor would and sends input as the engine would.
static class Scene
{
    public static GameObject menu;
    public static Score score;

    public static GameObject Label(string name)
    {
        return new GameObject(name).AddComponent<Text>().gameObject;
    }

    public static GameObject InMenu(string path)
    {
        return menu.transform.FindChild(path).gameObject;
    }

    // The left button goes down over target; then a frame runs, and one more for what it activated to start.
    public static void Click(GameObject target)
    {
        Input.mouseButtonDown[0] = true;
        target.SendMessage("OnMouseOver");
        Engine.RunFrame();
        Engine.RunFrame();
    }

    // An empty level with the score, the question prefabs, and the menu with its back button and pictures.
    public static void Room()
    {
        var prefabs = new List<GameObject> { Question(2), Question(3), Question(4), Question(0) };
        Application.LoadLevel("Test");
        score = new GameObject("GameMaster").AddComponent<Score>();
        score.correctText = Label("CorrectText");
        score.incorrectText = Label("IncorrectText");
        new GameObject("PrefabList").AddComponent<PrefabList>().prefabsList = prefabs;
        menu = new GameObject("Menu");
        menu.AddComponent<Menu>();
        Child("backbutton", menu).AddComponent<CloseMenu>().menu = menu;
        var images = Child("ObjectImages", menu).AddComponent<ImageManager>();
        foreach (FieldInfo picture in typeof(ImageManager).GetFields())
            picture.SetValue(images, Child(picture.Name, images.gameObject));
        Engine.RunFrame();
    }

    public static GameObject Item(string name, params MultiArraySprite[] questions)
    {
        var item = new GameObject(name).AddComponent<ItemOptions>();
        item.menu = menu;
        item.questionData = Data(name, questions);
        Engine.RunFrame();
        return item.gameObject;
    }
}
