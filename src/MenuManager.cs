/// <summary>
/// Which menu is open.
/// </summary>
public class MenuManager
{
    public enum MenuState
    {
        MAIN_MENU
    }

    public enum SubMenuState
    {
        MAIN_MENU
    }

    public static MenuState state = MenuState.MAIN_MENU;
    public static SubMenuState subState = SubMenuState.MAIN_MENU;
}
