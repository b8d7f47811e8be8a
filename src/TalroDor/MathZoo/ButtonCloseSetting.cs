/*
 * Click handler that logs the object name, flags the main menu for display and closes settings.
 */
using UnityEngine;
using TalroDor.MathZoo;

namespace TalroDor.MathZoo
{
    public class ButtonCloseSetting : MonoBehaviour
    {

        public void OnClicked()
        {
            print("OnClicked : " + gameObject.name);
            MenuLogic.Instance.showMainMenu = true;
            FindObjectOfType<MenuManager>().CloseSettings();
        }
    }
}
