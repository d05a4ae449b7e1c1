/*
 * Tests the item menu by building a fresh level with Scene.Room, adding items whose question data
 * comes from Answers, and driving them through Click, Engine.RunFrame and the fake Input. Room
 * replaces the shared static menu and score, so each test must call it before Item or InMenu.
 * Click sets the left button down, sends OnMouseOver and runs two frames, so every assertion after
 * a click sees the state after both frames.
 */
using UnityEngine;
using Xunit;
using static Program;
using static Scene;

public class ItemMenuTests
{
    /// <summary>
    /// Shared empty first argument for Answers, used by questions that take no values there.
    /// </summary>
    static readonly int[] none = new int[0];

    [Fact]
    public void ClickOnItemBuildsAndOpensItsQuestions()
    {
        Room();
        var bin = Item("Bin", Answers(new[] { 1, 1 }, false, true), Answers(none, true, false, false), Answers(none, true, false, false, false), Answers(none));
        var pc = Item("PC", Answers(none, true, false));

        // Hover moves the item to the Highlight layer, and leaving puts it back on Default.
        bin.SendMessage("OnMouseOver");
        Assert.Equal(LayerMask.NameToLayer("Highlight"), bin.layer);
        bin.SendMessage("OnMouseExit");
        Assert.Equal(LayerMask.NameToLayer("Default"), bin.layer);

        // One click opens the whole menu and its back button, and builds Bin_Menu with one child
        // per Answers call, here four.
        Click(bin);
        Assert.True(menu.activeSelf && InMenu("backbutton").activeSelf);
        var data = bin.GetComponent<ItemOptions>().questionData;
        for (int i = 0; i < 4; i++)
        {
            var question = InMenu("Bin_Menu/Bin_Question_" + i).transform;
            Assert.Equal(i, question.GetComponent<QuestionIndex>().index);
            // Only the first question starts visible; the later ones wait for an earlier answer.
            Assert.Equal(i == 0, question.gameObject.activeSelf);
            Assert.Same(data._questionText[i], question.GetComponent<SpriteRenderer>().sprite);
            var answers = data._optionsText[i].Sprite.SpriteArray;
            // The prefab for the answer count holds that many choices.
            Assert.Equal(answers.Count, question.FindChild("Choices").childCount);
            for (int j = 0; j < answers.Count; j++)
                Assert.Same(answers[j], question.FindChild("Choices/choice" + j + "/choicetext").GetComponent<SpriteRenderer>().sprite);
        }

        // While Bin's menu is open, a click on another item builds nothing for it.
        Click(pc);
        Assert.Null(menu.transform.FindChild("PC_Menu"));

        // After closing, opening the other item shows its menu and hides the one opened before.
        Click(InMenu("backbutton"));
        Click(pc);
        Assert.True(InMenu("PC_Menu").activeSelf);
        Assert.False(InMenu("Bin_Menu").activeSelf);
        Click(InMenu("backbutton"));
        Click(bin);
        Assert.True(InMenu("Bin_Menu").activeSelf);
        Assert.False(InMenu("PC_Menu").activeSelf);
    }

    [Fact]
    public void FirstAnswerOfAQuestionIsScored()
    {
        Room();
        // The first question's third flag is true, so choice2 raises plusScore; clicks on
        // questions whose chosen flag is false raise noScore instead.
        Click(Item("Bin", Answers(new[] { 1, 1, 1 }, false, false, true), Answers(new[] { 2, 2, 2, 2 }, true, false, false, false), Answers(none, true, false)));
        var correct = InMenu("Bin_Menu/Bin_Question_0/Choices/choice2");

        Click(correct);
        Assert.Equal((1, 0), (score.plusScore, score.noScore));
        Assert.Equal(LayerMask.NameToLayer("Highlight"), correct.layer);
        Assert.True(InMenu("Bin_Menu/Bin_Question_0/Choices").GetComponent<ChoiceManager>().questionAnswered);

        // A second click on an answered question leaves both tallies unchanged.
        Click(InMenu("Bin_Menu/Bin_Question_0/Choices/choice0"));
        Assert.Equal((1, 0), (score.plusScore, score.noScore));

        Click(InMenu("Bin_Menu/Bin_Question_1/Choices/choice3"));
        Assert.Equal((1, 1), (score.plusScore, score.noScore));

        Click(InMenu("Bin_Menu/Bin_Question_2/Choices/choice1"));
        Assert.Equal((1, 2), (score.plusScore, score.noScore));
    }

