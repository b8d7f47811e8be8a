/*
 * Float random number between min and max, from Unity's Random.Range.
 */
using UnityEngine;

namespace TalroDor.MathZoo
{
    public static class Util
    {
        public static float RandomRange(float min, float max)
        {
            return Random.Range(min, max);
        }
    }
}
