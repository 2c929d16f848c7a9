// Stand-in for the DevExpress UI suite, written from the program's calls: DevExpress.Utils
// (tool tips, appearance, display formats and the small enums the forms set).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum DefaultBoolean { Default, True, False }
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum WordWrap { Default, Wrap, NoWrap }
	public enum FormatType { None, Numeric, DateTime, Custom }

	/// <summary>How a value is turned into text: a .NET format string, optionally with a provider.</summary>
	public class FormatInfo
	{
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; } = "";
		public IFormatProvider Format { get; set; }

		public string GetDisplayText(object value)
		{
			if (value == null || value == DBNull.Value)
				return Format != null ? string.Format(Format, "{0}", value) : "";
			string fmt = string.IsNullOrEmpty(FormatString) ? "{0}" : (FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}");
			if (FormatType == FormatType.None && Format == null)
				return Convert.ToString(value);
			try { return Format != null ? string.Format(Format, fmt, value) : string.Format(fmt, value); }
			catch (FormatException) { return Convert.ToString(value); }
		}
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public WordWrap WordWrap { get; set; }

		internal ContentAlignment ToContentAlignment()
		{
			return HAlignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter
				: HAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
		}
	}

	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseBorderColor { get; set; }
		public bool UseTextOptions { get; set; }
	}

	/// <summary>Colours, font and text options; the control owning it applies them on Changed.</summary>
	public class AppearanceObject
	{
		Color backColor = Color.Empty, foreColor = Color.Empty;
		Font font;
		public event EventHandler Changed;
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();
		public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
		public Color BackColor2 { get; set; }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
		public Color BorderColor { get; set; }
		public LinearGradientMode GradientMode { get; set; }
		public Font Font { get { return font; } set { font = value; Options.UseFont = true; OnChanged(); } }
		void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}

	public abstract class BaseToolTipItem
	{
		public string Text { get; set; }
		public int LeftIndent { get; set; }
	}
	public class ToolTipItem : BaseToolTipItem { }
	public class ToolTipTitleItem : BaseToolTipItem { }
	public class ToolTipSeparatorItem : BaseToolTipItem { }

	public class ToolTipItemCollection : List<BaseToolTipItem>
	{
		/// <summary>Adds a plain text line.</summary>
		public void Add(string text) { Add(new ToolTipItem { Text = text }); }
	}

	/// <summary>A tool tip of title, text and footer lines, shown by the control it is set on.</summary>
	public class SuperToolTip
	{
		public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (BaseToolTipItem i in Items)
			{
				string t = i is ToolTipSeparatorItem ? "" : (i.Text ?? "").Trim();
				if (t.Length == 0) continue;
				if (sb.Length > 0) sb.AppendLine();
				sb.Append(t);
			}
			return sb.ToString();
		}

		static readonly ToolTip shared = new ToolTip();

		/// <summary>Shows the tip's text (and an optional plain one) when the mouse rests on the control.</summary>
		internal static void Attach(Control c, SuperToolTip tip, string plain)
		{
			string text = tip != null ? tip.ToString() : "";
			if (!string.IsNullOrEmpty(plain))
				text = text.Length > 0 ? plain + Environment.NewLine + text : plain;
			shared.SetToolTip(c, text);
			foreach (Control child in c.Controls)
				shared.SetToolTip(child, text);
		}
	}
}
