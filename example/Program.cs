/*
 * The start: plays the engine's part. It makes the prefabs and the question data (blank placeholder
 * sprites: the art is missing), registers the level Room wired as the editor would, loads it, and
 * then reads commands from standard input, one a line, until the input ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QuestionArrays;
using questionNamespace;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;

public static class Program
{
    /// <summary>
    /// Built once in Main and handed by reference to the PrefabList in Room; the order is 2, 3, 4
    /// and 0 choices, the same answer counts as the bin's questions 0 to 3.
    /// </summary>
    static List<GameObject> questionPrefabs;
    static GameObject eventSystemPrefab, menuUIPrefab;
    static ItemQuestionsData binData, pcData;

    static void Main()
    {
        // Each object made here is added to Engine.scene, but the LoadLevel call below clears that
        // list first. These prefabs then get no frames and no Find reaches them: they live on only
        // through the static fields, and Instantiate copies them back into the scene.
        questionPrefabs = new List<GameObject> { Question(2), Question(3), Question(4), Question(0) };
        eventSystemPrefab = new GameObject("EventSystem");
        eventSystemPrefab.AddComponent<EventSystem>();
        menuUIPrefab = new GameObject("MenuUI");
        menuUIPrefab.AddComponent<SceneAndURLLoader>();
        Child("PauseMenu", menuUIPrefab).AddComponent<PauseMenu>();
        Child("ResetButton", menuUIPrefab).AddComponent<LevelReset>();
        // Bin: question 0 has two answers naming follow-ups 1 and 2, flagged true then false;
        // questions 1 and 2 have three and four answers naming 3; question 3 has none, so it gets
        // no answer sprites.
        binData = Data("Bin", Answers(new[] { 1, 2 }, true, false), Answers(new[] { 3, 3, 3 }, false, false, true),
            Answers(new[] { 3, 3, 3, 3 }, false, true, false, false), Answers(new int[0]));
        pcData = Data("PC", Answers(new[] { 1, 1 }, false, true), Answers(new[] { 9, 9, 9, 9 }, true, false, false, false));

        // Load calls the registered builder right after clearing the scene, so Room runs inside
        // LoadLevel; a builder registered after LoadLevel would not run for this load.
        Engine.levels["Room"] = Room;
        Application.LoadLevel("Room");
        // Room only creates objects; no Awake or Start has run until these frames.
        Frames();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces give no empty words, and a blank line is skipped rather than sent to
            // Run.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0) Run(words);
        }
    }

    /// <summary>
    /// Builds the level by hand on each load and sets the public fields the scripts read; scene
    /// order is creation order, which decides which object of a repeated name Find and
    /// FindObjectOfType return first.
    /// </summary>
    static void Room()
    {
        var mainCamera = new GameObject("Main Camera");
        // At z = -10 the camera's rays go along +z for 10 units before Physics.Raycast hits the
        // plane z = 0.
        mainCamera.transform.position = new Vector3(0, 0, -10);
        mainCamera.AddComponent<Camera>();
        var highlightCamera = new GameObject("Highlight Camera");
        highlightCamera.AddComponent<Camera>();
        mainCamera.AddComponent<HighlightScript>().highlightCamera = highlightCamera;

        var score = new GameObject("GameMaster").AddComponent<Score>();
        score.correctText = new GameObject("CorrectText").AddComponent<Text>().gameObject;
        score.incorrectText = new GameObject("IncorrectText").AddComponent<Text>().gameObject;
        // The list is shared, not copied, so this is the same list the prefabs were put in.
        new GameObject("PrefabList").AddComponent<PrefabList>().prefabsList = questionPrefabs;

        var menu = new GameObject("Menu");
        menu.AddComponent<Menu>();
        Child("backbutton", menu).AddComponent<CloseMenu>().menu = menu;
        var images = Child("ObjectImages", menu).AddComponent<ImageManager>();
        // Each public field of ImageManager gets a child object of the same name under
        // ObjectImages; a public field whose type cannot hold a GameObject would make SetValue
        // throw.
        foreach (FieldInfo picture in typeof(ImageManager).GetFields())
            picture.SetValue(images, Child(picture.Name, images.gameObject));
        Child("MenuBar", menu).AddComponent<MoveMenu>().menu = menu;

        Item("Bin", new Vector3(-4, -2, 0), binData, menu);
        Item("PC", new Vector3(4, 1, 0), pcData, menu);
        new GameObject("LeftArrow").AddComponent<MoveRooms>();
        new GameObject("RightArrow").AddComponent<MoveRooms>().goRight = true;
        new GameObject("MenuTitle").AddComponent<MakeChildofMenu>().parentMenu = menu;

        var cameraSwitch = new GameObject("CameraSwitch").AddComponent<CameraSwitch>();
        cameraSwitch.objects = new[] { new GameObject("FreeLookCameraRig"), new GameObject("HandheldCamera") };
        // Only the first rig starts active.
        cameraSwitch.objects[1].SetActive(false);
        cameraSwitch.text = new GameObject("CameraName").AddComponent<Text>();
        new GameObject("EventSystemChecker").AddComponent<EventSystemChecker>().eventSystem = eventSystemPrefab;
        new GameObject("MenuSceneLoader").AddComponent<MenuSceneLoader>().menuUI = menuUIPrefab;
        new GameObject("Target").AddComponent<PlaceTargetWithMouse>();
    }

    /// <summary>
    /// Goes through Transform.parent, which keeps the world position. The new object sits at the
    /// origin, so under a parent at (4, 1, 0) its local position becomes (-4, -1, 0). The parents
    /// used in Room are at the origin, so there it stays zero.
    /// </summary>
    public static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// The fields are set after AddComponent, which works because Awake and Start run only in the
    /// next frame.
    /// </summary>
    static void Item(string name, Vector3 position, ItemQuestionsData data, GameObject menu)
    {
        var item = new GameObject(name).AddComponent<ItemOptions>();
        item.transform.position = position;
        item.menu = menu;
        item.questionData = data;
    }

    // A question prefab: a sprite whose Choices hold choice0, choice1, ... each with a choicetext sprite.
    public static GameObject Question(int answers)
    {
        // Children are named choice0 up to choice(answers - 1); Question(0) gives a Choices object
        // with no choice children.
        var question = new GameObject("Question" + answers);
        question.AddComponent<SpriteRenderer>();
        var choices = Child("Choices", question);
        choices.AddComponent<ChoiceManager>();
        for (int i = 0; i < answers; i++)
        {
            var choice = Child("choice" + i, choices);
            choice.AddComponent<Choice>();
            Child("choicetext", choice).AddComponent<SpriteRenderer>();
        }
        return question;
    }

    // One question's answers: the follow-up each names and whether each is correct.
    public static MultiArraySprite Answers(int[] next, params bool[] pointup)
    {
        // One blank Sprite per pointup flag, so the flags fix the answer count, while next is kept
        // as given. For example, next {1, 2} with flags true, false gives two sprites.
        var answers = new ArraySprite { SpriteArray = pointup.Select(p => new Sprite()).ToList(), nextQuestion = next.ToList(), pointup = pointup.ToList() };
        return new MultiArraySprite { Sprite = answers };
    }

    public static ItemQuestionsData Data(string item, params MultiArraySprite[] questions)
    {
        // One question sprite per MultiArraySprite, named by item and index ("Bin question 0" and
        // so on), so both lists share indexes and length.
        var questionText = questions.Select((q, i) => new Sprite { name = item + " question " + i }).ToList();
        return new ItemQuestionsData { _questionText = questionText, _optionsText = questions.ToList() };
    }

    // A frame, and one more for what it activated or spawned to wake and start.
    static void Frames()
    {
        Engine.RunFrame();
        Engine.RunFrame();
    }

    // An active object by name (for show, also one in any state), or a path a/b/c under an active object.
    static GameObject Find(string path, bool anyState)
    {
        // Splits at the first slash only: "Menu/ObjectImages/x" gives "Menu" and "ObjectImages/x",
        // and FindChild walks the rest.
        string[] parts = path.Split('/', 2);
        GameObject found = GameObject.Find(parts[0]);
        if (parts.Length == 1)
            return found == null && anyState ? Engine.scene.Find(go => go.name == path) : found;
        Transform child = found == null ? null : found.transform.FindChild(parts[1]);
        return child == null ? null : child.gameObject;
    }

    static void Run(string[] words)
    {
        string command = words[0];
        string rest = string.Join(" ", words.Skip(1));
        // This switch handles the commands that only set input and run frames; the five that need
        // a target break out to the lookup below, and any other word is reported.
        switch (command)
        {
            case "wheel":
                // RunFrame clears Input after its first frame, so only the first of the two frames
                // sees this value.
                Input.axes["Mouse ScrollWheel"] = float.Parse(rest);
                Frames();
                return;
            case "key":
                KeyCode key;
                if (!Enum.TryParse(rest, out key))
                {
                    Console.WriteLine("unknown key: " + rest);
                    return;
                }
                Input.keysDown.Add(key);
                Frames();
                return;
            case "point":
                // Input.Clear does not reset mousePosition, so the point stays for later commands.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                Frames();
                return;
            case "hover": case "click": case "drag": case "press": case "show":
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                return;
        }

        // drag takes its last two words as Mouse X and Mouse Y, so "drag MenuBar 2 -3" names
        // MenuBar. press names one word, then a method and an optional argument. The rest take the
        // whole remainder, spaces included, as in "show Main Camera".
        string name = command == "drag" ? string.Join(" ", words.Skip(1).SkipLast(2)) : command == "press" ? words[1] : rest;
        GameObject target = Find(name, command == "show");
        if (target == null)
        {
            Console.WriteLine("not found: " + name);
            return;
        }
        switch (command)
        {
            case "hover":
                target.SendMessage("OnMouseOver");
                Frames();
                break;
            case "click":
                // SendMessage runs at once, before the frame, so OnMouseOver handlers see the
                // button-down flag set here; the down and the later up flags each last one frame
                // before Input is cleared.
                Input.mouseButtonDown[0] = true;
                target.SendMessage("OnMouseOver");
                // Only the first component that implements IPointerClickHandler gets the click.
                IPointerClickHandler handler = target.GetComponent<IPointerClickHandler>();
                if (handler != null) handler.OnPointerClick(new PointerEventData());
                Frames();
                Input.mouseButtonUp[0] = true;
                target.SendMessage("OnMouseOver");
                Frames();
                target.SendMessage("OnMouseExit");
                Frames();
                break;
            case "drag":
                // The held button and both axes last one frame, so a longer drag needs repeated
                // commands.
                Input.mouseButton[0] = true;
                Input.axes["Mouse X"] = float.Parse(words[words.Length - 2]);
                Input.axes["Mouse Y"] = float.Parse(words[words.Length - 1]);
                target.SendMessage("OnMouseOver");
                target.SendMessage("OnMouseDrag");
                Frames();
                break;
            case "press":
                // A missing argument word sends null, which Call passes only to a method that
                // takes a parameter.
                target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
                Frames();
                break;
            case "show":
                Text text = target.GetComponent<Text>();
                // Reports activeSelf, so a child of an inactive parent can still show as active;
                // the position is the world position.
                Console.WriteLine("{0}: {1}, position {2}, layer {3}{4}", name, target.activeSelf ? "active" : "inactive",
                    target.transform.position, target.layer, text == null ? "" : ", text \"" + text.text + "\"");
                break;
        }
    }
}
