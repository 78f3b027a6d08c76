using System;

namespace App.Interop
{
	#region Delegate Operators
	/// <summary>
	/// Delegate operator.
	/// </summary>
	public sealed class DelegateFilter : ObjectFilterBase
	{
		private System.Predicate<object> m_filterDelegate =null;

		/// <summary>
		/// A delegate compare method.
		/// </summary>
		public System.Predicate<object> Predicate
		{
			get { return m_filterDelegate; }
			set{m_filterDelegate = value;}
		}

		#region Evaluation
		/// <summary> 
		/// Executed delegate method which returns a boolean.
		/// </summary>
		/// <param name="inputValue">Input to be evaluated.</param>
		/// <returns>result.</returns>
		public override bool Matches(object inputValue)
		{
			// Checked before the call so an unset Predicate reports which member is missing.
			if(this.m_filterDelegate == null)
			{
				throw new NullReferenceException("FilterDelegate can't be null");
			}

			// Exceptions from the predicate are not caught and reach the caller.
			return m_filterDelegate(inputValue);
		}
		#endregion
	}

	/// <summary>
	/// Checks the input for null.
	/// </summary>
	public sealed class NullFilter : ObjectFilterBase
	{
		/// <summary> 
		/// Returns true when input is null.
		/// </summary>
		/// <param name="inputValue">Input to be processed.</param>
		/// <returns>Processed output.</returns>
		public override bool Matches(object inputValue)
		{
			// Unlike the text and numeric filters, this sees the raw mapper value, so null is
			// still distinguishable here.
			return inputValue == null;
		}
	}
	#endregion
}
