// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.XtraCharts
// (a chart control whose series take their points from a DataTable: argument column and value
// column). A series with a pie view is drawn as plain pie slices, any other as plain bars; labels
// show argument and value, the legend lists the arguments.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
	/// <summary>
	/// Series.Points turns each row of a DataTable or DataView into an argument and value pair. It
	/// reads only the first value member, skips deleted rows and counts DBNull as 0. Adding or
	/// removing a series invalidates the control, and OnPaint and ExportToImage share Draw. When
	/// ShowInLegend is set, the legend takes a right strip of at most a third of the width, up to
	/// 140 pixels. Pie slices sweep clockwise from the top in proportion to absolute values. Bars
	/// scale to the largest absolute value, or to 1 when every value is 0. Colours cycle through
	/// ten entries.
	/// </summary>
	public enum ViewType { Pie3D, ManhattanBar }
	public enum ScaleType { Qualitative, Numerical }
	public enum PieSeriesLabelPosition { Inside, Outside, TwoColumns }
	public enum PointView { ArgumentAndValues }

	public class Diagram { }

	public class SimpleDiagram3D : Diagram, ISupportInitialize
	{
		public string RotationMatrixSerializable { get; set; }
		public bool RuntimeRotation { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class SeriesViewBase : ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class PieSeriesView : SeriesViewBase
	{
		public bool RuntimeExploding { get; set; }
	}

	public class Pie3DSeriesView : PieSeriesView { }

	internal class BarSeriesView : SeriesViewBase { }

	public class SeriesLabelBase { }

	public class PieSeriesLabel : SeriesLabelBase
	{
		public PieSeriesLabelPosition Position { get; set; }
	}

	public class PercentOptions
	{
		public bool ValueAsPercent { get; set; }
	}

	public class PointOptions
	{
		public PointView PointView { get; set; }
	}

	public class PiePointOptions : PointOptions
	{
		public PercentOptions PercentOptions { get; } = new PercentOptions();
	}

	public class SeriesTemplate
	{
		public SeriesViewBase View { get; set; }
	}

	public class Series : ISupportInitialize
	{
		SeriesViewBase view;

		public Series() : this(null, ViewType.Pie3D) { }

		public Series(string name, ViewType type)
		{
			Name = name;
			View = type == ViewType.Pie3D ? (SeriesViewBase)new Pie3DSeriesView() : new BarSeriesView();
		}

		public string Name { get; set; }
		public ScaleType ArgumentScaleType { get; set; }
		public ScaleType ValueScaleType { get; set; }
		public string ArgumentDataMember { get; set; }
		public List<string> ValueDataMembers { get; } = new List<string>();
		public object DataSource { get; set; }
		public bool ShowInLegend { get; set; }
		public SeriesLabelBase Label { get; private set; }
		public PointOptions PointOptions { get; private set; }

		public SeriesViewBase View
		{
			get { return view; }
			set
			{
				view = value;
				bool pie = value is PieSeriesView;
				Label = pie ? new PieSeriesLabel() : new SeriesLabelBase();
				PointOptions = pie ? new PiePointOptions() : new PointOptions();
			}
		}

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>(argument, value) of each row of the data source.</summary>
		internal List<KeyValuePair<string, double>> Points()
		{
			List<KeyValuePair<string, double>> points = new List<KeyValuePair<string, double>>();
			DataTable table = DataSource as DataTable;
			if (DataSource is DataView) table = ((DataView)DataSource).ToTable();
			if (table == null || ValueDataMembers.Count == 0) return points;
			foreach (DataRow r in table.Rows)
			{
				if (r.RowState == DataRowState.Deleted) continue;
				object v = r[ValueDataMembers[0]];
				string arg = string.IsNullOrEmpty(ArgumentDataMember) ? "" : Convert.ToString(r[ArgumentDataMember]);
				points.Add(new KeyValuePair<string, double>(arg, v == DBNull.Value ? 0 : Convert.ToDouble(v)));
			}
			return points;
		}
	}

	public class SeriesCollection : Collection<Series>
	{
		readonly ChartControl owner;
		internal SeriesCollection(ChartControl owner) { this.owner = owner; }
		protected override void InsertItem(int index, Series item) { base.InsertItem(index, item); owner.Invalidate(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Invalidate(); }
	}

	public class ChartControl : Control, ISupportInitialize
	{
		static readonly Color[] palette = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Chocolate, Color.CadetBlue, Color.OliveDrab, Color.Orchid, Color.SlateGray };

		public ChartControl()
		{
			Series = new SeriesCollection(this);
			DoubleBuffered = true;
			BackColor = Color.White;
			ResizeRedraw = true;
		}

		public SeriesCollection Series { get; private set; }
		public Diagram Diagram { get; set; }
		public SeriesTemplate SeriesTemplate { get; } = new SeriesTemplate();

		public Series[] SeriesSerializable
		{
			get { return new List<Series>(Series).ToArray(); }
			set { Series.Clear(); foreach (Series s in value) Series.Add(s); }
		}

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>Draws the chart into an image of the control's size.</summary>
		public void ExportToImage(Stream stream, ImageFormat format)
		{
			using (Bitmap bmp = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(BackColor);
					Draw(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
				}
				bmp.Save(stream, format);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Draw(e.Graphics, ClientRectangle);
		}

		void Draw(Graphics g, Rectangle bounds)
		{
			if (Series.Count == 0) return;
			// Only the first series is drawn here, whereas DevExpress's ChartControl draws every
			// series in its collection.
			Series s = Series[0];
			List<KeyValuePair<string, double>> points = s.Points();
			if (points.Count == 0) return;
			Rectangle area = bounds;
			if (s.ShowInLegend)
			{
				int lw = Math.Min(bounds.Width / 3, 140);
				area = new Rectangle(bounds.X, bounds.Y, bounds.Width - lw, bounds.Height);
				for (int i = 0; i < points.Count; i++)
				{
					int y = bounds.Y + 6 + i * (Font.Height + 2);
					using (Brush b = new SolidBrush(palette[i % palette.Length])) g.FillRectangle(b, area.Right + 4, y + 2, 10, 10);
					g.DrawString(points[i].Key, Font, Brushes.Black, area.Right + 18, y);
				}
			}
			if (s.View is PieSeriesView) DrawPie(g, area, points); else DrawBars(g, area, points);
		}

		static string LabelText(KeyValuePair<string, double> p)
		{
			return p.Key + ": " + p.Value.ToString("#,##0.##", CultureInfo.CurrentCulture);
		}

		void DrawPie(Graphics g, Rectangle area, List<KeyValuePair<string, double>> points)
		{
			double total = 0;
			foreach (KeyValuePair<string, double> p in points) total += Math.Abs(p.Value);
			int d = Math.Max(10, Math.Min(area.Width, area.Height) - 40);
			Rectangle pie = new Rectangle(area.X + (area.Width - d) / 2, area.Y + (area.Height - d) / 2, d, d);
			float start = -90;
			for (int i = 0; i < points.Count && total > 0; i++)
			{
				float sweep = (float)(360 * Math.Abs(points[i].Value) / total);
				using (Brush b = new SolidBrush(palette[i % palette.Length])) g.FillPie(b, pie, start, sweep);
				g.DrawPie(Pens.White, pie, start, sweep);
				double mid = (start + sweep / 2) * Math.PI / 180;
				string text = LabelText(points[i]);
				SizeF ts = g.MeasureString(text, Font);
				float cx = pie.X + d / 2f + (float)Math.Cos(mid) * d * 0.35f, cy = pie.Y + d / 2f + (float)Math.Sin(mid) * d * 0.35f;
				g.DrawString(text, Font, Brushes.Black, cx - ts.Width / 2, cy - ts.Height / 2);
				start += sweep;
			}
		}

		void DrawBars(Graphics g, Rectangle area, List<KeyValuePair<string, double>> points)
		{
			double max = 0;
			foreach (KeyValuePair<string, double> p in points) max = Math.Max(max, Math.Abs(p.Value));
			if (max == 0) max = 1;
			int baseY = area.Bottom - Font.Height - 4, h = baseY - area.Y - Font.Height - 4;
			float w = (area.Width - 10f) / points.Count;
			g.DrawLine(Pens.Black, area.X + 5, baseY, area.Right - 5, baseY);
			for (int i = 0; i < points.Count; i++)
			{
				float bh = (float)(h * Math.Abs(points[i].Value) / max), x = area.X + 5 + i * w;
				using (Brush b = new SolidBrush(palette[i % palette.Length])) g.FillRectangle(b, x + w * 0.15f, baseY - bh, w * 0.7f, bh);
				string v = points[i].Value.ToString("#,##0.##", CultureInfo.CurrentCulture);
				g.DrawString(v, Font, Brushes.Black, x + w * 0.15f, baseY - bh - Font.Height);
				g.DrawString(points[i].Key, Font, Brushes.Black, new RectangleF(x, baseY + 2, w, Font.Height));
			}
		}
	}
}
