/*
 * Sealed control code-behind; creating one just loads the layout and visuals defined in its XAML.
 */
namespace MemOptimizerPro.Controls
{
    /// <summary>
    /// TweetFollowButton.xaml 的交互逻辑
    /// </summary>
    public sealed partial class TweetFollowButton
    {
        public TweetFollowButton()
        {
            InitializeComponent();
        }
    }
}
