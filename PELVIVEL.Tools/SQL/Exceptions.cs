/*
 * Serializable ApplicationException subtypes for the SQL layer that carry only a message.
 * SQLParameterNameException and SQLQueryResultNotFoundException derive from the parameter and
 * query exception types, so a catch for the parent type also receives them; the first builds a
 * German message around the parameter name, the second uses a fixed German message.
 */
using System;
using System.Xml.Serialization;

namespace PELVIVEL.Tools.SQL
{ 
    [Serializable]
	public class SQLConnectionException : ApplicationException
	{
		public SQLConnectionException(string Message) : base(Message)
		{}
	}

    [Serializable]
	public class SQLNoStatementException : ApplicationException
	{
		public SQLNoStatementException(string Message) : base(Message) 
        {}
	} 

    [Serializable]
	public class SQLParameterException : ApplicationException
	{
		public SQLParameterException(string Message) : base(Message) 
        {}
	}

    [Serializable]
    public class SQLQueryException : ApplicationException
	{		
		public SQLQueryException(string Message) : base(Message) 
        {}
	}

    [Serializable]
	public class SQLParameterNameException : SQLParameterException
	{
		public SQLParameterNameException(string ParameterName) : 
            base("Der Parameter <" + ParameterName + "> ist nicht definiert.")
		{}
	}

    [Serializable]
    public class SQLQueryResultNotFoundException : SQLQueryException
	{		
		public SQLQueryResultNotFoundException() : 
            base("Es ist keine SELECT-Abfrage ausgeführt worden.") 
        {}
	}
}
