/*
 * A component whose DOAnim hook currently performs no action.
 */
using TalroDor.MathZoo;
using UnityEngine;

namespace TalroDor.MathZoo
{
    public class AnimationChangeResult : MonoBehaviour
    {
        public void DOAnim()
        {

        }
    }
}
