// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraReports
// (a report of bands holding labels and pictures, bound to a DataTable; its layout file; a plain
// layout designer). CreateDocument turns bands and bound rows into plain rows: the page header and
// footer bands' labels, then per data row the detail band's labels (a "[FIELD]" in a label's text
// shows that field of the row) or, without labels, the row's fields, each followed by the rows
// related to it through the DataSet's relations.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
	/// <summary>
	/// XtraReport flattens the header, detail and footer bands into label-text and picture rows and
	/// hands them to Document.Build, storing the result on its lazily created PrintingSystem;
	/// printing and every export first build the document if it has no pages yet. Labels within a
	/// band are ordered top to bottom, then left to right, before their texts are joined.
	/// SaveLayout and LoadLayout round-trip bands and controls through XML, and XRDesignFormEx
	/// edits the same Bands collection in a tree and property grid, rebuilding the tree after each
	/// change.
	/// </summary>
	public class XRControl
	{
		public string Name { get; set; }
		public virtual string Text { get; set; }
		public Point Location { get; set; }
		public Size Size { get; set; }
		public override string ToString() { return Name + " (" + GetType().Name + ")"; }
	}

	public class XRLabel : XRControl { }

	public class XRPictureBox : XRControl
	{
		public Image Image { get; set; }
		public ImageSizeMode Sizing { get; set; }
	}

	public class XRControlCollection : Collection<XRControl>
	{
		public void AddRange(XRControl[] controls) { foreach (XRControl c in controls) Add(c); }
	}

	public class Band
	{
		public string Name { get; set; }
		public int Height { get; set; }
		public XRControlCollection Controls { get; } = new XRControlCollection();
		public override string ToString() { return Name + " (" + GetType().Name + ")"; }
	}

	public class DetailBand : Band { }
	public class PageHeaderBand : Band { }
	public class PageFooterBand : Band { }

	public class BandCollection : Collection<Band>
	{
		public void AddRange(Band[] bands) { foreach (Band b in bands) Add(b); }
	}

	public class XtraReport : Component, ISupportInitialize
	{
		PrintingSystem printingSystem;

		public BandCollection Bands { get; } = new BandCollection();
		public object DataSource { get; set; }
		public string PrinterName { get; set; }
		public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
		/// <summary>
		/// Fixed to the A4 width in hundredths of an inch and read-only; in DevExpress PageWidth
		/// follows the report's paper size and can be set.
		/// </summary>
		public int PageWidth { get { return Document.PageWidth; } }

		public PrintingSystem PrintingSystem
		{
			get { if (printingSystem == null) printingSystem = new PrintingSystem(); return printingSystem; }
		}

		public void BeginInit() { }
		public void EndInit() { }

		#region Document
		public void CreateDocument()
		{
			List<ReportRow> body = new List<ReportRow>();
			Band detail = Find(typeof(DetailBand));
			DataTable table = DataSource as DataTable;
			if (DataSource is DataView) table = ((DataView)DataSource).ToTable();
			if (table == null)
				AddBand(body, detail, null);
			else
				foreach (DataRow row in table.Rows)
					if (row.RowState != DataRowState.Deleted) AddRecord(body, detail, row, 0);
			PrintingSystem.Document = Document.Build(BandRows(Find(typeof(PageHeaderBand))), body, BandRows(Find(typeof(PageFooterBand))), Margins);
		}

		Band Find(Type type)
		{
			foreach (Band b in Bands) if (type.IsInstanceOfType(b)) return b;
			return null;
		}

		static List<ReportRow> BandRows(Band band)
		{
			List<ReportRow> rows = new List<ReportRow>();
			AddBand(rows, band, null);
			return rows;
		}

		/// <summary>The band's labels as one text row, then its pictures.</summary>
		static bool AddBand(List<ReportRow> rows, Band band, DataRow data)
		{
			if (band == null || band.Controls.Count == 0) return false;
			List<XRControl> controls = new List<XRControl>(band.Controls);
			controls.Sort((a, b) => a.Location.Y != b.Location.Y ? a.Location.Y.CompareTo(b.Location.Y) : a.Location.X.CompareTo(b.Location.X));
			List<string> names = new List<string>(), texts = new List<string>();
			foreach (XRControl c in controls)
				if (c is XRLabel) { names.Add(c.Name ?? ""); texts.Add(Fill(c.Text ?? "", data)); }
			if (texts.Count > 0) rows.Add(new ReportRow { Names = names.ToArray(), Values = texts.ToArray() });
			foreach (XRControl c in controls)
			{
				XRPictureBox pic = c as XRPictureBox;
				if (pic != null && pic.Image != null)
					rows.Add(new ReportRow { Image = pic.Image, ImageSize = pic.Sizing == ImageSizeMode.StretchImage ? pic.Size : Size.Empty });
			}
			return true;
		}

		static string Fill(string text, DataRow row)
		{
			if (row == null) return text;
			foreach (DataColumn col in row.Table.Columns)
				if (text.IndexOf("[" + col.ColumnName + "]", StringComparison.OrdinalIgnoreCase) >= 0)
					text = System.Text.RegularExpressions.Regex.Replace(text, System.Text.RegularExpressions.Regex.Escape("[" + col.ColumnName + "]"), Format(row[col]).Replace("$", "$$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			return text;
		}

		static string Format(object value)
		{
			if (value == null || value == DBNull.Value || value is byte[]) return "";
			if (value is DateTime && ((DateTime)value).TimeOfDay == TimeSpan.Zero) return ((DateTime)value).ToShortDateString();
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		static void AddRecord(List<ReportRow> rows, Band detail, DataRow row, int level)
		{
			// When the detail band has no controls, and for every related child row, this stub
			// prints all columns as NAME: value pairs; DevExpress prints only the controls placed
			// in a band and shows related rows only through a DetailReportBand.
			if (level > 0 || !AddBand(rows, detail, row))
			{
				DataColumnCollection cols = row.Table.Columns;
				ReportRow r = new ReportRow { Level = level, Table = row.Table.TableName, Names = new string[cols.Count], Values = new string[cols.Count] };
				for (int i = 0; i < cols.Count; i++) { r.Names[i] = cols[i].ColumnName; r.Values[i] = Format(row[i]); }
				rows.Add(r);
				for (int i = 0; i < cols.Count; i++)
				{
					byte[] bytes = row[i] as byte[];
					if (bytes == null) continue;
					try { rows.Add(new ReportRow { Level = level, Image = Image.FromStream(new MemoryStream(bytes)) }); }
					catch (ArgumentException) { }
				}
			}
			foreach (DataRelation rel in row.Table.ChildRelations)
				foreach (DataRow child in row.GetChildRows(rel))
					AddRecord(rows, detail, child, level + 1);
		}

		Document Built()
		{
			if (PrintingSystem.Document.PageCount == 0) CreateDocument();
			return PrintingSystem.Document;
		}
		#endregion

		#region Print and export
		PrintDocument NewPrintDocument()
		{
			PrintDocument pd = new PrintDocument();
			if (!string.IsNullOrEmpty(PrinterName))
			{
				pd.PrinterSettings.PrinterName = PrinterName;
				// An unknown printer name falls back to the default printer.
				if (!pd.PrinterSettings.IsValid) pd.PrinterSettings = new PrinterSettings();
			}
			return pd;
		}

		public void Print()
		{
			Built();
			PrintingSystem.Print(NewPrintDocument());
		}

		public void PrintDialog()
		{
			Built();
			PrintDocument pd = NewPrintDocument();
			using (PrintDialog dlg = new PrintDialog { Document = pd, UseEXDialog = true })
				if (dlg.ShowDialog() == DialogResult.OK) PrintingSystem.Print(pd);
		}

		public void ExportToCsv(string path) { Built().WriteCsv(path); }
		public void ExportToText(string path) { Built().WriteText(path); }
		public void ExportToHtml(string path) { Built().WriteHtml(path, Path.GetFileNameWithoutExtension(path)); }
		public void ExportToPdf(string path) { Built().WritePdf(path); }
		#endregion

		#region Layout file
		/// <summary>Writes bands and their controls as XML; pictures as base64 PNG.</summary>
		public void SaveLayout(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Report");
			doc.AppendChild(root);
			foreach (Band b in Bands)
			{
				XmlElement be = doc.CreateElement("Band");
				be.SetAttribute("Type", b.GetType().Name);
				be.SetAttribute("Name", b.Name ?? "");
				be.SetAttribute("Height", b.Height.ToString(CultureInfo.InvariantCulture));
				foreach (XRControl c in b.Controls)
				{
					XmlElement ce = doc.CreateElement("Control");
					ce.SetAttribute("Type", c.GetType().Name);
					ce.SetAttribute("Name", c.Name ?? "");
					ce.SetAttribute("Text", c.Text ?? "");
					ce.SetAttribute("Bounds", string.Join(",", c.Location.X, c.Location.Y, c.Size.Width, c.Size.Height));
					XRPictureBox pic = c as XRPictureBox;
					if (pic != null)
					{
						ce.SetAttribute("Sizing", pic.Sizing.ToString());
						if (pic.Image != null)
							using (MemoryStream ms = new MemoryStream())
							{
								new Bitmap(pic.Image).Save(ms, ImageFormat.Png);
								ce.SetAttribute("Image", Convert.ToBase64String(ms.ToArray()));
							}
					}
					be.AppendChild(ce);
				}
				root.AppendChild(be);
			}
			doc.Save(fileName);
		}

		/// <summary>Replaces the bands with those of a file written by SaveLayout.</summary>
		public void LoadLayout(string fileName)
		{
			// Only the XML that SaveLayout here writes is understood; DevExpress .repx layout
			// files use another format.
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(fileName);
			Bands.Clear();
			foreach (XmlElement be in doc.SelectNodes("/Report/Band"))
			{
				string type = be.GetAttribute("Type");
				Band b = type == "PageHeaderBand" ? new PageHeaderBand() : type == "PageFooterBand" ? (Band)new PageFooterBand() : new DetailBand();
				b.Name = be.GetAttribute("Name");
				b.Height = int.Parse(be.GetAttribute("Height"), CultureInfo.InvariantCulture);
				foreach (XmlElement ce in be.SelectNodes("Control"))
				{
					XRControl c;
					if (ce.GetAttribute("Type") == "XRPictureBox")
					{
						XRPictureBox pic = new XRPictureBox();
						pic.Sizing = (ImageSizeMode)Enum.Parse(typeof(ImageSizeMode), ce.GetAttribute("Sizing"));
						if (ce.HasAttribute("Image"))
							pic.Image = Image.FromStream(new MemoryStream(Convert.FromBase64String(ce.GetAttribute("Image"))));
						c = pic;
					}
					else c = new XRLabel();
					c.Name = ce.GetAttribute("Name");
					c.Text = ce.GetAttribute("Text");
					int[] r = Array.ConvertAll(ce.GetAttribute("Bounds").Split(','), s => int.Parse(s, CultureInfo.InvariantCulture));
					c.Location = new Point(r[0], r[1]);
					c.Size = new Size(r[2], r[3]);
					b.Controls.Add(c);
				}
				Bands.Add(b);
			}
		}
		#endregion
	}
}

namespace DevExpress.XtraReports.UserDesigner
{
	using DevExpress.XtraReports.UI;

	/// <summary>
	/// A plain layout designer: the report's bands and controls in a tree, the selected one's
	/// properties in a grid; labels can be added and removed, and the layout saved to FileName.
	/// </summary>
	public class XRDesignFormEx : DevExpress.XtraEditors.XtraForm
	{
		XtraReport report;
		readonly TreeView tree = new TreeView { Dock = DockStyle.Left, Width = 260, HideSelection = false };
		readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill };

		public XRDesignFormEx()
		{
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
			buttons.Controls.Add(Button("Beschriftung hinzufügen", AddLabel));
			buttons.Controls.Add(Button("Entfernen", RemoveSelected));
			buttons.Controls.Add(Button("Speichern", delegate { Save(); }));
			buttons.Controls.Add(Button("Speichern unter...", delegate { SaveAs(); }));
			Controls.Add(grid);
			Controls.Add(tree);
			Controls.Add(buttons);
			Size = new Size(800, 500);
			Text = "Layout";
			tree.AfterSelect += delegate { grid.SelectedObject = tree.SelectedNode == null ? null : tree.SelectedNode.Tag; };
			grid.PropertyValueChanged += delegate { if (tree.SelectedNode != null) tree.SelectedNode.Text = tree.SelectedNode.Tag.ToString(); };
		}

		static Button Button(string text, EventHandler click)
		{
			Button b = new Button { Text = text, AutoSize = true };
			b.Click += click;
			return b;
		}

		public string FileName { get; set; }

		public void OpenReport(XtraReport report)
		{
			this.report = report;
			Fill();
		}

		void Fill()
		{
			tree.Nodes.Clear();
			foreach (Band b in report.Bands)
			{
				TreeNode bn = tree.Nodes.Add(b.ToString());
				bn.Tag = b;
				foreach (XRControl c in b.Controls) bn.Nodes.Add(c.ToString()).Tag = c;
			}
			tree.ExpandAll();
		}

		Band SelectedBand()
		{
			TreeNode n = tree.SelectedNode;
			if (n == null) return null;
			return n.Tag as Band ?? n.Parent.Tag as Band;
		}

		void AddLabel(object sender, EventArgs e)
		{
			Band b = SelectedBand();
			if (b == null) return;
			XRLabel l = new XRLabel { Name = "xrLabel" + (b.Controls.Count + 1), Text = "Text", Size = new Size(100, 20), Location = new Point(0, b.Controls.Count * 20) };
			b.Controls.Add(l);
			Fill();
		}

		void RemoveSelected(object sender, EventArgs e)
		{
			XRControl c = tree.SelectedNode == null ? null : tree.SelectedNode.Tag as XRControl;
			if (c == null) return;
			SelectedBand().Controls.Remove(c);
			Fill();
		}

		void Save()
		{
			if (string.IsNullOrEmpty(FileName)) { SaveAs(); return; }
			report.SaveLayout(FileName);
		}

		void SaveAs()
		{
			using (SaveFileDialog fd = new SaveFileDialog { Filter = "Layout (*.repx)|*.repx", FileName = FileName })
				if (fd.ShowDialog(this) == DialogResult.OK) { FileName = fd.FileName; report.SaveLayout(FileName); }
		}
	}
}
