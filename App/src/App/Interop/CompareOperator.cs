using System;

namespace App.Interop
{
	#region Base filters
	/// <summary>
	/// Filter that evaluates the value the mapper returns.
	/// </summary>
	public abstract class ObjectFilterBase : Expression
	{
		/// <summary>
		/// Evaluates the input value.
		/// </summary>
		/// <param name="inputValue">Input to be processed.</param>
		/// <returns>Processed output.</returns>
		public abstract bool Matches(object inputValue);

		protected ObjectFilterBase()
		{
		}

		public override bool Matches(ObjectMapper mapper)
		{
			// The mapper result for MappingKey is what every derived filter receives; the mapper
			// itself is not passed on.
			return Matches(mapper.Invoke(MappingKey));
		}
	}

	/// <summary>
	/// Filter that evaluates the input as a number.
	/// </summary>
	public abstract class NumericFilterBase : ObjectFilterBase
	{
		/// <summary>
		/// Evaluates the numeric input.
		/// </summary>
		/// <param name="inputValue">Input to be processed.</param>
		/// <returns>Processed output.</returns>
		public abstract bool Matches(Int64 inputValue);

		protected NumericFilterBase()
		{
		}

		public override bool Matches(object inputValue)
		{
			// Convert.ToInt64 throws on text that does not parse as a whole number or on
			// out-of-range values, and turns null into 0, so a null input compares as zero.
			return Matches(System.Convert.ToInt64(inputValue));
		}
	}

	/// <summary>
	/// Filter that evaluates the input as text.
	/// </summary>
	public abstract class TextFilterBase : ObjectFilterBase
	{
		/// <summary>
		/// Evaluates the text input.
		/// </summary>
		/// <param name="inputValue">Input to be processed.</param>
		/// <returns>Processed output.</returns>
		public abstract bool Matches(string inputValue);

		protected TextFilterBase()
		{
		}

		public override bool Matches(object inputValue)
		{
			// Convert.ToString turns null into an empty string, so text filters see "" rather than
			// null.
			return Matches(System.Convert.ToString(inputValue));
		}
	}
	#endregion

	#region Compare operators
	/// <summary>
	/// Compares the numeric input with a value.
	/// </summary>							   
	public sealed class NumericFilter : NumericFilterBase
	{
		private Int64 m_comparisonValue;
		private ComparisonOperator m_actualComparator;

		/// <summary>
		/// Value to compare the input with.
		/// </summary>
		public Int64 ComparisonValue
		{
			get { return m_comparisonValue; }
			set{m_comparisonValue = value;}
		}

		/// <summary>
		/// Compare operator.
		/// </summary>
		public ComparisonOperator Comparison
		{
			get { return m_actualComparator; }
			set{m_actualComparator = value;}
		}

		/// <summary> 
		/// Compares input value with respect to the comparison value.
		/// </summary>
		/// <param name="inputValue">Input to be processed.</param>
		/// <returns>Processed output.</returns>
		public override bool Matches(Int64 inputValue)
		{
			// An unrecognised ComparisonOperator value skips every case and leaves this true.
			bool result = true;

			switch(this.m_actualComparator)
			{
				case ComparisonOperator.Equal:
					// Example: with ComparisonValue 10, input 10 matches Equal, GreaterThanOrEqual
					// and LessThanOrEqual but not the other three.
					result = inputValue == this.m_comparisonValue;
					break;
				case ComparisonOperator.NotEqual:
					result = inputValue != this.m_comparisonValue;
					break;
				case ComparisonOperator.GreaterThan:					
					result = inputValue > this.m_comparisonValue;
					break;
				case ComparisonOperator.GreaterThanOrEqual:
					result = inputValue >= this.m_comparisonValue;
					break;
				case ComparisonOperator.LessThan:
					result = inputValue < this.m_comparisonValue;
					break;
				case ComparisonOperator.LessThanOrEqual:
					result = inputValue <= this.m_comparisonValue;
					break;
			}

			return result;
		}

		public enum ComparisonOperator
		{
			Equal,
			NotEqual,
			GreaterThan,
			GreaterThanOrEqual,
			LessThan,
			LessThanOrEqual
		}
	}

	/// <summary> 
	/// Inverts input for this Operator.
	/// </summary>
	public sealed class NegatedExpression : Expression
	{
		private Expression m_expressionToInvert = null;

		/// <summary>
		/// Expression whose result is inverted.
		/// </summary>
		public Expression Operand
		{
			get { return m_expressionToInvert; }
			set{m_expressionToInvert = value;}
		}

		public override bool Matches(ObjectMapper mapper)
		{
			// Checked here so an unset Operand fails with this message instead of a bare
			// dereference.
			if(this.m_expressionToInvert == null)
			{
				throw new NullReferenceException("ExpressionToInvert can't be null");
			}

			// Only the boolean result is inverted; exceptions thrown by the operand still
			// propagate.
			return !this.m_expressionToInvert.Matches(mapper);
		}
	}

	/// <summary> 
	/// Converts the input to a boolean value.
	/// </summary>
	public sealed class BooleanFilter : ObjectFilterBase
	{
		/// <summary> 
		/// Converts input into a boolean.
		/// </summary>
		/// <param name="inputValue">Input to be processed.</param>
		/// <returns>Processed output.</returns>
		public override bool Matches(object inputValue)
		{
			// Any conversion failure, such as text other than "True" or "False", counts as no
			// match instead of throwing.
			try
			{
				// Null converts to false; numbers are true when non-zero.
				return System.Convert.ToBoolean(inputValue);
			}
			catch
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Use a Regular Exrpession to match the input.
	/// </summary>							   
	public sealed class RegexFilter : TextFilterBase
	{
		private System.Text.RegularExpressions.Regex m_regExpToMatch = null;
																			 
		/// <summary>
		/// Regular expression the input has to match.
		/// </summary>
		public System.Text.RegularExpressions.Regex Regex
		{
			get { return m_regExpToMatch; }
			set{m_regExpToMatch = value;}
		}
												  
		/// <summary> 
		/// Matches input with regular expression provided.
		/// </summary>
		/// <param name="inputValue">Input to be processed.</param>
		/// <returns>Processed output.</returns>
		public override bool Matches(string inputValue)
		{
			if(this.m_regExpToMatch == null)
			{
				throw new NullReferenceException("RegExpToMatch can't be null");
			}

			// Because of the base conversion, a null input is matched as an empty string.
			return this.m_regExpToMatch.IsMatch(inputValue);
		}
	}
	#endregion
}
