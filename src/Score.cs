/*
 * Resets the correct and incorrect counts to zero at start and writes them into two Text labels
 * every frame, while Tab hides or shows both labels at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public int plusScore;
    public int noScore;
    public GameObject correctText;
    public GameObject incorrectText;
    // Start is called before the first frame update
    void Start()
    {
        plusScore = 0;
        noScore = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            // Only the correct label's state is checked, so both labels always end up matching it.
            if (correctText.activeSelf == true)
            {
                correctText.SetActive(false);
                incorrectText.SetActive(false);
            }
            else
            {
                correctText.SetActive(true);
                incorrectText.SetActive(true);
            }
        }
        correctText.GetComponent<Text>().text = "CORRECT: " + plusScore.ToString();
        incorrectText.GetComponent<Text>().text = "INCORRECT: " + noScore.ToString();
    }
}
