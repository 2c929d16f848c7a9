/*
 * Describes a database constraint by name, kind, column list and validated and enabled states;
 * only the unique kind is defined.
 */
using System;
using System.Collections;

namespace PELVIVEL.Tools.SQL.Oracle
{
	/// <summary>
	/// Summary description for Constraint.
	/// </summary>
	public enum ConstraintType
	{
		ConstraintType_Unique
	}

	public struct ConstraintInfo
	{
		public string Name;
		public ConstraintType Type;
		public ArrayList Columns;
		public bool IsValidated;
		public bool IsEnabled;
	}
}
