/*
 * Four layout choices for arranging views, with explicit values zero to three.
 */
namespace FolderColorPicker.Common
{
    public enum ViewLayout
    {
        Grid = 0,
        List = 1,
        Wrap = 2,
        Stack = 3,
    }
}
