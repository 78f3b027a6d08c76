using System.Windows;
using FolderColorPicker.Common;

namespace FolderColorPicker.Windows
{
    /// <summary>
    /// Takes a licence key and shows the activation's state; the DataContext is the
    /// ActivationManager.
    /// </summary>
    public sealed partial class ActivationWindow
    {
        public ActivationWindow()
        {
            InitializeComponent();
        }

        private void OnActivateClick(object sender, RoutedEventArgs e)
        {
            ((ActivationManager)DataContext).TryToActivateCommandAction(true);
        }
    }
}
