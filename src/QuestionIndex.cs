/*
 * Tags a question object with its position in its item's question list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class QuestionIndex : MonoBehaviour { public int index; }
