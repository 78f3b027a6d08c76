namespace App.Interop
{
	/// <summary>
	/// Base of every filter: evaluated against the value an ObjectMapper gives for MappingKey.
	/// </summary>
	public abstract class Expression
	{
		private object m_mappingKey;

		/// <summary>
		/// Key handed to the mapper to get the value to evaluate.
		/// </summary>
		public object MappingKey
		{
			get { return m_mappingKey; }
			set { m_mappingKey = value; }
		}

		/// <summary>
		/// Evaluates the expression through the mapper.
		/// </summary>
		/// <param name="mapper">Gives the value for a key.</param>
		/// <returns>Whether the value matches.</returns>
		public abstract bool Matches(ObjectMapper mapper);
	}
}
