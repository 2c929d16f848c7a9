/*
 * Declares a serializable exception deriving from ApplicationException whose three constructors
 * pass their arguments unchanged to the base constructors.
 */
using System;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	[Serializable]
	public class MissingResourceException : System.ApplicationException
	{
		public MissingResourceException():base()
		{}

		public MissingResourceException(String message):base(message)
		{}

		/// <summary>
		/// Keeps the causing exception as InnerException.
		/// </summary>
		public MissingResourceException(string message, Exception innerException): base(message, innerException)
		{
		}
	}
}
