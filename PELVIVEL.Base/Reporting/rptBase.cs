using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using PELVIVEL.Tools.Log;
using PELVIVEL.Tools.Win32;

namespace PELVIVEL.Base.Reporting
{
	/// <summary>
	/// Base of all reports. InitializeReport names the layout file (&lt;Config.BaseDirectory&gt;\&lt;rptName&gt;.repx
	/// unless a layout was given) and the data cache file, loads the layout when it exists, sets the
	/// margins and adds the page header and footer images from report.config.xml. Export name, mail
	/// address and the split lists (';'-separated, one entry per part) are filled by the reports.
	/// </summary>
	public class rptBase : XtraReport
	{
		protected string rptName = string.Empty;
		protected string layoutFileName = string.Empty;

		private Config config = new Config();
		private XRPictureBox topImage, bottomImage;
		private int topBandHeight, bottomBandHeight;

		public rptBase()
		{
			PrintingSystem.StartPrint += new PrintDocumentEventHandler(PrintingSystem_StartPrint);
		}

		/// <summary>A cancelled report is neither shown nor printed.</summary>
		public bool Cancel { get; protected set; }
		public string MailAddress { get; set; } = string.Empty;
		public string ExportName { get; set; } = string.Empty;
		public string SplitExportNames { get; set; } = string.Empty;
		public string SplitMailAddresses { get; set; } = string.Empty;
		/// <summary>Copies per print; 0 keeps the printer's setting.</summary>
		public short Copies { get; set; }

		/// <summary>The report's name: rptName, or the class name when a constructor did not set it.</summary>
		private string ReportName
		{
			get { return string.IsNullOrEmpty(rptName) ? GetType().Name : rptName; }
		}

		/// <summary>The given layout file, or &lt;BaseDirectory&gt;\&lt;report name&gt;.repx when none (or "") was given.</summary>
		public string LayoutFileName
		{
			get { return string.IsNullOrEmpty(layoutFileName) ? Path.Combine(config.BaseDirectory, ReportName + ".repx") : layoutFileName; }
			set { layoutFileName = value; }
		}

		/// <summary>The cache of the report's last data (XML with schema), per report class in the user's folder.</summary>
		public string DataFileName
		{
			get { return Path.Combine(AfxFunc.GetLocalUserAppDataPath(false), GetType().Name + ".xml"); }
		}

		protected virtual void InitializeReport()
		{
			config.Read();
			if (string.IsNullOrEmpty(ExportName))
				ExportName = ReportName;
			if (File.Exists(LayoutFileName))
				LoadLayout(LayoutFileName);
			Margins = new Margins(Margins.Left, Margins.Right, config.TopMargin, config.BottomMargin);
			AddPageHeaderAndFooterImages();
			AddDefaultWatermark();
		}

		protected void MakeAllColumnNamesUpperInvariant(DataSet ds)
		{
			foreach (DataTable table in ds.Tables)
				foreach (DataColumn column in table.Columns)
					column.ColumnName = column.ColumnName.ToUpperInvariant();
		}

		#region Split
		public int GetSplitCount()
		{
			return string.IsNullOrEmpty(SplitExportNames) ? 0 : SplitExportNames.Split(';').Length;
		}

		public string GetSplitExportName(int i)
		{
			return SplitPart(SplitExportNames, i);
		}

		public string GetSplitMailAdress(int i)
		{
			return SplitPart(SplitMailAddresses, i);
		}

		private static string SplitPart(string list, int i)
		{
			string[] parts = (list ?? string.Empty).Split(';');
			return i >= 0 && i < parts.Length ? parts[i] : string.Empty;
		}

		/// <summary>The report of part i; a report without parts is its own only part.</summary>
		public virtual rptBase CreateSplit(int i)
		{
			return this;
		}
		#endregion

		#region Layout editing
		/// <summary>
		/// Called before the layout designer opens. A missing layout file is created from the
		/// current layout so the designer has a file to save to; false when that fails.
		/// </summary>
		public virtual bool BeforeEdit()
		{
			if (File.Exists(LayoutFileName)) return true;
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(LayoutFileName));
				RemoveDefaultWatermark();
				RemovePageHeaderAndFooterImages();
				SaveLayout(LayoutFileName);
				AddPageHeaderAndFooterImages();
				AddDefaultWatermark();
				return true;
			}
			catch (Exception ex)
			{
				Writer.Write("ERR: Anlegen der Layoutdatei " + LayoutFileName);
				Writer.Write(ex, true);
				MessageBox.Show("Die Layoutdatei " + LayoutFileName + " konnte nicht angelegt werden." + Environment.NewLine + ex.Message,
					"Bearbeiten", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}

		/// <summary>report.config.xml names no watermark, so there is none to add.</summary>
		public void AddDefaultWatermark()
		{
		}

		public void RemoveDefaultWatermark()
		{
		}

		/// <summary>Puts Config.TopImageUrl at the top of the page header and Config.BottomImageUrl into the page footer.</summary>
		public void AddPageHeaderAndFooterImages()
		{
			topImage = AddImage(typeof(PageHeaderBand), config.TopImageUrl, config.TopImageHeight, out topBandHeight);
			bottomImage = AddImage(typeof(PageFooterBand), config.BottomImageUrl, config.BottomImageHeight, out bottomBandHeight);
		}

		/// <summary>Takes the images out again and gives the bands back their heights, so they are not saved into the layout.</summary>
		public void RemovePageHeaderAndFooterImages()
		{
			RemoveImage(topImage, topBandHeight);
			RemoveImage(bottomImage, bottomBandHeight);
			topImage = bottomImage = null;
		}

		private XRPictureBox AddImage(Type bandType, string url, int height, out int bandHeight)
		{
			bandHeight = 0;
			Band band = FindBand(bandType);
			if (band == null || string.IsNullOrEmpty(url) || !File.Exists(url)) return null;

			XRPictureBox picture = new XRPictureBox();
			picture.Name = "xrPicture" + bandType.Name;
			picture.Image = Image.FromFile(url);
			picture.Sizing = ImageSizeMode.StretchImage;
			picture.Location = new Point(0, 0);
			picture.Size = new Size(PageWidth - Margins.Left - Margins.Right, height > 0 ? height : picture.Image.Height);
			band.Controls.Insert(0, picture);
			bandHeight = band.Height;
			band.Height = Math.Max(band.Height, picture.Size.Height);
			return picture;
		}

		private void RemoveImage(XRPictureBox picture, int bandHeight)
		{
			if (picture == null) return;
			foreach (Band band in Bands)
				if (band.Controls.Remove(picture))
					band.Height = bandHeight;
		}

		private Band FindBand(Type bandType)
		{
			foreach (Band band in Bands)
				if (bandType.IsInstanceOfType(band)) return band;
			return null;
		}
		#endregion

		private void PrintingSystem_StartPrint(object sender, PrintDocumentEventArgs e)
		{
			if (Copies > 0)
				e.PrintDocument.PrinterSettings.Copies = Copies;
		}
	}
}
