using UnityEngine;
using TalroDor.MathZoo;

namespace TalroDor.MathZoo
{
    /// <summary>
    /// A component with no behaviour of its own; its Start body is empty.
    /// </summary>
    public class AnimalSlider : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

    }
}
