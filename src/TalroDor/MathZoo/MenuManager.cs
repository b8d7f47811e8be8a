/*
 * Shows either the main menu or the settings panel. The main menu's visibility follows the shared
 * MenuLogic flag, which OpenSettings clears and CloseSettings reapplies as it stands. Start
 * initialises the settings before hiding the panel.
 */
using UnityEngine;

namespace TalroDor.MathZoo
{
    public class MenuManager : MonoBehaviour
    {
        public GameObject mainMenu;
        public GameObject settingsPanel;

        void Start()
        {
            SettingManager.Instance.Init();
            CloseSettings();
        }

        public void RefreshMenu()
        {
            mainMenu.SetActive(MenuLogic.Instance.showMainMenu);
        }

        public void OpenSettings()
        {
            MenuLogic.Instance.showMainMenu = false;
            RefreshMenu();
            settingsPanel.SetActive(true);
        }

        public void CloseSettings()
        {
            settingsPanel.SetActive(false);
            RefreshMenu();
        }
    }
}
