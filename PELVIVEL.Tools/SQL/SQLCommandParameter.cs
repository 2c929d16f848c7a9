namespace PELVIVEL.Tools.SQL
{
	/// <summary>
	/// A named value registered with SetParam; the query binds it to each ":Name" in the statement.
	/// </summary>
	public class SQLCommandParameter
	{
		public SQLCommandParameter(string Name, object Value)
		{
			this.Name = Name;
			this.Value = Value;
		}

		public string Name { get; private set; }

		public object Value { get; private set; }
	}

	/// <summary>
	/// A cursor (ref cursor output) parameter of a stored procedure; it carries no value.
	/// </summary>
	public class SQLCommandCursorParameter : SQLCommandParameter
	{
		public SQLCommandCursorParameter(string CursorName) : base(CursorName, null)
		{
		}
	}
}
