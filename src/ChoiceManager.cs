/*
 * Holds the answered flag shared by all choices of one question, set by Choice on the first scored
 * click.
 */
using UnityEngine;

public class ChoiceManager : MonoBehaviour {
    public bool questionAnswered;
}
