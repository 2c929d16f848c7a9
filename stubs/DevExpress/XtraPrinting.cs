// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraPrinting
// (the printing system a report hands its document to, the preview control, its text search).
// A report's document is a list of plain rows (label texts, data records, pictures) laid out as
// monospaced text lines on A4 pages; preview, printer and the exports all use that layout.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
	/// <summary>
	/// Document.Build flows header, body and footer rows into positioned lines and pictures, then
	/// moves body items onto pages by subtracting a per-page shift, while NewPage stamps copies of
	/// the header and footer items onto each new page. DrawPage is shared by PrintingSystem.Print,
	/// which draws one page per PrintPage call, and by PrintControl, which draws the selected page
	/// scaled to the screen. Setting PrintingSystem.Document raises DocumentChanged, on which a
	/// PrintControl clears its search marks and clamps its page index; SearchProvider fills those
	/// marks from items whose text contains the query. CSV and HTML are written from the rows, text
	/// and PDF from the laid-out pages. ImageSizeMode here has only Normal and StretchImage, fewer
	/// values than the DevExpress enum.
	/// </summary>
	public enum ImageSizeMode { Normal, StretchImage }

	/// <summary>One row of a report: label texts (Table null), a data record (Table set) or a picture.</summary>
	internal class ReportRow
	{
		public int Level;
		public string Table;
		public string[] Names = new string[0];
		public string[] Values = new string[0];
		public Image Image;
		public Size ImageSize;
	}

	/// <summary>A text line or a picture on a page, in hundredths of an inch from the page's corner.</summary>
	internal class PageItem
	{
		public RectangleF Bounds;
		public string Text;
		public Image Image;
	}

	internal class Page
	{
		public readonly List<PageItem> Items = new List<PageItem>();
	}

	/// <summary>The pages a report produced.</summary>
	public class Document
	{
		internal const int PageWidth = 827, PageHeight = 1169, LineHeight = 14;
		internal const float CharWidth = 6.667f; // 8 pt monospaced
		internal readonly List<Page> Pages = new List<Page>();
		internal readonly List<ReportRow> Rows = new List<ReportRow>();

		public int PageCount { get { return Pages.Count; } }

		/// <summary>Lays body rows out on pages; header rows start and footer rows end every page.</summary>
		internal static Document Build(List<ReportRow> header, List<ReportRow> body, List<ReportRow> footer, Margins margins)
		{
			Document doc = new Document();
			doc.Rows.AddRange(header);
			doc.Rows.AddRange(body);
			doc.Rows.AddRange(footer);
			float left = margins.Left, width = PageWidth - margins.Left - margins.Right;
			List<PageItem> head = Flow(header, left, width), foot = Flow(footer, left, width), items = Flow(body, left, width);
			float headH = Height(head), footH = Height(foot);
			float top = margins.Top + headH, bottom = PageHeight - margins.Bottom - footH;
			Page page = null;
			float shift = 0;
			foreach (PageItem it in items)
			{
				if (page == null || it.Bounds.Bottom - shift > bottom && it.Bounds.Top - shift > top)
				{
					page = doc.NewPage(head, foot, margins.Top, bottom);
					shift = it.Bounds.Top - top;
				}
				page.Items.Add(new PageItem { Bounds = new RectangleF(it.Bounds.X, it.Bounds.Y - shift, it.Bounds.Width, it.Bounds.Height), Text = it.Text, Image = it.Image });
			}
			if (page == null) doc.NewPage(head, foot, margins.Top, bottom);
			return doc;
		}

		Page NewPage(List<PageItem> head, List<PageItem> foot, float top, float footTop)
		{
			Page p = new Page();
			foreach (PageItem h in head) p.Items.Add(new PageItem { Bounds = new RectangleF(h.Bounds.X, h.Bounds.Y + top, h.Bounds.Width, h.Bounds.Height), Text = h.Text, Image = h.Image });
			foreach (PageItem f in foot) p.Items.Add(new PageItem { Bounds = new RectangleF(f.Bounds.X, f.Bounds.Y + footTop, f.Bounds.Width, f.Bounds.Height), Text = f.Text, Image = f.Image });
			Pages.Add(p);
			return p;
		}

		static float Height(List<PageItem> items)
		{
			float h = 0;
			foreach (PageItem i in items) h = Math.Max(h, i.Bounds.Bottom);
			return h;
		}

		/// <summary>Rows as lines from y = 0: a record as "NAME: value" pairs, indented by level and wrapped.</summary>
		static List<PageItem> Flow(List<ReportRow> rows, float left, float width)
		{
			List<PageItem> items = new List<PageItem>();
			float y = 0;
			foreach (ReportRow r in rows)
			{
				float x = left + r.Level * 2 * CharWidth;
				if (r.Image != null)
				{
					SizeF s = r.ImageSize.IsEmpty ? new SizeF(r.Image.Width * 100f / 96, r.Image.Height * 100f / 96) : r.ImageSize;
					if (s.Width > width) s = new SizeF(width, s.Height * width / s.Width);
					items.Add(new PageItem { Bounds = new RectangleF(x, y, s.Width, s.Height), Image = r.Image });
					y += s.Height;
					continue;
				}
				if (r.Table != null && r.Level == 0 && items.Count > 0) y += LineHeight / 2;
				foreach (string line in Wrap(Text(r), Math.Max(10, (int)((width - (x - left)) / CharWidth))))
				{
					items.Add(new PageItem { Bounds = new RectangleF(x, y, width, LineHeight), Text = line });
					y += LineHeight;
				}
			}
			return items;
		}

		internal static string Text(ReportRow r)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < r.Values.Length; i++)
			{
				if (r.Table != null && r.Values[i].Length == 0) continue;
				if (sb.Length > 0) sb.Append("  ");
				if (r.Table != null) sb.Append(r.Names[i]).Append(": ");
				sb.Append(r.Values[i]);
			}
			return sb.ToString();
		}

		static IEnumerable<string> Wrap(string text, int max)
		{
			foreach (string para in text.Replace("\r\n", "\n").Split('\n'))
			{
				string rest = para;
				while (rest.Length > max)
				{
					int cut = rest.LastIndexOf(' ', max);
					if (cut <= 0) cut = max;
					yield return rest.Substring(0, cut);
					rest = rest.Substring(cut).TrimStart();
				}
				yield return rest;
			}
		}

		/// <summary>Draws one page; scale maps hundredths of an inch to the graphics' units.</summary>
		internal static void DrawPage(Graphics g, Page page, PointF origin, float scale, Font font, ICollection<PageItem> marked)
		{
			foreach (PageItem it in page.Items)
			{
				RectangleF r = new RectangleF(origin.X + it.Bounds.X * scale, origin.Y + it.Bounds.Y * scale, it.Bounds.Width * scale, it.Bounds.Height * scale);
				if (it.Image != null) { g.DrawImage(it.Image, r); continue; }
				if (marked != null && marked.Contains(it))
					g.FillRectangle(Brushes.Yellow, r.X, r.Y, g.MeasureString(it.Text, font).Width, r.Height);
				g.DrawString(it.Text, font, Brushes.Black, r.X, r.Y);
			}
		}

		#region Exports
		static string CsvCell(string s)
		{
			return s.IndexOfAny(new[] { ';', '"', '\n', '\r' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
		}

		/// <summary>Each record as a line of values, after a line of column names wherever the table changes.</summary>
		internal void WriteCsv(string path)
		{
			StringBuilder sb = new StringBuilder();
			string table = null;
			foreach (ReportRow r in Rows)
			{
				if (r.Image != null) continue;
				if (r.Table != null && r.Table != table)
					sb.AppendLine(string.Join(";", Array.ConvertAll(r.Names, CsvCell)));
				table = r.Table;
				sb.AppendLine(string.Join(";", Array.ConvertAll(r.Values, CsvCell)));
			}
			File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
		}

		/// <summary>The pages' lines as the preview shows them.</summary>
		internal void WriteText(string path)
		{
			StringBuilder sb = new StringBuilder();
			float minX = MinX();
			foreach (Page p in Pages)
			{
				if (sb.Length > 0) sb.AppendLine();
				foreach (PageItem it in p.Items)
					if (it.Text != null) sb.Append(' ', (int)Math.Round((it.Bounds.X - minX) / CharWidth)).AppendLine(it.Text);
			}
			File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
		}

		float MinX()
		{
			float x = float.MaxValue;
			foreach (Page p in Pages) foreach (PageItem it in p.Items) x = Math.Min(x, it.Bounds.X);
			return x;
		}

		/// <summary>Records as tables (one per run of rows of the same table), label rows as paragraphs, pictures inline.</summary>
		internal void WriteHtml(string path, string title)
		{
			StringBuilder sb = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + Enc(title) + "</title></head><body>\n");
			string table = null;
			int level = 0;
			foreach (ReportRow r in Rows)
			{
				if (table != null && (r.Table != table || r.Level != level)) { sb.Append("</table>\n"); table = null; }
				string indent = " style=\"margin-left:" + (r.Level * 2) + "em\"";
				if (r.Image != null)
				{
					using (MemoryStream ms = new MemoryStream())
					{
						new Bitmap(r.Image).Save(ms, ImageFormat.Png);
						sb.Append("<p" + indent + "><img src=\"data:image/png;base64," + Convert.ToBase64String(ms.ToArray()) + "\"></p>\n");
					}
					continue;
				}
				if (r.Table == null) { sb.Append("<p" + indent + ">" + Enc(string.Join("  ", r.Values)) + "</p>\n"); continue; }
				if (table == null)
				{
					sb.Append("<table border=\"1\" cellspacing=\"0\"" + indent + ">\n<tr>");
					foreach (string n in r.Names) sb.Append("<th>" + Enc(n) + "</th>");
					sb.Append("</tr>\n");
					table = r.Table; level = r.Level;
				}
				sb.Append("<tr>");
				foreach (string v in r.Values) sb.Append("<td>" + Enc(v) + "</td>");
				sb.Append("</tr>\n");
			}
			if (table != null) sb.Append("</table>\n");
			sb.Append("</body></html>\n");
			File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
		}

		static string Enc(string s)
		{
			return (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("\n", "<br>");
		}

		/// <summary>A PDF 1.4 file: one page per document page, its lines in Courier 8 pt (WinAnsi).</summary>
		internal void WritePdf(string path)
		{
			// Only text lines reach the PDF here: pictures are left out and characters beyond
			// Latin-1 become '?', whereas the DevExpress PDF export also renders the report's
			// pictures.
			List<string> objects = new List<string>();
			objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
			objects.Add(null); // pages, filled below
			objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
			StringBuilder kids = new StringBuilder();
			foreach (Page p in Pages)
			{
				StringBuilder cs = new StringBuilder();
				foreach (PageItem it in p.Items)
				{
					if (it.Text == null) continue;
					float x = it.Bounds.X * 0.72f, y = (PageHeight - it.Bounds.Y) * 0.72f - 8;
					cs.Append("BT /F1 8 Tf ").Append(x.ToString("0.##", CultureInfo.InvariantCulture)).Append(' ')
						.Append(y.ToString("0.##", CultureInfo.InvariantCulture)).Append(" Td (").Append(PdfString(it.Text)).Append(") Tj ET\n");
				}
				int content = objects.Count + 2;
				objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + content + " 0 R >>");
				objects.Add("<< /Length " + cs.Length + " >>\nstream\n" + cs + "endstream");
				kids.Append(objects.Count - 1).Append(" 0 R ");
			}
			objects[1] = "<< /Type /Pages /Kids [" + kids.ToString().Trim() + "] /Count " + Pages.Count + " >>";
			StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
			List<int> offsets = new List<int>();
			for (int i = 0; i < objects.Count; i++)
			{
				offsets.Add(pdf.Length);
				pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
			}
			int xref = pdf.Length;
			pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
			foreach (int o in offsets) pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
			pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
			File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
		}

		/// <summary>Escapes a line for a PDF string; characters past Latin-1 become '?', the rest above 127 octal.</summary>
		static string PdfString(string s)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in s)
			{
				if (c == '(' || c == ')' || c == '\\') sb.Append('\\').Append(c);
				else if (c >= 32 && c < 127) sb.Append(c);
				else if (c >= 160 && c < 256) sb.Append('\\').Append(Convert.ToString(c, 8));
				else sb.Append('?');
			}
			return sb.ToString();
		}
		#endregion
	}

	public delegate void PrintDocumentEventHandler(object sender, PrintDocumentEventArgs e);

	public class PrintDocumentEventArgs : EventArgs
	{
		public PrintDocumentEventArgs(PrintDocument document) { PrintDocument = document; }
		public PrintDocument PrintDocument { get; private set; }
	}

	/// <summary>Holds a report's document and sends it to a printer.</summary>
	public class PrintingSystem
	{
		Document document = new Document();

		public event PrintDocumentEventHandler StartPrint;
		internal event EventHandler DocumentChanged;

		public Document Document
		{
			get { return document; }
			internal set { document = value; if (DocumentChanged != null) DocumentChanged(this, EventArgs.Empty); }
		}

		/// <summary>Prints every page on the document's printer, after StartPrint could adjust its settings.</summary>
		internal void Print(PrintDocument pd)
		{
			if (StartPrint != null) StartPrint(this, new PrintDocumentEventArgs(pd));
			int next = 0;
			using (Font font = new Font(FontFamily.GenericMonospace, 8f))
			{
				pd.PrintPage += delegate (object s, PrintPageEventArgs e)
				{
					Document.DrawPage(e.Graphics, document.Pages[next], PointF.Empty, 1f, font, null);
					e.HasMorePages = ++next < document.Pages.Count;
				};
				pd.Print();
			}
		}
	}
}

