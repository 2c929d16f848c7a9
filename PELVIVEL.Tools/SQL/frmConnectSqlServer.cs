/*
 * A Windows Forms dialog, built entirely in code, that collects either SQL Server settings or a
 * SQL Server Compact file path. The two radio buttons decide which fields EnableFields turns on.
 * The ConnectionString getter builds a string from the active fields, and the setter parses one
 * back into them. The OK handler checks the active fields and creates a missing .sdf file through
 * SqlCeEngine before it closes the dialog with DialogResult.OK. Crypt is a separate static helper
 * that encrypts or decrypts text with a key and IV derived from fixed inputs.
 */
using System;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace PELVIVEL.Tools.SQL
{
	/// <summary>
	/// Asks for the database connection: a SQL Server (server, database, user and password, or
	/// Windows login when no user is given) or a SQL Server Compact file (.sdf), created when it
	/// does not exist. ConnectionString holds the result.
	/// </summary>
	public class frmConnectSqlServer : Form
	{
		/// <summary>
		/// Both radio buttons sit directly on the form, so they form one group and checking one
		/// unchecks the other. rbServer starts checked, so the first EnableFields call enables the
		/// server fields and disables the file fields.
		/// </summary>
		private RadioButton rbServer = new RadioButton { Text = "SQL Server", Checked = true, Left = 12, Top = 12, Width = 150 };
		private RadioButton rbCompact = new RadioButton { Text = "SQL Server Compact", Left = 170, Top = 12, Width = 180 };
		private TextBox edtServer = new TextBox { Name = "edtServer", Left = 120, Top = 45, Width = 250 };
		private TextBox edtDatabase = new TextBox { Name = "edtDatabase", Left = 120, Top = 75, Width = 250 };
		private TextBox edtUser = new TextBox { Name = "edtUser", Left = 120, Top = 105, Width = 250 };
		private TextBox edtPassword = new TextBox { Name = "edtPassword", Left = 120, Top = 135, Width = 250, UseSystemPasswordChar = true };
		private TextBox edtFile = new TextBox { Name = "edtFile", Left = 120, Top = 170, Width = 220 };
		private Button btnFile = new Button { Text = "...", Left = 345, Top = 169, Width = 25 };

		public frmConnectSqlServer()
		{
			Text = "Datenbankverbindung";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new System.Drawing.Size(390, 250);
			// labels and tops pair by index. Each label sits 3 pixels below its text box, for
			// example 48 against edtServer's 45.
			string[] labels = { "Server", "Datenbank", "Benutzer", "Kennwort", "Datei (.sdf)" };
			int[] tops = { 48, 78, 108, 138, 173 };
			for (int i = 0; i < labels.Length; i++)
				Controls.Add(new Label { Text = labels[i], Left = 12, Top = tops[i], Width = 100 });
			Button btnOk = new Button { Text = "OK", Left = 214, Top = 210, Width = 75 };
			// Cancel closes the dialog through its DialogResult. OK has none, so the dialog only
			// closes when btnOk_Click sets DialogResult after its checks pass.
			Button btnCancel = new Button { Text = "Abbrechen", Left = 295, Top = 210, Width = 75, DialogResult = DialogResult.Cancel };
			Controls.AddRange(new Control[] { rbServer, rbCompact, edtServer, edtDatabase, edtUser, edtPassword, edtFile, btnFile, btnOk, btnCancel });
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			// Only rbServer is hooked. Because the two buttons are exclusive, checking either one
			// changes rbServer.Checked and raises this event.
			rbServer.CheckedChanged += delegate { EnableFields(); };
			btnFile.Click += btnFile_Click;
			btnOk.Click += btnOk_Click;
			EnableFields();
		}

		/// <summary>
		/// The connection string entered; a "Data Source" naming an .sdf file is a Compact database.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
				if (rbCompact.Checked)
				{
					builder["Data Source"] = edtFile.Text;
					return builder.ConnectionString;
				}
				// Server mode: an empty user name gives an Integrated Security=SSPI entry and no
				// password. Any other user name gives User ID and Password entries instead.
				builder["Data Source"] = edtServer.Text;
				builder["Initial Catalog"] = edtDatabase.Text;
				if (edtUser.Text.Length == 0)
					builder["Integrated Security"] = "SSPI";
				else
				{
					builder["User ID"] = edtUser.Text;
					builder["Password"] = edtPassword.Text;
				}
				return builder.ConnectionString;
			}
			set
			{
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
				// A malformed string makes the builder throw ArgumentException here, before any
				// field is changed.
				builder.ConnectionString = value;
				string dataSource = Get(builder, "Data Source");
				// The file suffix alone picks the mode, ignoring case. "Data Source=C:\db\a.SDF"
				// selects Compact and puts the path into edtFile. The server field keeps its old
				// text, while database, user and password are still overwritten (with empty
				// strings here).
				rbCompact.Checked = dataSource.EndsWith(".sdf", StringComparison.OrdinalIgnoreCase);
				rbServer.Checked = !rbCompact.Checked;
				(rbCompact.Checked ? edtFile : edtServer).Text = dataSource;
				edtDatabase.Text = Get(builder, "Initial Catalog");
				edtUser.Text = Get(builder, "User ID");
				edtPassword.Text = Get(builder, "Password");
			}
		}

		private static string Get(DbConnectionStringBuilder builder, string key)
		{
			object value;
			// A missing key gives an empty string, so the setter never writes null into a text
			// box.
			return builder.TryGetValue(key, out value) ? value.ToString() : string.Empty;
		}

		private void EnableFields()
		{
			edtServer.Enabled = edtDatabase.Enabled = edtUser.Enabled = edtPassword.Enabled = rbServer.Checked;
			edtFile.Enabled = btnFile.Enabled = rbCompact.Checked;
		}

		private void btnFile_Click(object sender, EventArgs e)
		{
			// A SaveFileDialog lets the user choose a file that does not exist yet. No overwrite
			// prompt is needed, because an existing file is opened on OK and not replaced.
			using (SaveFileDialog dlg = new SaveFileDialog { Filter = "SQL Server Compact (*.sdf)|*.sdf", OverwritePrompt = false, FileName = edtFile.Text })
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
					edtFile.Text = dlg.FileName;
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (rbCompact.Checked)
			{
				// An empty file name also fails this check.
				if (!edtFile.Text.EndsWith(".sdf", StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show(this, "Bitte eine Datenbankdatei (.sdf) angeben.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// The database is created from the getter's string, which holds only Data Source
				// in Compact mode. If creation throws, the exception leaves the handler and the
				// dialog stays open.
				if (!File.Exists(edtFile.Text))
					new SqlCeEngine(ConnectionString).CreateDatabase();
			}
			else if (edtServer.Text.Length == 0 || edtDatabase.Text.Length == 0)
			{
				MessageBox.Show(this, "Bitte Server und Datenbank angeben.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Reached only after validation. Setting DialogResult on a modal form closes it.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Encrypts (encrypt = true) a text into Base64, or decrypts such a text back.
		/// </summary>
		public static string Crypt(string text, bool encrypt)
		{
			using (Rijndael aes = Rijndael.Create())
			{
				// Both key and IV come from the same constant passphrase, salt and 1000
				// iterations, so every call derives identical values and a text encrypted in one
				// run decrypts in another.
				Rfc2898DeriveBytes key = new Rfc2898DeriveBytes("PELVIVEL.Tools.SQL.frmConnectSqlServer", Encoding.UTF8.GetBytes("Getreide"), 1000);
				aes.Key = key.GetBytes(32);
				// The second GetBytes call continues the derived byte stream, so the IV is the 16
				// bytes that follow the 32 key bytes, not a copy of them.
				aes.IV = key.GetBytes(16);
				if (encrypt)
				{
					byte[] plain = Encoding.UTF8.GetBytes(text);
					// Rijndael's defaults of CBC mode and PKCS7 padding apply. An empty text pads
					// to one 16-byte block, which becomes a 24-character Base64 string.
					return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
				}
				// Input that is not Base64 throws FormatException. Bytes that were not produced by
				// this method usually fail the padding check with a CryptographicException.
				byte[] cipher = Convert.FromBase64String(text);
				return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
			}
		}
	}
}
