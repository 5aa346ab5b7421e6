// The move of an item onto the screen as its screen opens.
public class MenuItemEntryAnim : MenuItemAnim
{
}
