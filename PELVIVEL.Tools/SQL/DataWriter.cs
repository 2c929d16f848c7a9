/*
 * Writes DataRow changes to a single table through an ISQLQuery by building INSERT, UPDATE and
 * DELETE statements. Callers first register columns with AddField, each linking a row column index
 * to a field name, a placeholder, FieldType flags and an optional SELECT statement; Save or
 * SaveModified then picks the statement from the row state. Each write clears the query
 * parameters, binds values in ascending field-index order, runs the statement and calls
 * AcceptChanges on the row.
 */
using System;
using System.Data;
using System.Collections; 

namespace PELVIVEL.Tools.SQL
{
	public class DataWriter
	{
		/// <summary>
		/// Values are bit sets: KeyGen contains the Key bit and KeyCnd contains both, so a test
		/// like (type &amp; Key) == Key also matches KeyGen and KeyCnd, and Unk (-1), with every
		/// bit set, matches every such test.
		/// </summary>
		public enum FieldType : int
		{
			Unk = -1,		// unknown
			Value = 0x00,	// any field
			Key = 0x01,		// to be used on WHERE clause
			KeyGen = 0x03,	// generated key, updated after insert
			KeyCnd = 0x07, 
			Null = 0x10,
		}

		protected class FieldInfo
		{
			FieldType	fieldType	= FieldType.Value;
			string		fieldName	= "";
			string		paramName	= "?";
			string		statement	= "";
			int			tableIndex	= -1;

			public FieldInfo()
			{ }

			public FieldType FieldType
			{
				get { return fieldType; }
				set { fieldType = value; }
			}

			public string FieldName
			{
				get { return fieldName; }
				set { fieldName = value; }
			}

			public string ParamName
			{
				get { return paramName; }
				set { paramName = value; }
			}

			public string Statement
			{
				get { return statement; }
				set { statement = value; }
			}
	
			public int Index
			{
				get { return tableIndex; }
				set { tableIndex = value; }
			}
		}


		private ISQLQuery		sqlQuery	= null;
		private string			tableName	= string.Empty;
		/// <summary>
		/// Keyed by column index, so iteration runs in ascending index order, and adding a second
		/// field with an index already present makes SortedList.Add throw ArgumentException.
		/// </summary>
		private SortedList		fields		= new SortedList();

		public virtual ISQLQuery Query
		{
			get { return sqlQuery; }
			set { sqlQuery = value; }
		}

		public string TableName
		{
			get { return tableName; }
			set { tableName = value; }
		}

		public DataWriter() 
		{}

		public DataWriter( ISQLQuery query, string tableName)
		{
			this.Query		= query;
			this.TableName	= tableName;
		}

		public void AddField(int index, string fieldname, FieldType fieldtype, string paramname, string statement)
		{
			FieldInfo fi	= new FieldInfo();

			fi.Index		= index;
			fi.FieldName	= fieldname;
			fi.ParamName	= paramname;
			fi.FieldType	= fieldtype;
			fi.Statement	= statement;

			fields.Add(fi.Index, fi);
		}

		public void AddField(int index, string fieldname, FieldType fieldtype, string paramname)
		{
			AddField(index,fieldname, fieldtype, paramname, string.Empty);
		}

		public void AddField(int index, string fieldname, FieldType fieldtype)
		{
			// The default placeholder is the field name with a leading colon, e.g. field ID gets
			// ":ID".
			AddField(index, fieldname, fieldtype, ":" + fieldname);
		}

		/// <summary>
		/// Returns one more than the column's current maximum as a decimal, e.g. MAX 41 gives 42;
		/// an empty table, where MAX is DBNull, gives 1.
		/// </summary>
		private object GenKey(string fieldName)
		{
			object  key;
			Query.ExecuteCommand("SELECT MAX (" + fieldName + ") FROM " + TableName, SQLQueryType.SQLSelect, false, false);
			key = Query[0,0];

			if ( key == System.DBNull.Value )
				return 1; 

			decimal kowo = decimal.Parse( key.ToString() );
			return ++kowo;
		}

		private object QryValue(string stmt)
		{
			object  key;
			Query.ExecuteCommand( stmt, SQLQueryType.SQLSelect, false, false);
			key = Query[0,0];
			return key;
		}

		/// <summary>
		/// The colon prefix used in the SQL text is stripped before binding, so ":ID" is bound
		/// under the name "ID".
		/// </summary>
		private void SetQueryParam(int idx, string Name, object obj)
		{
			string _Name = Name.StartsWith(":")? Name.Remove(0,1) : Name;
			Query.SetParam(_Name, obj);
		}

		/// <summary>
		/// Deleted rows go to Delete, Added rows to Insert, and every other state, including
		/// Unchanged, to Update.
		/// </summary>
		public void Save(DataRow dr)
		{
			if ( (dr.RowState & DataRowState.Deleted) == DataRowState.Deleted)
				Delete(dr);
			else
				if ( (dr.RowState & DataRowState.Added) == DataRowState.Added)
					Insert(dr);
				else
					Update(dr);
		}

