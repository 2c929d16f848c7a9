/*
 * Checks whether a file exists on a background STA thread and waits at most the given time for the
 * answer, so a slow path cannot block the caller beyond the timeout.
 */
using System.IO;
using System.Threading;

namespace PELVIVEL.Getreideaufkauf.Database.Tables {
	public class FileTester {
		private static Thread thread;

		private static bool result;

		public FileTester() {
		}

		public static bool FileExists(string path, int millisecondsTimeout) {
			FileTester.thread = new Thread(new ParameterizedThreadStart(FileTester.worker));
			FileTester.thread.IsBackground = true;
			FileTester.thread.SetApartmentState(ApartmentState.STA);
			FileTester.thread.Start(path);
			// After the timeout, the method returns whatever result holds at that moment, finished
			// or not.
			FileTester.thread.Join(millisecondsTimeout);
			return FileTester.result;
		}

		private static void worker(object path) {
			FileTester.result = false;
			FileTester.result = File.Exists((string)path);
		}
	}
}
