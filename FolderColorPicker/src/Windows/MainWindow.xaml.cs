using System.Collections.Generic;
using FolderColorPicker.Common;

namespace FolderColorPicker.Windows
{
    public sealed partial class MainWindow
    {
        private readonly IList<string> m_folders;

        /// <summary>
        /// The folders are the ones the program was started with.
        /// </summary>
        public MainWindow(IList<string> folders)
        {
            m_folders = folders;
            DataContext = MainViewModel.Current;
            InitializeComponent();
            ColorsLibrary.ColorizingInvoked += OnColorizingInvoked;
        }

        /// <summary>
        /// Once the trial is used up, only a paid licence colours folders; otherwise the
        /// activation window opens instead.
        /// </summary>
        private void OnColorizingInvoked(System.Drawing.Color color)
        {
            var activation = MainViewModel.Current.Activation;
            if (activation.TrialLeftCount <= 0 && !activation.ActivatedSubscribedVersion())
            {
                activation.RegisterExecuted();
                return;
            }

            FolderColorService.SelectedColor = color;
            MainViewModel.Current.ProcessFolders(m_folders, true);
        }
    }
}
