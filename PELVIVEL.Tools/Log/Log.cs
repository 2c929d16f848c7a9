namespace PELVIVEL.Tools.Log
{
	/// <summary>
	/// Summary description for Log.
	/// </summary>
	public enum LogLevel
	{
		/// <summary>
		/// Values rise with detail from None through DBG.
		/// </summary>
		None = 0, ERR = 1, WRN = 2, INF = 3, USR = 4, DBG = 5
	}

	public enum LogFormat
	{
		Xml, Txt
	}
}
