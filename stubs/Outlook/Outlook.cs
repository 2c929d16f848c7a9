// Stand-in for the Outlook mail client's object model (Microsoft.Office.Interop.Outlook; no COM and
// no Outlook here): the members PELVIVEL.Tools.Office.Outlook calls. "Sending" writes the message
// (to, cc, bcc, subject, HTML body, attachments) as an .eml file into the folder named by the
// environment variable OUTLOOK_STUB_OUTBOX; without that variable Outlook counts as not installed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlItemType { olMailItem = 0 }

	public enum OlAttachmentType { olByValue = 1 }

	public class Application
	{
		private readonly string outbox = Environment.GetEnvironmentVariable("OUTLOOK_STUB_OUTBOX");

		public Application()
		{
			if (string.IsNullOrEmpty(outbox))
				throw new System.Runtime.InteropServices.COMException("Outlook ist nicht installiert (OUTLOOK_STUB_OUTBOX fehlt)");
		}

		public object CreateItem(OlItemType itemType)
		{
			return new MailItem(outbox);
		}
	}

	public class MailItem
	{
		private readonly string outbox;

		internal MailItem(string outbox)
		{
			this.outbox = outbox;
			Attachments = new Attachments();
		}

		public string To { get; set; }
		public string CC { get; set; }
		public string BCC { get; set; }
		public string Subject { get; set; }
		public string HTMLBody { get; set; }
		public Attachments Attachments { get; private set; }

		public void Send()
		{
			using (MailMessage message = new MailMessage())
			{
				message.From = new MailAddress("outlook@localhost");
				AddAll(message.To, To);
				AddAll(message.CC, CC);
				AddAll(message.Bcc, BCC);
				message.Subject = Subject ?? string.Empty;
				message.Body = HTMLBody ?? string.Empty;
				message.IsBodyHtml = true;
				foreach (string file in Attachments.Files)
					message.Attachments.Add(new Attachment(file));
				Directory.CreateDirectory(outbox);
				SmtpClient client = new SmtpClient("localhost") { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = outbox };
				client.Send(message);
			}
		}

		private static void AddAll(MailAddressCollection collection, string addresses)
		{
			if (!string.IsNullOrEmpty(addresses))
				collection.Add(addresses.Replace(';', ','));
		}
	}

	public class Attachments
	{
		internal readonly List<string> Files = new List<string>();

		public object Add(object Source, object Type, object Position, object DisplayName)
		{
			Files.Add((string)Source);
			return Source;
		}
	}
}
