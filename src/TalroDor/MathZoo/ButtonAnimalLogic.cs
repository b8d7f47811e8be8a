/*
 * After each wrong answer reported by GameManager.OnAnswerEvent, briefly shows a set of objects
 * and hides them 0.3 seconds later.
 */
using TalroDor.MathZoo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.MathZoo
{
    public class ButtonAnimalLogic : MonoBehaviour
    {
        public GameObject[] toActivateIfBadAnswer;

        private void OnEnable()
        {
            // Removing before adding leaves at most one registration, even if OnEnable runs twice.
            GameManager.OnAnswerEvent -= OnAnswerEvent;

            GameManager.OnAnswerEvent += OnAnswerEvent;
            // The objects start hidden each time the component is enabled.
            foreach (GameObject go in toActivateIfBadAnswer)
            {
                go.SetActive(false);
            }
        }

        private void OnDisable()
        {
            GameManager.OnAnswerEvent -= OnAnswerEvent;
        }

       

        void OnAnswerEvent(bool isGood)
        {
            if (!isGood)
            {
                StartCoroutine(OnBadAnswerEventCorout());
            }
        }

        IEnumerator OnBadAnswerEventCorout()
        {
            foreach (GameObject go in toActivateIfBadAnswer)
            {
                go.SetActive(true);
            }

            // Two wrong answers within 0.3 s run overlapping coroutines. The first one's hide step
            // can cut the second flash short.
            yield return new WaitForSeconds(0.3f);
            foreach (GameObject go in toActivateIfBadAnswer)
            {
                go.SetActive(false);
            }
        }
    }
}
