namespace App.Interop
{
	#region Simple operators

	/// <summary>
	/// Constant (operand).
	/// </summary>
	public sealed class ConstantValue: ValueTransform
	{
		private object m_value = null;

		/// <summary>
		/// Value (Constant) that will be returned.
		/// </summary>
		public object Value
		{
			get{return m_value; }
			set{m_value = value;}
		}

		/// <summary>
		/// Ignores the input value and returns the constant.
		/// </summary>
		/// <param name="inputValue">Input, not used.</param>
		/// <returns>The constant value.</returns>
		public override object Transform(object inputValue)
		{
			// The input is never read, so every call returns the same reference, and null when
			// Value was never set.
			return this.m_value;
		}
	}
	#endregion
}
