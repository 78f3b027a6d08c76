/*
 * Nine actions valued zero to eight in order, from About through Quit.
 */
namespace FolderColorPicker.Enums
{
    public enum BurgerParameter
    {
        About = 0,
        Register,
        RequestTrial,
        CheckUpdates,
        Preferences,
        Faq,
        Support,
        Privacy,
        Quit
    }
}
