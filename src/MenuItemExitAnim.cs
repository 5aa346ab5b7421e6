// The move of an item off the screen as its screen closes.
public class MenuItemExitAnim : MenuItemAnim
{
}
