/*
 * Click handler that only prints the clicked object's name to the console.
 */
using UnityEngine;

namespace TalroDor.MathZoo
{
    public class MoreGamesButton : MonoBehaviour
    {
        private string URL = "http://studio.example";

        public void OnClicked()
        {
            print("OnClicked : " + gameObject.name);
        }
    }
}
