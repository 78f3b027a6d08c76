using System.Windows;

namespace FolderColorPicker.Windows
{
    /// <summary>
    /// Shown modally when a folder could not be changed for want of rights.
    /// </summary>
    public sealed partial class AccessDeniedWindow
    {
        public AccessDeniedWindow()
        {
            InitializeComponent();
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
