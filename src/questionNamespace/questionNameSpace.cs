/*
 * Serializable answer data for one question: the answer sprites, the follow-up question index for
 * each answer and whether each answer scores as correct, all matched by position.
 */
using UnityEngine;
using System.Collections.Generic;

namespace questionNamespace
{
    [System.Serializable]
    public class MultiArraySprite
    {
        public ArraySprite Sprite;
    }
    [System.Serializable]
    public class ArraySprite
    {
        public List<Sprite> SpriteArray;
        public List<int> nextQuestion;
        public List<bool> pointup;
    }

    [System.Serializable]
    public class MultiArrayInt
    {
        public List<int> intArray;
    }
}
