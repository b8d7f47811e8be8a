/*
 * One shared flag, reached through the singleton's Instance, saying whether the main menu is
 * shown.
 */
namespace TalroDor.MathZoo
{
    public class MenuLogic : Singleton<MenuLogic>
    {
        public bool showMainMenu = true;
    }
}