    [Fact]
    public void PressedAnswerRevealsItsFollowUpBelow()
    {
        Room();
        // The fifth question gets no values, so it is never revealed.
        Click(Item("Bin", Answers(new[] { 1, 1 }, true, false), Answers(new[] { 2, 2 }, true, false), Answers(new[] { 3, 3 }, true, false), Answers(new[] { 9, 9 }, true, false), Answers(none)));
        float start = InMenu("Bin_Menu/Bin_Question_1").transform.localPosition.y;

        for (int i = 0; i < 3; i++)
        {
            Click(InMenu("Bin_Menu/Bin_Question_" + i + "/Choices/choice0"));
            var next = InMenu("Bin_Menu/Bin_Question_" + (i + 1));
            Assert.True(next.activeSelf);
            // The expected drop below question 1's start doubles each step: 7, then 14, then 28
            // units, compared to three decimals.
            Assert.Equal(start - 7 * (1 << i), next.transform.localPosition.y, 3);
        }

        Click(InMenu("Bin_Menu/Bin_Question_3/Choices/choice0"));
        Assert.False(InMenu("Bin_Menu/Bin_Question_4").activeSelf);
    }

    [Fact]
    public void LabelsShowTheTalliesAndTabTogglesThem()
    {
        Room();
        score.plusScore = 2;
        // The labels only pick up the new tally after a frame runs.
        Engine.RunFrame();
        Assert.Equal("CORRECT: 2", score.correctText.GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("INCORRECT: 0", score.incorrectText.GetComponent<UnityEngine.UI.Text>().text);

        // Each Tab press toggles both labels together: the first hides them and the second shows
        // them again.
        Input.keysDown.Add(KeyCode.Tab);
        Engine.RunFrame();
        Assert.False(score.correctText.activeSelf || score.incorrectText.activeSelf);
        Input.keysDown.Add(KeyCode.Tab);
        Engine.RunFrame();
        Assert.True(score.correctText.activeSelf && score.incorrectText.activeSelf);
    }

    [Fact]
    public void ItemPictureShowsWhileItsMenuIsOpen()
    {
        Room();
        // The item named "Game Console" maps to the picture named "Console".
        var console = Item("Game Console", Answers(none));
        var bin = Item("Bin", Answers(none));
        var pictures = InMenu("ObjectImages").transform;

        Click(console);
        // Only the clicked item's picture is active among the twelve children.
        for (int i = 0; i < 12; i++)
            Assert.Equal(pictures.GetChild(i).name == "Console", pictures.GetChild(i).gameObject.activeSelf);

        Click(InMenu("backbutton"));
        // Closing hides the picture along with the inactive menu.
        Assert.False(pictures.FindChild("Console").gameObject.activeInHierarchy);
        Click(bin);
        // Opening another item turns the earlier picture off and its own on.
        Assert.False(pictures.FindChild("Console").gameObject.activeSelf);
        Assert.True(pictures.FindChild("Bin").gameObject.activeSelf);
    }

    [Fact]
    public void BackButtonClosesEveryItemMenuAndTheMenu()
    {
        Room();
        Click(Item("Bin", Answers(none)));
        Click(InMenu("backbutton"));

        Assert.False(menu.activeSelf);
        Assert.False(InMenu("Bin_Menu").activeSelf || InMenu("backbutton").activeSelf);
        // ObjectImages keeps its own active flag while the menu around it is closed.
        Assert.True(InMenu("ObjectImages").activeSelf);
    }

    [Fact]
    public void WheelScrollsTheItemMenuAndReopeningPutsItBack()
    {
        Room();
        var bin = Item("Bin", Answers(none));
        Click(bin);
        var itemMenu = InMenu("Bin_Menu").transform;

        // Wheel turns of 1, 1 and -1 over three frames add up to one step, and the test expects
        // the menu's y to be -25 times deltaTime.
        foreach (float turn in new[] { 1f, 1f, -1f })
        {
            Input.axes["Mouse ScrollWheel"] = turn;
            Engine.RunFrame();
        }
        Assert.Equal(-25 * Time.deltaTime, itemMenu.position.y, 4);

        Click(InMenu("backbutton"));
        // Reopening returns the menu to the y saved in Scrolling.initialPosition.
        Click(bin);
        Assert.Equal(itemMenu.GetComponent<Scrolling>().initialPosition, itemMenu.position.y);
    }
}
