using System;

namespace PELVIVEL.Tools.Error
{
	#region Exception window settings
	/// <summary>
	/// An enumeration of the available exception handling modes.
	/// </summary>
	public enum FrmExceptionAction
	{
		/// <summary>Default behavior (Exit Application for Unhandled, Continue for winforms exceptions)</summary>
		Default,
		/// <summary>Exit Application</summary>
		AppExit,
		/// <summary>Terminate Current and Start New Process</summary>
		AppRestart,
		/// <summary>Continue</summary>
		AppContinue
	}
	#endregion
}