namespace DevExpress.XtraPrinting.Control
{
	/// <summary>Shows one page of its printing system's document, zoomed, with search hits marked.</summary>
	public class PrintControl : ScrollableControl
	{
		PrintingSystem printingSystem;
		int selectedPageIndex;
		float zoom = 1f;
		internal readonly HashSet<PageItem> Marked = new HashSet<PageItem>();

		public PrintControl()
		{
			DoubleBuffered = true;
			AutoScroll = true;
			BackColor = SystemColors.AppWorkspace;
		}

		/// <summary>
		/// Stored but read nowhere in this stub; in DevExpress it chooses metric units for the
		/// control's measurements.
		/// </summary>
		public bool IsMetric { get; set; }

		public PrintingSystem PrintingSystem
		{
			get { return printingSystem; }
			set
			{
				if (printingSystem != null) printingSystem.DocumentChanged -= OnDocumentChanged;
				printingSystem = value;
				if (printingSystem != null) printingSystem.DocumentChanged += OnDocumentChanged;
				OnDocumentChanged(this, EventArgs.Empty);
			}
		}

		void OnDocumentChanged(object sender, EventArgs e)
		{
			Marked.Clear();
			SelectedPageIndex = selectedPageIndex;
			UpdateScroll();
		}

		int PageCount { get { return printingSystem == null ? 0 : printingSystem.Document.PageCount; } }

