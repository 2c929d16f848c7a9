using PELVIVEL.Getreideaufkauf.Database;

namespace PELVIVEL.Getreideaufkauf.Reports
{
	/// <summary>
	/// Base of the program's reports: the report base with the database the report reads from
	/// (null when a report is built from its cached data file).
	/// </summary>
	public class rptBase : PELVIVEL.Base.Reporting.rptBase
	{
		protected Instance dbInstance;
	}
}
