/*
 * Runs the quiz: Start asks for the first question, whose formula comes from a parameter set the
 * difficulty picks. A right answer raises the score, uploads it and asks the next question; a
 * wrong one only raises OnAnswerEvent with false.
 */
using System;
using System.Data;
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.MathZoo
{
    public class GameManager : MonoBehaviour
    {
        public static event Action OnChangeQuestion;
        public static event Action<bool> OnAnswerEvent;

        public Difficulty difficulty;
        public Text questionText;
        public LeaderBoardManager leaderBoard;

        int answer;
        int score;

        void Start()
        {
            NextQuestion();
        }

        public void NextQuestion()
        {
            string formula = difficulty.GetQuestionParam().GenerateFormula();
            // DataTable.Compute evaluates the formula text, e.g. "3*4" gives 12.
            answer = Convert.ToInt32(new DataTable().Compute(formula, null));
            questionText.text = formula + "=?";
            OnChangeQuestion?.Invoke();
        }

        public void Answer(int value)
        {
            bool isGood = value == answer;
            OnAnswerEvent?.Invoke(isGood);
            if (isGood)
            {
                score++;
                leaderBoard.UploadScore(score);
                NextQuestion();
            }
        }
    }
}
