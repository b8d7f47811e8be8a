/*
 * Click handler that flags the main menu for display and then rebuilds the menu.
 */
using TalroDor.MathZoo;
using UnityEngine;

public class RefreshButton : MonoBehaviour
{
    public void OnClicked()
    {
        MenuLogic.Instance.showMainMenu = true;
        FindObjectOfType<MenuManager>().RefreshMenu();
    }
}
