// Stand-in for ClickOnce deployment (System.Deployment; not part of Mono): the members
// PELVIVEL.Tools.Win32.AfxFunc calls. The program here is never installed through ClickOnce.
namespace System.Deployment.Application
{
	public sealed class ApplicationDeployment
	{
		private ApplicationDeployment() { }

		public static bool IsNetworkDeployed
		{
			get { return false; }
		}

		public static ApplicationDeployment CurrentDeployment
		{
			get { throw new InvalidOperationException("Die Anwendung wurde nicht mit ClickOnce installiert."); }
		}

		public Uri UpdateLocation
		{
			get { return null; }
		}
	}
}
