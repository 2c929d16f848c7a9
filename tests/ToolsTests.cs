/*
 * Exercises shared tool classes one at a time: proportional control layout on resize, the level
 * filter of the log writer, connection-string encryption, license-key file reading, a weighing
 * over a serial pseudo-terminal, and wizard page navigation. The log writer's Level and Format are
 * static and stay set after their test. Weigh starts an external Python script with a port path,
 * waits for that path to appear, runs one weighing and kills the script before returning the scale
 * object.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using PELVIVEL.Getreideaufkauf.Waage;
using PELVIVEL.Tools.Log;
using PELVIVEL.Tools.Wizard;
using Xunit;

namespace Getreideaufkauf.Tests
{
	public class ToolsTests
	{
		[Fact]
		public void Flex_Moves_Edges_By_Factor_Of_Host_Change()
		{
			Panel host = new Panel { Size = new Size(200, 100) };
			Button button = new Button { Bounds = new Rectangle(10, 10, 50, 20) };
			host.Controls.Add(button);
			PELVIVEL.Tools.Flex.Flex flex = new PELVIVEL.Tools.Flex.Flex(host);
			// The host grows by 100 in width and 40 in height, so the width becomes 50 + 1 × 100 =
			// 150 and the height 20 + 0.5 × 40 = 40, while the 0 factors keep the position at 10,
			// 10.
			flex.AddControl(button, 0, 1, 0, 0.5);
			host.Size = new Size(300, 140);
			Assert.Equal(new Rectangle(10, 10, 150, 40), button.Bounds);
		}

		[Fact]
		public void LogWriter_Writes_Only_Levels_Up_To_Level()
		{
			// Level and Format are static, so these settings remain in effect for any later
			// logging in the same run.
			Writer.Level = LogLevel.WRN;
			Writer.Format = LogFormat.Txt;
			// A unique marker keeps text from other tests in the shared log file from matching.
			string marker = Guid.NewGuid().ToString("N");
			Writer.Write("DBG: debug " + marker);
			Writer.Write("ERR: fehler " + marker);
			// The exception must reach the log at level WRN just as the ERR line does.
			Writer.Write(new InvalidOperationException("ausnahme " + marker), false);
			string log = File.ReadAllText(Writer.FileName);
			Assert.DoesNotContain("debug " + marker, log);
			Assert.Contains("ERR: fehler " + marker, log);
			Assert.Contains("ausnahme " + marker, log);
		}

		[Fact]
		public void Connection_Crypt_Round_Trip()
		{
			string cs = "Data Source=/tmp/gtr.sdf";
			string encrypted = PELVIVEL.Tools.SQL.frmConnectSqlServer.Crypt(cs, true);
			// The file name must not appear in clear text in the encrypted form.
			Assert.DoesNotContain("gtr.sdf", encrypted);
			Assert.Equal(cs, PELVIVEL.Tools.SQL.frmConnectSqlServer.Crypt(encrypted, false));
		}

		[Fact]
		public void License_Reads_Keys_And_Accepts_None()
		{
			string file = SqlLayerTests.NewFile(".lic");
			// Before anything is written, the file yields null rather than an empty array.
			Assert.Null(PELVIVEL.Tools.Security.License.ReadLicKeysFromFile(file));
			// The blank line between the two keys is dropped from the result.
			File.WriteAllText(file, "ABCD-1234\n\nEFGH-5678\n");
			string[] keys = PELVIVEL.Tools.Security.License.ReadLicKeysFromFile(file);
			Assert.Equal(new[] { "ABCD-1234", "EFGH-5678" }, keys);
			Assert.False(PELVIVEL.Tools.Security.License.VerifyProductLicKey(keys[0]));
		}

		/// <summary>Weighs once against the scale stand-in on a pseudo-terminal.</summary>
		static WaageBase Weigh(params string[] scaleArgs)
		{
			string port = SqlLayerTests.NewFile(".tty");
			string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/scale/scale.py"));
			using (Process scale = Process.Start(new ProcessStartInfo("python3", script + " " + port + " " + string.Join(" ", scaleArgs)) { UseShellExecute = false }))
			{
				try
				{
					// Waits up to 50 × 100 ms = 5 s for the port path to appear, ending early once
					// it exists.
					for (int i = 0; i < 50 && !File.Exists(port); i++)
						Thread.Sleep(100);
					WaageBase waage = new WaageBase(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Waagen", "Stub.wgx"));
					waage.InitPort(port, 9600, Parity.None, 8, StopBits.One, Handshake.None, 2000);
					// LastError is the assertion message, so a failed weighing reports the scale's
					// error text.
					Assert.True(waage.Wiegung(), waage.LastError);
					return waage;
				}
				finally
				{
					// The script is killed on success and failure alike; the returned object still
					// holds the last received buffer for the caller.
					scale.Kill();
				}
			}
		}

		[Fact]
		public void Waage_Wiegung_Reads_Weight_And_Checks_Rest()
		{
			WaageBase waage = Weigh("24000");
			Assert.Equal(24000m, waage.GetFieldValue(waage.GetLastReceivedBufferAsByteArray(), "Brutto"));
			// Reading the rest field leaves LastError empty at rest; with --motion below it sets
			// the error text instead.
			waage.GetFieldValue(waage.GetLastReceivedBufferAsByteArray(), "Stillstand");
			Assert.Equal(string.Empty, waage.LastError);

			waage = Weigh("18000", "--motion");
			waage.GetFieldValue(waage.GetLastReceivedBufferAsByteArray(), "Stillstand");
			Assert.Equal("Waage nicht im Stillstand (M)", waage.LastError);
		}

		class Page : WizardPage
		{
			public int Activated;
			/// <summary>
			/// Counts each activation so the test can tell how often the page was shown.
			/// </summary>
			protected override bool OnSetActive() { Activated++; return true; }
		}

		[Fact]
		public void Wizard_Walks_Next_Back_Finish()
		{
			using (WizardForm wizard = new WizardForm())
			{
				Page first = new Page(), second = new Page();
				wizard.Controls.Add(first);
				wizard.Controls.Add(second);
				wizard.Show();
				Assert.True(first.Visible);
				wizard.Next();
				Assert.True(second.Visible && !first.Visible);
				// Next on the last page leaves that page shown.
				wizard.Next();
				Assert.True(second.Visible);
				wizard.Back();
				// Two activations: one when the wizard first showed the page, one on Back.
				Assert.True(first.Visible && first.Activated == 2);
				wizard.Next();
				wizard.Finish();
				Assert.Equal(DialogResult.OK, wizard.DialogResult);
			}
		}
	}
}
