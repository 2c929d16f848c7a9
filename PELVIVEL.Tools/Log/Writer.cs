using System;
using System.IO;
using System.Security;

namespace PELVIVEL.Tools.Log
{
	/// <summary>
	/// The program's log. A message starts with its level ("ERR: ", "WRN: ", "INF: ", "USR: ", "DBG: ")
	/// and is written when that level is not above Level. One file a day in DirectoryName, as text
	/// or as XML; files older than BackupDays (0 = keep all) are deleted. Writing never throws.
	/// </summary>
	public static class Writer
	{
		private static readonly object sync = new object();
		private static string cleanedFor;

		public static LogLevel Level { get; set; } = LogLevel.WRN;

		public static LogFormat Format { get; set; } = LogFormat.Txt;

		public static int BackupDays { get; set; } = 90;

		public static string DirectoryName
		{
			get { return Path.Combine(Win32.AfxFunc.GetLocalUserAppDataPath(false), "Log"); }
		}

		public static string FileName
		{
			get { return Path.Combine(DirectoryName, DateTime.Today.ToString("yyyy-MM-dd") + (Format == LogFormat.Xml ? ".log.xml" : ".log.txt")); }
		}

		public static void Write(string message)
		{
			try
			{
				LogLevel level = LogLevel.INF;
				if (message != null && message.Length >= 4 && message[3] == ':' && Enum.IsDefined(typeof(LogLevel), message.Substring(0, 3)))
				{
					level = (LogLevel)Enum.Parse(typeof(LogLevel), message.Substring(0, 3));
					message = message.Substring(4).TrimStart();
				}
				if (level > Level || Level == LogLevel.None)
					return;

				lock (sync)
				{
					Directory.CreateDirectory(DirectoryName);
					RemoveOldFiles();
					string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
					string line = Format == LogFormat.Xml
						? "<entry time=\"" + time + "\" level=\"" + level + "\">" + SecurityElement.Escape(message) + "</entry>"
						: time + " " + level + ": " + message;
					File.AppendAllText(FileName, line + Environment.NewLine);
				}
			}
			catch
			{
			}
		}

		public static void Write(Exception ex, bool withStackTrace)
		{
			if (ex == null)
				return;
			Write("ERR: " + ex.GetType().Name + ": " + ex.Message + (withStackTrace ? Environment.NewLine + ex.StackTrace : string.Empty));
		}

		/// <summary>
		/// Opens today's log file with the program the system has for it.
		/// </summary>
		public static void Show()
		{
			System.Diagnostics.Process.Start(FileName);
		}

		private static void RemoveOldFiles()
		{
			string today = DateTime.Today.ToString("yyyy-MM-dd");
			if (BackupDays <= 0 || cleanedFor == today)
				return;
			cleanedFor = today;
			foreach (string file in Directory.GetFiles(DirectoryName, "*.log.*"))
			{
				if (File.GetLastWriteTime(file) < DateTime.Today.AddDays(-BackupDays))
					File.Delete(file);
			}
		}
	}
}
