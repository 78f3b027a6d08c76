using System;

namespace App.Interop
{
	#region Compare operators
	/// <summary>
	/// Compares the input text with a value.
	/// </summary>							   
	public sealed class StringFilter : TextFilterBase
	{
		private string m_value;
		private StringOperation m_operation;
		/// <summary>
		/// Ordinal by default, so the checks are case-sensitive unless Comparison is changed.
		/// </summary>
		private StringComparison m_comparison = StringComparison.Ordinal;

		/// <summary>
		/// Text to compare the input with.
		/// </summary>
		public string Value
		{
			get { return m_value; }
			set{m_value = value;}
		}

		/// <summary>
		/// Comparison rules used.
		/// </summary>
		public StringComparison Comparison
		{
			get { return m_comparison; }
			set{m_comparison = value;}
		}

		/// <summary>
		/// Compare operation.
		/// </summary>
		public StringOperation Operation
		{
			get { return m_operation; }
			set{m_operation = value;}
		}

		/// <summary> 
		/// Compares the input with the value.
		/// </summary>
		/// <param name="inputValue">Input to be processed.</param>
		/// <returns>Processed output.</returns>
		public override bool Matches(string inputValue)
		{
			// An Operation value outside the three known cases falls through the switch and
			// matches everything.
			bool result = true;
			string value = this.m_value;

			switch(this.m_operation)
			{
				case StringOperation.Contains:
					// Contains is an IndexOf test; with an empty Value any input matches.
					result = inputValue.IndexOf(value, this.m_comparison) >= 0;								
					break;
				case StringOperation.StartsWith:
					result = inputValue.StartsWith(value, this.m_comparison);
					break;
				case StringOperation.EndsWith:
					result = inputValue.EndsWith(value, this.m_comparison);
					break;
			}

			return result;
		}

		public enum StringOperation
		{
			Contains,
			StartsWith,
			EndsWith
		}
	}
	#endregion
}
