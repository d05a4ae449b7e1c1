/*
 * Makes a household item clickable. Hovering highlights it, and clicking opens the shared menu,
 * hides the other items' question menus and, on the first click only, builds this item's question
 * menu from its ItemQuestionsData asset. Each question is a prefab picked from PrefabList, filled
 * with its question and answer sprites and tagged with its index; only question 0 starts visible.
 * Every frame, it checks which answers Choice has marked pressed and reveals and places the
 * follow-up question each pressed answer points to.
 */
using UnityEngine;
using System.Collections.Generic;
using QuestionArrays;
using questionNamespace;

public class ItemOptions : MonoBehaviour
{
    /// <summary>
    /// Shared parent for every item's _Menu object, the backbutton and ObjectImages.
    /// </summary>
    public GameObject menu;
    /// <summary>
    /// This item's generated menu, null until the first click; later opens use it to reset the
    /// scroll position.
    /// </summary>
    private GameObject scroll;
    private List<GameObject> _prefabList;
    private bool questionsAdded;

    public List<Sprite> Questions;
    public List<MultiArraySprite> Options;

    public ItemQuestionsData questionData;

    private GameObject itemMenu;
    bool questionsCleared;
    private int questionCounter;

    /// <summary>
    /// Offset for the next placed question, overwritten whenever a follow-up question is revealed.
    /// </summary>
    private Vector3 q_position = new Vector3(3.05f, 0.89f, 0);
    /// <summary>
    /// Vertical gap for the next revealed question; it doubles after each reveal, so the gaps run
    /// 7, 14, 28 and so on.
    /// </summary>
    private float nextQuestionStep = 7.0f;
    /// <summary>
    /// Questions in creation order, so entry i here matches Options[i].
    /// </summary>
    List<GameObject> questionsList = new List<GameObject>();

    void Start()
    {
        // Needs an active object named PrefabList in the scene when Start runs.
        _prefabList = GameObject.Find("PrefabList").GetComponent<PrefabList>().prefabsList;

        // Questions and Options must stay index-aligned, because the loops below read both with
        // the same index.
        Questions = questionData._questionText;
        Options = questionData._optionsText;
    }

    void OnMouseOver()
    {
        //highlight the object if the scroll is not active
        if (!menu.activeSelf)
        {
            gameObject.layer = LayerMask.NameToLayer("Highlight");
        }
        else
        {
            gameObject.layer = LayerMask.NameToLayer("Default");
        }

        //when the user clicks over an object which has not active scroll
        if (Input.GetMouseButtonDown(0) && !menu.activeSelf)
        {
            //first turn on the relevant menu and set the back option to active
            menu.SetActive(true);
            menu.transform.FindChild("backbutton").gameObject.SetActive(true);

            //if the object is found with the specified name in the children of menu then enter loop  
            if (menu.transform.FindChild(name + "_Menu") != null)
            {
                //for every active scroll in the scene which is not this one
                for (int i = 0; i < menu.transform.childCount; i++)
                {
                    if (menu.transform.GetChild(i).name != name + "_Menu" &&
                        menu.transform.GetChild(i).name != "backbutton" &&
                        menu.transform.GetChild(i).name != "ObjectImages")
                    {
                        //turn off all the others
                        menu.transform.GetChild(i).gameObject.SetActive(false);
                    }
                }

                //then finally turn on the scroll
                menu.transform.FindChild(name + "_Menu").gameObject.SetActive(true);
                }

            // On later opens, puts the already built menu back at the vertical position Scrolling
            // recorded.
            if (scroll != null)
            {
                scroll.transform.position = new Vector3(scroll.transform.position.x, scroll.GetComponent<Scrolling>().initialPosition, 0);
            }

            // Called on every opening click but builds only once, guarded by questionsAdded.
            initialiseItemMenu();
        }
    }

    void OnMouseExit()
    {
            gameObject.layer = LayerMask.NameToLayer("Default");
    }

    private void initialiseItemMenu()
    {
        
        if (questionsAdded == false)
        {
            itemMenu = new GameObject();
            Instantiate(itemMenu, Vector3.zero, Quaternion.identity);
            // The _Menu suffix is what OnMouseOver, CloseMenu's siblings and ImageManager look for
            // by name.
            itemMenu.name = name + "_Menu";
            itemMenu.AddComponent<Scrolling>();
            // Choice reads itemReference to get back to this item's questions and answer flags.
            itemMenu.GetComponent<Scrolling>().itemReference = gameObject;
            itemMenu.transform.parent = menu.transform;

            scroll = itemMenu;

            addQuestions(itemMenu);

            questionsAdded = true;
        }
    }

