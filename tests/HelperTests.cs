/*
 * xUnit facts that build small scenes by hand, drive them through Engine.RunFrame, the static
 * Input flags and SendMessage, and then check positions, active flags, texts and the loaded level.
 * Most start with Empty, which loads a level with no builder and so leaves an empty scene. The
 * tests share static engine state, and objects made before Empty, like the prefabs in two tests,
 * drop out of the scene and act only as originals to copy.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;
using static Program;
using static Scene;

public class HelperTests
{
    /// <summary>
    /// SetTarget is private but still reached, because MonoBehaviour.Call also looks up non-public
    /// methods.
    /// </summary>
    class Receiver : MonoBehaviour
    {
        public Transform target;
        void SetTarget(Transform value) { target = value; }
    }

    /// <summary>
    /// Test has no registered builder, so loading it fires OnDestroy on awoken behaviours, clears
    /// the scene and builds nothing.
    /// </summary>
    static void Empty() { Application.LoadLevel("Test"); }

    [Fact]
    public void BarDragsTheMenuOnlyWithTheButtonHeld()
    {
        Empty();
        var menu = new GameObject("Menu");
        var bar = Child("MenuBar", menu);
        bar.AddComponent<MoveMenu>().menu = menu;
        Engine.RunFrame();

        // The first pass holds the button and moves the menu by (2, -3, 0). The second sends the
        // same deltas with the button up, and the unchanged total shows it added nothing. The menu
        // starts at the origin, so its position is the total movement.
        foreach (bool held in new[] { true, false })
        {
            Input.mouseButton[0] = held;
            Input.axes["Mouse X"] = 2;
            Input.axes["Mouse Y"] = -3;
            bar.SendMessage("OnMouseOver");
            bar.SendMessage("OnMouseDrag");
            Engine.RunFrame();
        }
        Assert.Equal(new Vector3(2, -3, 0), menu.transform.position);
    }

    [Fact]
    public void ArrowsMoveTheCameraUnlessTheMenuIsOpen()
    {
        Empty();
        var camera = new GameObject("Main Camera");
        var right = new GameObject("RightArrow");
        right.AddComponent<MoveRooms>().goRight = true;
        var left = new GameObject("LeftArrow");
        left.AddComponent<MoveRooms>();
        Engine.RunFrame();

        Action<GameObject> release = arrow =>
        {
            // The release flag is set before the message so OnMouseOver sees it, and RunFrame
            // clears it afterwards, so each call is one release.
            Input.mouseButtonUp[0] = true;
            arrow.SendMessage("OnMouseOver");
            Engine.RunFrame();
        };
        release(right);
        Assert.Equal(20, camera.transform.position.x);
        release(left);
        release(left);
        // One release right reaches 20 and two left reach -20, a step of 20 along x.
        Assert.Equal(-20, camera.transform.position.x);

        // An active object named Menu now exists, and with it the right arrow no longer moves the
        // camera.
        new GameObject("Menu");
        release(right);
        Assert.Equal(-20, camera.transform.position.x);
    }

    [Fact]
    public void CameraSwitchKeepsOneRigActiveAndWraps()
    {
        Empty();
        var rigs = new[] { new GameObject("FreeLookRig"), new GameObject("HandheldRig") };
        var cameraSwitch = new GameObject("CameraSwitch").AddComponent<CameraSwitch>();
        cameraSwitch.objects = rigs;
        cameraSwitch.text = Label("RigName").GetComponent<Text>();
        // After one frame the label shows the first rig's name.
        Engine.RunFrame();
        Assert.Equal("FreeLookRig", cameraSwitch.text.text);

        cameraSwitch.NextCamera();
        Assert.Equal((false, true, "HandheldRig"), (rigs[0].activeSelf, rigs[1].activeSelf, cameraSwitch.text.text));
        // A second switch wraps back to the first rig.
        cameraSwitch.NextCamera();
        Assert.Equal((true, false, "FreeLookRig"), (rigs[0].activeSelf, rigs[1].activeSelf, cameraSwitch.text.text));
    }

    [Fact]
    public void CheckerAddsAnEventSystemOnlyWhenThereIsNone()
    {
        // Made before Empty, the prefab leaves the scene, so the only EventSystem(Clone) that Find
        // can see is one the checker spawned.
        var prefab = new GameObject("EventSystem");
        prefab.AddComponent<EventSystem>();
        foreach (bool present in new[] { false, true })
        {
            Empty();
            if (present) new GameObject("EventSystem").AddComponent<EventSystem>();
            new GameObject("EventSystemChecker").AddComponent<EventSystemChecker>().eventSystem = prefab;
            Engine.RunFrame();
            Assert.Equal(!present, GameObject.Find("EventSystem(Clone)") != null);
        }
    }

    [Fact]
    public void HighlightCameraRendersIntoAScreenSizedTexture()
    {
        Empty();
        var highlightCamera = new GameObject("Highlight Camera").AddComponent<Camera>();
        var highlight = new GameObject("Main Camera").AddComponent<HighlightScript>();
        highlight.highlightCamera = highlightCamera.gameObject;
        Engine.RunFrame();

        // Screen here is 1024 by 768, so that is the expected texture size.
        Assert.Equal((Screen.width, Screen.height), (highlight.highlightTexture.width, highlight.highlightTexture.height));
        Assert.Same(highlight.highlightTexture, highlightCamera.targetTexture);
    }

    [Fact]
    public void PointerClickReloadsTheLevel()
    {
        // A builder is registered so the reload makes a fresh ResetButton; NotSame then shows the
        // scene was rebuilt, not kept.
        Engine.levels["Reset"] = () => new GameObject("ResetButton").AddComponent<LevelReset>();
        Application.LoadLevel("Reset");
        var button = GameObject.Find("ResetButton");

        button.GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());
        Assert.Equal("Reset", Application.loadedLevelName);
        Assert.NotSame(button, GameObject.Find("ResetButton"));
    }

    [Fact]
    public void TitleMovesUnderTheMenuOnceItIsSet()
    {
        Empty();
        var menu = new GameObject("Menu");
        var title = new GameObject("MenuTitle").AddComponent<MakeChildofMenu>();
        Engine.RunFrame();
        Assert.Null(title.transform.parent);

        title.parentMenu = menu;
        Engine.RunFrame();
        Assert.Same(menu.transform, title.transform.parent);
        // A later change of parentMenu is ignored, and the title stays under the first menu.
        title.parentMenu = new GameObject("Other");
        Engine.RunFrame();
        Assert.Same(menu.transform, title.transform.parent);
    }

    [Fact]
    public void MenuHidesItselfOnAwake()
    {
        Empty();
        var menu = new GameObject("Menu");
        menu.AddComponent<Menu>();
        Engine.RunFrame();
        Assert.False(menu.activeSelf);
    }

    [Fact]
    public void MenuSceneLoaderSpawnsTheMenuUIOnce()
    {
        // Made before Empty, so it is out of the scene and runs no frames; the two frames check
        // that the spawn does not repeat.
        var menuUI = new GameObject("MenuUI");
        Empty();
        new GameObject("MenuSceneLoader").AddComponent<MenuSceneLoader>().menuUI = menuUI;
        Engine.RunFrame();
        Engine.RunFrame();
        Assert.Single(Engine.scene.FindAll(go => go.name == "MenuUI(Clone)"));
    }

    [Fact]
    public void LoaderTurnsOffThePauseMenuLoadsTheSceneAndOpensTheUrl()
    {
        Engine.levels["Next"] = () => new GameObject("NextRoom");
        Empty();
        var loader = new GameObject("SceneAndURLLoader");
        loader.AddComponent<SceneAndURLLoader>();
        var pauseMenu = Child("PauseMenu", loader);
        pauseMenu.AddComponent<PauseMenu>();
        Engine.RunFrame();

        loader.SendMessage("SceneLoad", "Next");
        Assert.False(pauseMenu.activeSelf);
        Assert.Equal("Next", Application.loadedLevelName);
        Assert.NotNull(GameObject.Find("NextRoom"));

        var printed = new StringWriter();
        // OpenURL only prints here, so the output is captured and then pointed back at standard
        // output for later tests.
        Console.SetOut(printed);
        loader.SendMessage("LoadURL", "https://example.org/help");
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("https://example.org/help", printed.ToString());
    }

    [Fact]
    public void ClickPlacesTheTargetOnTheHitSurface()
    {
        Empty();
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        var receiver = new GameObject("Receiver").AddComponent<Receiver>();
        var target = new GameObject("Target").AddComponent<PlaceTargetWithMouse>();
        target.setTargetOn = receiver.gameObject;
        Engine.RunFrame();

        Input.mouseButtonDown[0] = true;
        // With the camera at z = -10, screen point (612, 434) lies (1, 0.5) world units from the
        // centre of the 1024 by 768 screen. The ray hits z = 0 at (1, 0.5, 0) with normal (0, 0,
        // -1), and the expected (1, 0.5, -1.5) lies 1.5 along that normal.
        Input.mousePosition = new Vector3(612, 434, 0);
        Engine.RunFrame();
        Assert.Equal(new Vector3(1, 0.5f, -1.5f), target.transform.position);
        Assert.Same(target.transform, receiver.target);

        // From z = 5 the ray runs away from the plane, so Raycast gives false and the target keeps
        // its place; the mouse position still holds, since Input.Clear does not reset it.
        camera.transform.position = new Vector3(0, 0, 5);
        Input.mouseButtonDown[0] = true;
        Engine.RunFrame();
        Assert.Equal(new Vector3(1, 0.5f, -1.5f), target.transform.position);
    }
}
