/*
 * A sealed WPF Button subclass whose constructor only calls InitializeComponent.
 */
#region

using System.Windows.Controls;

#endregion

namespace Common.Controls.Buttons
{
    public sealed partial class HyperlinkButton : Button
    {
        public HyperlinkButton()
        {
            InitializeComponent();
        }
    }
}
