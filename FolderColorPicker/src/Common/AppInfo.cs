/*
 * Constant names for the company, the product and the executable, shared across the application.
 */
namespace FolderColorPicker.Common
{
    public static class AppInfo
    {
        public const string CompanyName = "Dratedex";

        public const string ProductName = "Folder Colorizer 2";    

        public const string ExecutableName = "FolderColorPicker.exe";
    }
}
