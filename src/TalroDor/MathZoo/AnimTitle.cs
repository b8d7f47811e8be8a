/*
 * While enabled, loops a bouncing squash over the title's children. Each child shrinks to scale
 * and grows back, staggered by index. Disabling stops the loop and kills the children's tweens.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TalroDor.MathZoo
{
    public class AnimTitle : MonoBehaviour
    {

        public float scale = 0.7f;
        public float time;
        // Use this for initialization
        void OnEnable()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                // Resetting scales means a re-enable after a mid-tween disable starts from full
                // size.
                transform.GetChild(i).transform.localScale = Vector3.one;
            }
            StartCoroutine(Anim());
        }

        IEnumerator Anim()
        {
            yield return new WaitForSeconds(0.3f);

            while (true)
            {
                float d = 1f;
                int childCount = transform.childCount;
                for (int i = 0; i < childCount; i++)
                {
                    // Each child starts 0.25 s after the previous one. The grow tween is delayed
                    // by a further d, so it begins as the shrink ends.
                    float xDelay = i * 0.05f * 5f;
                    transform.GetChild(i).DOScale(Vector3.one * scale, d).SetDelay(xDelay).SetEase(Ease.InBounce);
                    transform.GetChild(i).DOScale(Vector3.one, d).SetDelay(d + xDelay).SetEase(Ease.OutBounce);
                }
                // With 4 children this waits 1 + 4 × 0.2 + 2 = 3.8 s before the next round.
                yield return new WaitForSeconds(d + childCount * 0.05f * 4f + 2f);
            }

        }

        private void OnDisable()
        {
            StopAllCoroutines();
            for (int i = 0; i < transform.childCount; i++)
            {
                DOTween.Kill(transform.GetChild(i));
            }
        }
    }
}