		public int SelectedPageIndex
		{
			get { return selectedPageIndex; }
			set { selectedPageIndex = Math.Max(0, Math.Min(value, PageCount - 1)); Invalidate(); }
		}

		public void SelectFirstPage() { SelectedPageIndex = 0; }
		public void SelectPrevPage() { SelectedPageIndex = selectedPageIndex - 1; }
		public void SelectNextPage() { SelectedPageIndex = selectedPageIndex + 1; }
		public void SelectLastPage() { SelectedPageIndex = PageCount - 1; }

		public float Zoom
		{
			get { return zoom; }
			set { zoom = Math.Max(0.1f, Math.Min(5f, value)); UpdateScroll(); }
		}

		public void ZoomIn() { Zoom = zoom * 1.25f; }
		public void ZoomOut() { Zoom = zoom / 1.25f; }

		float Scale(Graphics g) { return zoom * g.DpiX / 100f; }

		void UpdateScroll()
		{
			using (Graphics g = CreateGraphics())
			{
				float s = Scale(g);
				AutoScrollMinSize = new Size((int)(Document.PageWidth * s) + 20, (int)(Document.PageHeight * s) + 20);
			}
			Invalidate();
		}

		/// <summary>
		/// Only the selected page is painted and the scroll area fits a single page, whereas the
		/// DevExpress print control lays all pages out in one scrollable view.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (PageCount == 0) return;
			float s = Scale(e.Graphics);
			PointF origin = new PointF(10 + AutoScrollPosition.X, 10 + AutoScrollPosition.Y);
			e.Graphics.FillRectangle(Brushes.White, origin.X, origin.Y, Document.PageWidth * s, Document.PageHeight * s);
			e.Graphics.DrawRectangle(Pens.Black, origin.X, origin.Y, Document.PageWidth * s, Document.PageHeight * s);
			using (Font font = new Font(FontFamily.GenericMonospace, 11.11f * s, GraphicsUnit.Pixel))
				Document.DrawPage(e.Graphics, printingSystem.Document.Pages[selectedPageIndex], origin, s, font, Marked);
		}
	}
}

namespace DevExpress.XtraPrinting.Native.Navigation
{
	/// <summary>Finds text in a print control's document: marks the matching lines and shows the first page with one.</summary>
	public class SearchProvider
	{
		readonly Control.PrintControl control;

		public SearchProvider(Control.PrintControl control) { this.control = control; }

		public void ClearAll()
		{
			control.Marked.Clear();
			control.Invalidate();
		}

		public void FindAll(string text)
		{
			if (string.IsNullOrEmpty(text) || control.PrintingSystem == null) return;
			int first = -1;
			List<Page> pages = control.PrintingSystem.Document.Pages;
			for (int p = 0; p < pages.Count; p++)
				foreach (PageItem it in pages[p].Items)
					if (it.Text != null && it.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
					{
						control.Marked.Add(it);
						if (first < 0) first = p;
					}
			if (first >= 0) control.SelectedPageIndex = first;
			control.Invalidate();
		}
	}
}
