/*
 * Checks whether a directory exists on a background STA thread and waits at most the given time
 * for the answer, so a slow path cannot block the caller beyond the timeout.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace PELVIVEL.Getreideaufkauf.Database.Tables {
	public class DirectoryTester {
		private static Thread thread;

		private static bool result;

		public DirectoryTester() {
		}

		public static bool DirectoryExists(string path, int millisecondsTimeout) {
			DirectoryTester.thread = new Thread(new ParameterizedThreadStart(DirectoryTester.worker));
			DirectoryTester.thread.IsBackground = true;
			DirectoryTester.thread.SetApartmentState(ApartmentState.STA);
			DirectoryTester.thread.Start(path);
			// Join returns after the timeout even if the worker is still running, and the method
			// then returns whatever result holds at that moment.
			DirectoryTester.thread.Join(millisecondsTimeout);
			return DirectoryTester.result;
		}

		private static void worker(object path) {
			DirectoryTester.result = false;
			DirectoryTester.result = Directory.Exists((string)path);
		}
	}
}
