namespace App.Interop
{
	/// <summary>
	/// Base of the operands: turns an input value into an output value.
	/// </summary>
	public abstract class ValueTransform
	{
		/// <summary>
		/// Transforms the input value.
		/// </summary>
		/// <param name="inputValue">Input to be processed.</param>
		/// <returns>Processed output.</returns>
		public abstract object Transform(object inputValue);
	}
}
