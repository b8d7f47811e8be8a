/*
 * An editor-created asset listing question settings; each call picks one entry at random, with
 * equal odds.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "难度", menuName = "新难度", order = 1)]
public class Difficulty : ScriptableObject
{
    public List<QuestionParam> questionParams = new List<QuestionParam>();

    public QuestionParam GetQuestionParam()
    {
        // The integer Random.Range excludes its upper bound, so index runs 0..Count-1.
        int index = Random.Range(0, questionParams.Count);
        return questionParams[index];
    }
}
