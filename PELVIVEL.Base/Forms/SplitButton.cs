using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PELVIVEL.Base.Forms
{
	/// <summary>
	/// A button with a drop-down part at its right edge: a click on the main part raises ButtonClick,
	/// a click on the drop-down part opens the button's ContextMenuStrip below it.
	/// </summary>
	public class SplitButton : DevExpress.XtraEditors.SimpleButton
	{
		private const int splitWidth = 18;
		private bool clickInSplit;
		private Image splitImage;
		private ContentAlignment splitImageAlign = ContentAlignment.MiddleCenter;

		public SplitButton()
		{
			Padding = new Padding(0, 0, splitWidth, 0);
		}

		/// <summary>Raised by a click on the main part (mouse, keyboard or PerformClick).</summary>
		public event EventHandler ButtonClick;

		// Image-list keys of the button states.
		[DefaultValue(null)] public string NormalImage { get; set; }
		[DefaultValue(null)] public string HoverImage { get; set; }
		[DefaultValue(null)] public string ClickedImage { get; set; }
		[DefaultValue(null)] public string FocusedImage { get; set; }
		[DefaultValue(null)] public string DisabledImage { get; set; }

		/// <summary>The picture of the drop-down part; without one an arrow is drawn.</summary>
		public Image SplitImage
		{
			get { return splitImage; }
			set { splitImage = value; Invalidate(); }
		}

		public ContentAlignment SplitImageAlign
		{
			get { return splitImageAlign; }
			set { splitImageAlign = value; Invalidate(); }
		}

		private Rectangle SplitRectangle
		{
			get { return new Rectangle(Width - splitWidth, 0, splitWidth, Height); }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			clickInSplit = e.Button == MouseButtons.Left && SplitRectangle.Contains(e.Location);
			base.OnMouseDown(e);
		}

		protected override void OnClick(EventArgs e)
		{
			if (clickInSplit)
			{
				clickInSplit = false;
				if (ContextMenuStrip != null)
					ContextMenuStrip.Show(this, new Point(0, Height));
				return;
			}
			base.OnClick(e);
			if (ButtonClick != null)
				ButtonClick(this, e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Alt+Down opens the drop-down part from the keyboard.
			if (e.Alt && e.KeyCode == Keys.Down && ContextMenuStrip != null)
			{
				ContextMenuStrip.Show(this, new Point(0, Height));
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			Rectangle split = SplitRectangle;
			Color line = Enabled ? SystemColors.ControlDark : SystemColors.GrayText;
			using (Pen pen = new Pen(line))
				pevent.Graphics.DrawLine(pen, split.Left, split.Top + 4, split.Left, split.Bottom - 5);
			if (splitImage != null)
			{
				Size s = splitImage.Size;
				int x = split.Left + 1 + AlignOffset(split.Width - 2 - s.Width, splitImageAlign, true);
				int y = split.Top + 2 + AlignOffset(split.Height - 4 - s.Height, splitImageAlign, false);
				pevent.Graphics.DrawImage(splitImage, x, y, s.Width, s.Height);
			}
			else
			{
				int cx = split.Left + split.Width / 2, cy = split.Top + split.Height / 2;
				using (Brush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
					pevent.Graphics.FillPolygon(b, new Point[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
			}
		}

		private static int AlignOffset(int space, ContentAlignment align, bool horizontal)
		{
			if (space <= 0)
				return 0;
			string name = align.ToString();
			if (horizontal)
				return name.EndsWith("Left") ? 0 : name.EndsWith("Right") ? space : space / 2;
			return name.StartsWith("Top") ? 0 : name.StartsWith("Bottom") ? space : space / 2;
		}
	}
}
