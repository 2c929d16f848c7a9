using System;
using Ol = Microsoft.Office.Interop.Outlook;

namespace PELVIVEL.Tools.Office
{
	/// <summary>
	/// Sends mail through the Outlook installed on this computer.
	/// </summary>
	public static class Outlook
	{
		/// <summary>
		/// True when Outlook can be started.
		/// </summary>
		public static bool IsOutlookInstalled()
		{
			try
			{
				return new Ol.Application() != null;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Sends an HTML mail; cc, bcc and file may be empty.
		/// </summary>
		public static void Send(string to, string cc, string bcc, string subject, string htmlBody, string file)
		{
			Ol.MailItem mail = (Ol.MailItem)new Ol.Application().CreateItem(Ol.OlItemType.olMailItem);
			mail.To = to;
			mail.CC = cc;
			mail.BCC = bcc;
			mail.Subject = subject;
			mail.HTMLBody = htmlBody;
			if (!string.IsNullOrEmpty(file))
				mail.Attachments.Add(file, Ol.OlAttachmentType.olByValue, Type.Missing, Type.Missing);
			mail.Send();
		}
	}
}
