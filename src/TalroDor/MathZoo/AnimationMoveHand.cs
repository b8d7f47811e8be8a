/*
 * Keeps a hand graphic drifting to random nearby positions. It flicks the hand 90 degrees and back
 * whenever GameManager raises OnChangeQuestion, and it listens only while enabled.
 */
using TalroDor.MathZoo;
using DG.Tweening;
using UnityEngine;

namespace TalroDor.MathZoo
{
    public class AnimationMoveHand : MonoBehaviour
    {
        public bool isRight = false;
        // Start is called before the first frame update
        void Start()
        {
            DOMove();
        }

        private void OnEnable()
        {
            // The matching removal in OnDisable stops a disabled hand from reacting to question
            // changes.
            GameManager.OnChangeQuestion += OnChangeQuestion;
        }

        private void OnDisable()
        {
            GameManager.OnChangeQuestion -= OnChangeQuestion;
        }

        private void OnChangeQuestion()
        {
            int flip = 1;
            // The right hand turns to -90 degrees, mirroring the left.
            if (isRight)
                flip = -1;
            GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0, flip * 90), 0.1f)
                .OnComplete(() =>
                {
                    GetComponent<RectTransform>().DOLocalRotate(new Vector3(0, 0, 0), 0.1f);
                });
        }

        private void DOMove()
        {
            // Targets lie within ±5 units of the parent origin, not of the start position. Each
            // finished move chains the next one.
            GetComponent<RectTransform>().DOLocalMove(new Vector2(Util.RandomRange(-5f, 5f), Util.RandomRange(-5f, 5f)), Util.RandomRange(0.3f, 1f), false)
                .SetEase(Ease.InOutSine)
                .OnComplete(() =>
                {
                    DOMove();
                });
        }
    }
}
