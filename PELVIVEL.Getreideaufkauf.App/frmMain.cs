/*
 * Builds the main MDI window with a DevExpress bar menu whose items open the program's child
 * windows, most of them through frmBase.ShowOnce with the shared db Instance. That Instance is
 * created only in OnLoad from the saved connection string, so the menu delegates read db when they
 * are clicked, not when they are built. OnLoad then checks or upgrades the database version,
 * checks the licence, records this computer's logon in CFG and applies the fiscal year.
 * OnFormClosed records the logoff and closes the database, and the administration entries stay
 * disabled until the password dialog succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using DevExpress.XtraBars;
using PELVIVEL.Base.Database;
using PELVIVEL.Base.Forms;
using PELVIVEL.Getreideaufkauf.Database;
using PELVIVEL.Getreideaufkauf.Database.Tables;
using PELVIVEL.Getreideaufkauf.Forms;
using PELVIVEL.Tools.SQL;

namespace PELVIVEL.Getreideaufkauf.App
{
	/// <summary>
	/// The main MDI window: opens the database (creating or upgrading its tables), checks the
	/// licence, sets the fiscal year and holds the menu of the program's windows.
	/// </summary>
	public class frmMain : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// This is null until OnLoad runs. The menu handlers are anonymous delegates that read this
		/// field, so they see the instance created later.
		/// </summary>
		private Instance db;
		/// <summary>
		/// Set from the licence check; its only use here is the " (DEMO)" suffix on the window
		/// title.
		/// </summary>
		private bool demo;
		private BarManager barManager;
		private Bar barMainMenu;
		private BarSubItem menuAdmin;
		/// <summary>
		/// Entries that need the administrator password.
		/// </summary>
		private List<BarButtonItem> adminItems = new List<BarButtonItem>();
		/// <summary>
		/// frmDbSettings clicks it (found by this name) after the fiscal-year start changed.
		/// </summary>
		private BarButtonItem barButtonStartJahr;

		public frmMain()
		{
			IsMdiContainer = true;
			WindowState = FormWindowState.Maximized;
			// The bar manager must be bound to the form and given its main menu before AddMenu
			// adds submenus to that bar.
			barManager = new BarManager();
			barManager.Form = this;
			barMainMenu = new Bar(barManager, "Hauptmenü");
			barManager.MainMenu = barMainMenu;

			BarSubItem menuDatei = AddMenu("Datei");
			AddItem(menuDatei, "Zuletzt verwendete Dokumente...", delegate { new frmRecentDoc().ShowDialog(this); });
			barButtonStartJahr = AddItem(menuDatei, "Geschäftsjahr...", barButtonStartJahr_ItemClick);
			AddItem(menuDatei, "Aufgaben", delegate { Aufgaben(); });
			AddItem(menuDatei, "Beenden", delegate { Close(); });

			BarSubItem menuStamm = AddMenu("Stammdaten");
			AddItem(menuStamm, "Kundenstamm", delegate { frmBase.ShowOnce(this, new frmKunde(db), "Text"); });
			AddItem(menuStamm, "Artikelstamm", delegate { frmBase.ShowOnce(this, new frmArtikel(db), "Text"); });
			AddItem(menuStamm, "Warengruppen", delegate { frmBase.ShowOnce(this, new frmArtikelGrp(db), "Text"); });
			AddItem(menuStamm, "Kulturarten", delegate { frmBase.ShowOnce(this, new frmKultur(db), "Text"); });
			AddItem(menuStamm, "Qualitätstabellen", delegate { frmBase.ShowOnce(this, new frmQT(db), "Text"); });
			AddItem(menuStamm, "Feuchtigkeitstabellen", delegate { frmBase.ShowOnce(this, new frmFT(db), "Text"); });
			AddItem(menuStamm, "Hektolitertabellen", delegate { frmBase.ShowOnce(this, new frmHL(db), "Text"); });
			AddItem(menuStamm, "Aspirationstabellen", delegate { frmBase.ShowOnce(this, new frmAS(db), "Text"); });
			AddItem(menuStamm, "Zu-, Abschläge und Pauschalen", delegate { frmBase.ShowOnce(this, new frmZAP(db), "Text"); });

			BarSubItem menuLager = AddMenu("Lager");
			AddItem(menuLager, "Silozellen", delegate { frmBase.ShowOnce(this, new frmSilo(db), "Text"); });
			AddItem(menuLager, "Chargen", delegate { frmBase.ShowOnce(this, new frmChargen(db), "Text"); });

			BarSubItem menuWiegen = AddMenu("Wiegen");
			AddItem(menuWiegen, "Waage", delegate { frmBase.ShowOnce(this, new frmWaage(db), "Text"); });
			AddItem(AddMenu("Lieferungen"), "Lieferungen", delegate { frmBase.ShowOnce(this, new frmStreifen(db), "Text"); });
			BarSubItem menuAbrechnung = AddMenu("Abrechnung");
			AddItem(menuAbrechnung, "Abrechnungen", delegate { frmBase.ShowOnce(this, new frmAbrech(db), "Text"); });
			AddItem(menuAbrechnung, "Buchungsjournal", delegate { frmBase.ShowOnce(this, new frmBuch(db), "Text"); });

			BarSubItem menuStatistik = AddMenu("Statistik");
			AddItem(menuStatistik, "Mengen", delegate { frmBase.ShowOnce(this, new PELVIVEL.Getreideaufkauf.Statistik.frmStatistikMengen(db), "Text"); });
			AddItem(menuStatistik, "Aufkauf", delegate { frmBase.ShowOnce(this, new PELVIVEL.Getreideaufkauf.Statistik.frmStatistikAufkauf(db), "Text"); });
			AddItem(menuStatistik, "Qualitäten", delegate { frmBase.ShowOnce(this, new PELVIVEL.Getreideaufkauf.Statistik.frmStatistikQT(db), "Text"); });
			AddItem(menuStatistik, "Verwiegungen", delegate { frmBase.ShowOnce(this, new PELVIVEL.Getreideaufkauf.Statistik.frmStatistikWaage(db), "Text"); });

			menuAdmin = AddMenu("Administration");
			AddItem(menuAdmin, "Anmelden...", barButtonAdmin_ItemClick);
			// Each item that AddItem returns goes into adminItems, so barButtonAdmin_ItemClick can
			// enable or disable them together.
			adminItems.Add(AddItem(menuAdmin, "Einstellungen...", delegate { frmBase.ShowOnce(this, new frmDbSettings(db), "Text"); }));
			adminItems.Add(AddItem(menuAdmin, "SQL-Abfragen", delegate { frmBase.ShowOnce(this, new frmSQLGrid(db.CreateQuery()), "Text"); }));
			adminItems.Add(AddItem(menuAdmin, "Datenbank Getreideaufkauf...", delegate { new frmDbPELVIVEL(db).ShowDialog(this); }));
			adminItems.Add(AddItem(menuAdmin, "Eigenschaften SC-Line...", delegate { new frmDbSCLine(db).ShowDialog(this); }));
			adminItems.Add(AddItem(menuAdmin, "Zuordnung agroXML-Qualitäten...", delegate { new frmCfgAgroXmlQt(db).ShowDialog(this); }));
			adminItems.Add(AddItem(menuAdmin, "Zuordnung agroXML-Kunden...", delegate { new frmCfgAgroXmlKd(db).ShowDialog(this); }));
			adminItems.Add(AddItem(menuAdmin, "Exporteinstellungen...", delegate { new frmCfgSCLineExport(db).ShowDialog(this); }));
			// They start disabled, and only a successful password dialog enables them.
			foreach (BarButtonItem item in adminItems)
				item.Enabled = false;
		}

		public Instance DbInstance
		{
			get { return db; }
		}

		/// <summary>
		/// The task window; its "show at start" box is kept in the settings when it closes.
		/// </summary>
		private void Aufgaben()
		{
			// The current setting goes in as the checkbox value. The FormClosed handler writes
			// ShowOnStart back and saves Config right away.
			frmAufgaben f = new frmAufgaben(db, Config.AnzeigeAufgaben);
			f.FormClosed += delegate { Config.AnzeigeAufgaben = f.ShowOnStart; Config.Save(); };
			frmBase.ShowOnce(this, f, "Text");
		}

		private BarSubItem AddMenu(string caption)
		{
			BarSubItem menu = new BarSubItem(barManager, caption);
			barMainMenu.AddItem(menu);
			return menu;
		}

		private BarButtonItem AddItem(BarSubItem menu, string caption, ItemClickEventHandler click)
		{
			BarButtonItem item = new BarButtonItem(barManager, caption);
			item.ItemClick += click;
			menu.AddItem(item);
			return item;
		}

		/// <summary>
		/// The database the saved connection names: a "Data Source" naming an .sdf file is SQL
		/// Server Compact, anything else SQL Server.
		/// </summary>
		public static Instance CreateInstance(string connection)
		{
			DbConnectionStringBuilder cs = new DbConnectionStringBuilder();
			cs.ConnectionString = connection;
			string dataSource = Value(cs, "Data Source");
			// A connection string such as "Data Source=x.sdf" gives a Compact instance: the file
			// path takes the place that Initial Catalog takes for SQL Server, and server, user and
			// password are empty. "Data Source=SRV;Initial Catalog=DB" gives a SQL Server instance
			// for DB on SRV.
			if (dataSource.EndsWith(".sdf", StringComparison.OrdinalIgnoreCase))
				return new Instance(SQLDatabaseType.SqlServerCe, connection, dataSource, string.Empty, string.Empty, string.Empty);
			return new Instance(SQLDatabaseType.SqlServer, connection, Value(cs, "Initial Catalog"), dataSource, Value(cs, "User ID"), Value(cs, "Password"));
		}

		private static string Value(DbConnectionStringBuilder cs, string key)
		{
			object value;
			// A missing key yields an empty string rather than null, so callers can call EndsWith
			// on the result without a check.
			return cs.TryGetValue(key, out value) ? value.ToString() : string.Empty;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			db = CreateInstance(Config.Connection);
			int version = db.CheckVersion();
			// A database newer than MaxVersion stops the program. An older one is upgraded in
			// place before anything else reads its tables.
			if (version > Instance.MaxVersion)
			{
				MessageBox.Show(this, "Die Datenbank (Version " + version + ") ist neuer als dieses Programm. Bitte installieren Sie die aktuelle Programmversion.", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				// Closing here ends the main window and so Application.Run. db is already set, so
				// OnFormClosed still writes LAST_LOGOFF and closes the database.
				Close();
				return;
			}
			if (version < Instance.MaxVersion)
				db.UpgradeVersion(version);
			demo = !db.CheckLicense();

			CFG cfg = new CFG(db);
			cfg.SetKundeDisplayFormatSelectByCfgValue();
			// The yyyy-MM-dd-HH-mm-ss format makes the text sort in time order.
			cfg.SetValue(ClientKey("LAST_LOGON"), DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
			cfg.SetValue(ClientKey("APP_VERSION"), Application.ProductVersion);
			// This must come after demo is set, because ApplyGJahr builds the title from it.
			ApplyGJahr();
			if (Config.AnzeigeAufgaben)
				Aufgaben();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// db stays null if OnLoad did not get as far as creating it.
			if (db != null)
			{
				new CFG(db).SetValue(ClientKey("LAST_LOGOFF"), DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
				db.Close();
			}
			// Config is saved on every close, including the close after the version check stops
			// the program.
			Config.Save();
			base.OnFormClosed(e);
		}

		/// <summary>
		/// The CFG key of this computer, e.g. CLIENT_PC1_LAST_LOGON (keys stay below 50 characters).
		/// </summary>
		private static string ClientKey(string name)
		{
			string machine = Environment.MachineName;
			// Machine names longer than 30 characters keep only their first 30; a 40-character
			// name, for example, adds 30 characters between the "CLIENT_" prefix and the "_"
			// separator.
			return "CLIENT_" + (machine.Length > 30 ? machine.Substring(0, 30) : machine) + "_" + name;
		}

		private void ApplyGJahr()
		{
			CFG cfg = new CFG(db);
			// The fiscal year comes from the configured year together with cfg.FA_GJAHR_M and
			// cfg.FA_GJAHR_T, which are read fresh from CFG on each call.
			db.SetGJahr(Config.GJahr, cfg.FA_GJAHR_M, cfg.FA_GJAHR_T);
			db.AnzeigeNurGJahr = Config.AnzeigeNurGJahr;
			Text = "Getreideaufkauf - Geschäftsjahr " + db.GJahrStart.ToShortDateString() + " - " + db.GJahrEnde.ToShortDateString() + (demo ? " (DEMO)" : string.Empty);
			// Open grid windows are told to reload, so their data follows the new fiscal year.
			foreach (Form child in MdiChildren)
			{
				if (child is frmBaseXGrid)
					((frmBaseXGrid)child).InvalidateData();
			}
		}

		private void barButtonStartJahr_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (frmJahrChange dlg = new frmJahrChange())
			{
				dlg.Jahr = Config.GJahr;
				dlg.AnzeigeNurJahr = Config.AnzeigeNurGJahr;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					Config.GJahr = dlg.Jahr;
					Config.AnzeigeNurGJahr = dlg.AnzeigeNurJahr;
					Config.Save();
				}
			}
			// This runs even after Cancel, so every click also picks up CFG values that were
			// changed elsewhere.
			ApplyGJahr();
		}

		private void barButtonAdmin_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (frmAdminPwdEnter dlg = new frmAdminPwdEnter(db))
			{
				// A cancelled or failed dialog sets AdminAccess to false, so signing in again can
				// also take access away.
				db.AdminAccess = dlg.ShowDialog(this) == DialogResult.OK;
			}
			foreach (BarButtonItem item in adminItems)
				item.Enabled = db.AdminAccess;
		}
	}
}
