/*
 * Sealed control code-behind whose constructor only builds the content declared in its XAML
 * markup.
 */
namespace MemOptimizerPro.Controls
{
    /// <summary>
    /// RecoverMemoryButton.xaml 的交互逻辑
    /// </summary>
    public sealed partial class RecoverMemoryButton
    {
        public RecoverMemoryButton()
        {
            InitializeComponent();
        }
    }
}