    private void addQuestions(GameObject _itemMenu)
    {
        //setting the range to iterate within
        int upperbound = questionData._questionText.Count;

        // The loop count comes from the question list but also reads Options[i], so Options needs
        // at least as many entries.
        for (int i = 0; i < upperbound; i++)
        {

            // Chooses the prefab from the answer count: an empty answer list uses prefab 3,
            // otherwise count minus 2, so two answers use prefab 0 and four use prefab 2.
            if (Options[i].Sprite.SpriteArray.Count == 0)
            {
                createQuestion(_itemMenu, q_position, 3, i, Questions[i], Options[i]);
            }
            else
            {
                createQuestion(_itemMenu, q_position, Options[i].Sprite.SpriteArray.Count - 2, i, Questions[i], Options[i]);
            }
        }
    }

    private void createQuestion(GameObject _itemMenu, Vector3 position, int listIndex, int questionIndex, Sprite questionText, MultiArraySprite optionsText)
    {
        // Spawned at the menu's position, then given the offset and moved under the item menu.
        GameObject menuPrefabWithAnswers = Instantiate(_prefabList[listIndex], menu.transform.position, Quaternion.identity) as GameObject;
        menuPrefabWithAnswers.transform.localPosition = menuPrefabWithAnswers.transform.position + position;

        menuPrefabWithAnswers.transform.SetParent(_itemMenu.transform);
        // Named item_Question_index, e.g. Bin_Question_2.
        menuPrefabWithAnswers.name = gameObject.name + "_Question_" + questionIndex;

        //attach index component to game object then setting the value
        menuPrefabWithAnswers.AddComponent<QuestionIndex>();
        // Choice reads this index to look up the answer flags for its question.
        menuPrefabWithAnswers.GetComponent<QuestionIndex>().index = questionIndex;

        //setting the question text
        menuPrefabWithAnswers.GetComponent<SpriteRenderer>().sprite = questionText;
        menuPrefabWithAnswers.GetComponent<SpriteRenderer>().sortingOrder = 10;

        //setting the answer text
        for (int i = 0; i < optionsText.Sprite.SpriteArray.Count; i++)
        {
            // Expects children named choice0, choice1 and so on under Choices, one per answer
            // sprite, each with a choicetext child that receives the sprite.
            menuPrefabWithAnswers.transform.FindChild("Choices").FindChild("choice" + i).FindChild("choicetext").GetComponent<SpriteRenderer>().sprite = optionsText.Sprite.SpriteArray[i];
            menuPrefabWithAnswers.transform.FindChild("Choices").FindChild("choice" + i).FindChild("choicetext").GetComponent<SpriteRenderer>().sortingOrder = 10;
        }

        // Only the first question starts visible; positionQuestions reveals the others.
        if (questionIndex > 0)
        {
            menuPrefabWithAnswers.SetActive(false);
        }

        questionsList.Add(menuPrefabWithAnswers);
    }

    void Update()
    {
        positionQuestions();
    }

    void positionQuestions()
    {
        // For each question i and each answer j that has a nextQuestion entry, a pressed answer
        // reveals question nextQuestion[j] if that index is in range and the question is still
        // hidden.
        if (questionsAdded)
        {
            for (int i = 0; i < questionsList.Count; i++)
            {
                for (int j = 0; j < Options[i].Sprite.nextQuestion.Count; j++)
                {
                    if (questionsList[i].transform.FindChild("Choices").FindChild("choice" + j.ToString()).GetComponent<Choice>().buttonPressed)
                    {
                        // A target index at or beyond the question count stops scanning that
                        // question's answers, so such a value means no follow-up.
                        if (Options[i].Sprite.nextQuestion[j] < questionsList.Count)
                        {
                            // Only hidden targets are moved, so each follow-up is placed once and
                            // skipped on later frames.
                            if (questionsList[Options[i].Sprite.nextQuestion[j]].activeSelf == false)
                            {
                                Debug.LogWarning("hey");

                                questionsList[Options[i].Sprite.nextQuestion[j]].SetActive(true);

                                // The target is placed below its own local position; with a target
                                // at local y 0 and a step of 7, it lands at y -7, and the next
                                // reveal uses a step of 14.
                                q_position.y = questionsList[Options[i].Sprite.nextQuestion[j]].transform.localPosition.y - nextQuestionStep;
                                q_position.x = questionsList[Options[i].Sprite.nextQuestion[j]].transform.localPosition.x;

                                nextQuestionStep *= 2;

                                questionsList[Options[i].Sprite.nextQuestion[j]].transform.localPosition = q_position;
                                // Reveals at most one follow-up per question per frame.
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }



                }

            }
        }
    }
}

namespace QuestionArrays
{
    /// <summary>
    /// Lets question sets be created as assets from the editor's create menu; each asset holds
    /// question sprites and matching answer data at the same indices.
    /// </summary>
    [CreateAssetMenu(fileName = "Data", menuName = "Inventory/List", order = 1)]
    public class ItemQuestionsData : ScriptableObject
    {
        public List<Sprite> _questionText;
        public List<MultiArraySprite> _optionsText;
    }

}