		public void SaveModified(DataRow dr)
		{
			if (dr.RowState != DataRowState.Unchanged)
				Save(dr);	
		}

		[System.Diagnostics.Conditional("DEBUG")]
		private void WriteAsserts()
		{
		}

		public void Insert(DataRow dr)
		{
			Query.ClearParams();

			string flds = "";
			string pars = "";
			int    pidx = 0;
			foreach(DictionaryEntry de in fields)
			{
				FieldInfo fi = de.Value as FieldInfo;
				// KeyCnd and Unk fields are left out of the INSERT column list; Key, KeyGen, Value
				// and Null fields are inserted.
				if ( (fi.FieldType & FieldType.KeyCnd ) != FieldType.KeyCnd )
				{
					if ( flds.Length > 0 )
					{	flds += ","; pars += ",";	}

					flds += fi.FieldName;
					pars += fi.ParamName;

					// A Statement takes precedence over key generation; either result is written
					// into the row before the value is read and bound, so the caller sees the new
					// value.
					if ( fi.Statement != null && fi.Statement.Length > 0 )
					{
						dr[fi.Index] = QryValue(fi.Statement);
					}
					else
						if ( (fi.FieldType & FieldType.KeyGen ) == FieldType.KeyGen )
						{
							dr[fi.Index] = GenKey(fi.FieldName);
						}

					object val = dr[fi.Index];
					SetQueryParam(pidx++, fi.ParamName, val);
				}
			}

			Query.ExecuteCommand("INSERT INTO " + TableName + " ( " + flds + " ) VALUES (" + pars + ")", SQLQueryType.SQLUpdateData);
			// AcceptChanges marks the row Unchanged, so a later SaveModified skips it.
			dr.AcceptChanges();
		}

		public void Delete( DataRow dr)
		{
			Query.ClearParams();

			string where = "";
			int    pidx = 0;
			foreach(DictionaryEntry de in fields)
			{
				FieldInfo fi = de.Value as FieldInfo;
				if ( (fi.FieldType & FieldType.Key ) == FieldType.Key )
				{
					if ( where.Length > 0 )
						where += " AND ";

					where += fi.FieldName;
					where += "=";
					where += fi.ParamName;

					// A deleted row's current values cannot be read, so key values come from the
					// Original version.
					object val = dr.RowState == DataRowState.Deleted ? dr[fi.Index, DataRowVersion.Original] : dr[fi.Index];
					SetQueryParam(pidx++, fi.ParamName, val);
				}
			}

			Query.ExecuteCommand("DELETE FROM "  + TableName + " WHERE " + where, SQLQueryType.SQLUpdateData);
			dr.AcceptChanges();
		}

		public void Update(DataRow dr)
		{
			Query.ClearParams();

			string flds = "";
			int    pidx = 0;
			// Parameters are bound SET fields first, then WHERE keys, matching the order their
			// placeholders appear in the UPDATE text. Fields with a Statement are re-queried on
			// every update, while KeyGen keys are not regenerated.
			foreach(DictionaryEntry de in fields)
			{
				FieldInfo fi = de.Value as FieldInfo;
				if ( (fi.FieldType & FieldType.Key) != FieldType.Key )
				{
					if ( flds.Length > 0 ) flds += ",";

					flds += fi.FieldName;
					flds += "=";
					flds += fi.ParamName;

					if ( fi.Statement != null && fi.Statement.Length > 0 )
					{
						dr[fi.Index] = QryValue(fi.Statement);
					}

					object val = dr[fi.Index];
					SetQueryParam(pidx++, fi.ParamName, val);
				}
			}

			string where = "";
			foreach(DictionaryEntry de in fields)
			{
				FieldInfo fi = de.Value as FieldInfo;
				if ( (fi.FieldType & FieldType.Key) == FieldType.Key )
				{
					if ( where.Length > 0 )
						where += " AND ";

					where += fi.FieldName;
					where += "=";
					where += fi.ParamName;

					// Keys use the current row values, so the row is matched by the key column's
					// present value, not its original one.
					object val = dr[fi.Index];
					SetQueryParam(pidx++, fi.ParamName, val);
				}
			}

			Query.ExecuteCommand("UPDATE "  + TableName + " SET "+ flds + " WHERE " + where, SQLQueryType.SQLUpdateData);
			dr.AcceptChanges();
		}


		public void BeginTransaction()
		{
			sqlQuery.BeginTransaction();
		}

		public void CommitTransaction()
		{
			sqlQuery.Commit();
		}

		public void RollbackTransaction()
		{
			sqlQuery.Rollback();
		} 

		public bool SupportTransaction()
		{
			return true;
		}

		public bool SupportNestedTransaction()
		{
			return false;
		}
	}
}
