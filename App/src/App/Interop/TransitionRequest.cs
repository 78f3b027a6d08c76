using System.Windows;
using System.Windows.Media.Animation;

namespace App.Interop
{
	/// <summary>
	/// The settings of one content transition, as TransitionHelper creates them.
	/// </summary>
	public sealed class TransitionRequest
	{
		public TransitionRequest(FrameworkElement target)
		{
			Target = target;
		}

		public FrameworkElement Target { get; private set; }

		public DependencyObject From { get; set; }

		public FrameworkTemplate TransitionTemplate { get; set; }

		public bool KeepTargetUiElement { get; set; }

		public HandoffBehavior HandoffBehavior { get; set; }
	}
}
