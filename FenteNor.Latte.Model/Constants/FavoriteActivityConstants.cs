/*
 * Keys the keyboard-shortcut property of a favourite activity, with one Id and one Name.
 */
namespace FenteNor.Latte.Model.Constants
{
    public static class FavoriteActivityConstants
    {
        public const string IdKeyboardShortcut = "6FF821D2-C3F8-4CFC-A5B1-B42BC6040AB7";

        public const string NameKeyboardShortcut = "KeyboardShortcut";
    }
}
