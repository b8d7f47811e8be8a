using UnityEngine;
using TalroDor.MathZoo;

namespace TalroDor.MathZoo
{
    public class ButtonSetting : MonoBehaviour
    {

        public void OnClicked()
        {
            print("OnClicked : " + gameObject.name);
            // Searches the scene on each click; a MenuManager must exist.
            FindObjectOfType<MenuManager>().OpenSettings();
        }
    }
}
