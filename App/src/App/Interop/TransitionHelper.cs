#region Using Directives

using System.Windows;
using System.Windows.Media.Animation;

#endregion //Using Directives

namespace App.Interop
{
	/// ---------------------------------------------------------------------------
	/// <summary>
	/// Helper functions for content transitions.
	/// </summary>
	/// ---------------------------------------------------------------------------
	public static class TransitionHelper
	{
		#region Public Static Functions

		/// ------------------------------------------------------------------------
		/// <summary>
		/// Creates a <see cref="TransitionRequest"/> for a 
		/// content transition.
		/// </summary>
		/// <param name="target">The target UiElement.</param>
		/// <param name="from">Identify the source element for the transition.</param>
		/// <param name="keepTargetUiElement">Override and use the specified
		/// target UiElement for the transition, otherwise it will use
		/// the source as the target if its an Animatable element.</param>
		/// <param name="handoffBehavior">The handoff behavior of the transition, indicates
		/// whether running transitions will not get reset to their default value, will be reset,
		/// or whether the handoff will depend on the properties being animated.</param>
		/// <param name="transitionContentTemplate">The template for the transitioning content.</param>
		/// <returns>The <see cref="TransitionRequest"/>.</returns>
		/// ------------------------------------------------------------------------
		public static TransitionRequest CreateTransition(
			FrameworkElement target,
			DependencyObject from = null,
			bool keepTargetUiElement = false,
			HandoffBehavior handoffBehavior = HandoffBehavior.SnapshotAndReplace,
			FrameworkTemplate transitionContentTemplate = null)
		{
			// Only the target goes through the constructor; the other settings are assigned
			// afterward, so each passes on as given. With no arguments beyond the target, From and
			// TransitionTemplate stay null, KeepTargetUiElement is false, and the handoff is
			// SnapshotAndReplace. That WPF mode replaces any running animation on the same
			// property and starts the new one from its current animated value, so nothing jumps
			// back first.
			return new TransitionRequest(target)
			{
				From                = from,
				TransitionTemplate  = transitionContentTemplate,
				KeepTargetUiElement = keepTargetUiElement,
				HandoffBehavior     = handoffBehavior
			};
		}

		#endregion //Public Static Functions
	}
}
