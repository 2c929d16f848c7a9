/*
 * Exception types for stored-procedure and check-constraint failures; each builds a fixed German
 * message from the given names, and the parameter exception can be caught as
 * SQLStoredProcedureException.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace PELVIVEL.Tools.SQL
{
	[Serializable()]
	public class SQLStoredProcedureException : ApplicationException
	{
		public SQLStoredProcedureException(string Message):base(Message) {
		}
	}

	[Serializable()]
	public class SQLStoredProcedureParameterException : SQLStoredProcedureException
	{
		public SQLStoredProcedureParameterException(string ParameterName, string ProcedureName):base("Der Parameter <"+ParameterName+"> der Prozedur <"+ProcedureName+"> wurde nicht definiert.") {
		}
	}

	[Serializable()]
	public class CheckConstraintException : ConstraintException
	{
		public CheckConstraintException(string ConstraintName):base("Das Constraint <"+ConstraintName+"> wurde verletzt.\nDer Datensatz wurde nicht aktualisiert.") {
		}
	}
}
