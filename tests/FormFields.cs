using System.Reflection;

namespace Getreideaufkauf.Tests
{
	/// <summary>Reaches a form's control fields, as the tests drive the forms.</summary>
	static class FormFields
	{
		internal static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
		}
	}
}
