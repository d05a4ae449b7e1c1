/*
 * Handles a click on one answer of a question. On the first click within its question, it adds one
 * to the correct or incorrect tally on the GameMaster's Score, moves itself to the Highlight layer
 * and marks the question answered. It also sets buttonPressed, which ItemOptions polls every frame
 * to reveal the follow-up question. The question index and the owning item are read from the
 * hierarchy at Start.
 */
using UnityEngine;
using System.Collections.Generic;
using questionNamespace;

public class Choice : MonoBehaviour {

    public GameObject GameMaster;

    private GameObject currentMenu;
    private GameObject currentQuestion;
    private GameObject item;
    private int currentIndex;

    public bool buttonPressed;

    // Use this for initialization
    void Start () {
        // Relies on the layout choiceN under Choices under the question, with the question
        // parented to the item's menu object that carries Scrolling.
        currentQuestion = transform.parent.parent.gameObject;
        currentMenu = currentQuestion.transform.parent.gameObject;

        item = currentMenu.GetComponent<Scrolling>().itemReference;
        currentIndex = currentQuestion.GetComponent<QuestionIndex>().index;

        GameMaster = GameObject.Find("GameMaster");
    }

    void OnMouseOver()
    {
        // The shared ChoiceManager on the Choices parent lets only one answer per question be
        // scored.
        if (!transform.parent.GetComponent<ChoiceManager>().questionAnswered)
        {
            if (Input.GetMouseButtonDown(0))
            {
                alterPoints();

                buttonPressed = true;
                gameObject.layer = LayerMask.NameToLayer("Highlight");
                transform.parent.GetComponent<ChoiceManager>().questionAnswered = true;
            }
        }
    }

    private void alterPoints()
    {
        List<MultiArraySprite> optionsText = item.GetComponent<ItemOptions>().Options;

        // Picks the pointup flag by this object's name: choice0 reads pointup[0] and choice1 reads
        // pointup[1]; a true flag adds to plusScore, otherwise noScore.
        switch (gameObject.name)
        {
            case "choice0":
                if (optionsText[currentIndex].Sprite.pointup[0] == true)
                {
                    GameMaster.GetComponent<Score>().plusScore++;
                }
                else
                {
                    GameMaster.GetComponent<Score>().noScore++;
                }
                break;

            case "choice1":
                if (optionsText[currentIndex].Sprite.pointup[1] == true)
                {
                    GameMaster.GetComponent<Score>().plusScore++;
                }
                else
                {
                    GameMaster.GetComponent<Score>().noScore++;
                }
                break;

            case "choice2":
                // choice2 and choice3 are scored only when the question has a pointup flag for
                // them; otherwise the click still marks the question answered but changes neither
                // tally.
                if (optionsText[currentIndex].Sprite.pointup.Count > 2)
                {
                    if (optionsText[currentIndex].Sprite.pointup[2] == true)
                    {
                        GameMaster.GetComponent<Score>().plusScore++;
                    }
                    else
                    {
                        GameMaster.GetComponent<Score>().noScore++;
                    }
                }
                break;

            case "choice3":
                if (optionsText[currentIndex].Sprite.pointup.Count > 3)
                {
                    if (optionsText[currentIndex].Sprite.pointup[3])
                    {
                        GameMaster.GetComponent<Score>().plusScore++;
                    }
                    else
                    {
                        GameMaster.GetComponent<Score>().noScore++;
                    }
                }
                break;


            // Any other object name leaves the score unchanged.
            default:
                break;
        }
    }

    void Update () {
	    
	}
}
