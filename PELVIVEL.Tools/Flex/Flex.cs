/*
 * Keeps child controls anchored proportionally while a parent control is resized. The constructor
 * records the parent's size and subscribes to its Resize event. Each registered control gets a
 * Coordinates entry with a factor per edge and edge positions held as doubles. On each resize,
 * every edge moves by its factor times the change since the last recorded size, and the new size
 * becomes the reference for the next event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace PELVIVEL.Tools.Flex
{
	public class Flex
	{
		public ArrayList Controls
		{
			get
			{
				return m_Controls;
			}
			set
			{
				m_Controls = value;
			}
		}

		public bool Active
		{
			get
			{
				return m_Active;
			}
			set
			{
				// Only a switch from inactive to active recaptures positions, so resizes made
				// while inactive become the new baseline instead of one jump.
				if (m_Active != value)
				{
					if (value)
					{
						ReInitializeControls();
					}
				}
				m_Active = value;
			}
		}

		private Size m_Size;
		private Control m_Control;
		private ArrayList m_Controls = new ArrayList();
		/// <summary>
		/// Ratio of the form's current font scale to its AutoScaleBaseSize; it stays 1.0 unless
		/// AutoScale runs on an auto-scaling form, and every edge captured later is multiplied by
		/// it.
		/// </summary>
		private SizeF szAutoScale = new SizeF(1.0f,1.0f); // auto scale factor (1.0 - no autoscale)
		private bool m_Active = true;


		public Flex(Control ctrl)
		{
			if (ctrl != null)
			{
				m_Control = ctrl;
				m_Size = ctrl.Size;
				m_Control.Resize += new EventHandler(ControlResize);
			}
		}

		public void SetSize(Size size)
		{
			m_Size = size;
		}

		/// <summary>
		/// Meant to run after controls are added: it rescales the stored size and every stored
		/// edge, so a second call scales them again.
		/// </summary>
		public void AutoScale()
		{
			if (m_Control is Form && (m_Control as Form).AutoScale)
			{
				szAutoScale.Width = (float)Form.GetAutoScaleSize((m_Control as Form).Font).Width/(m_Control as Form).AutoScaleBaseSize.Width;
				szAutoScale.Height = (float)Form.GetAutoScaleSize((m_Control as Form).Font).Height/(m_Control as Form).AutoScaleBaseSize.Height;
			}

			m_Size.Width = (int)(m_Size.Width*szAutoScale.Width);
			m_Size.Height = (int)(m_Size.Height*szAutoScale.Height);
			for(int i=0;i!=m_Controls.Count;i++)
			{
				Coordinates c = (Coordinates)m_Controls[i];
				c.Left = c.Left*szAutoScale.Width;
				c.Right = c.Right*szAutoScale.Width;
				c.Top = c.Top*szAutoScale.Height;
				c.Bottom = c.Bottom*szAutoScale.Height;
			}
		}

		public void AddControl(Control ctrl, double Left, double Right, double Top, double Bottom)
		{
			Coordinates c = null;
			if (!ContainsControl(ctrl))
			{
				c = new Coordinates();
				c.Ctrl = ctrl;
				m_Controls.Add(c);
			}
			else
			{
				c = (Coordinates)m_Controls[IndexOf(ctrl)];
			}

			// A factor of 0 keeps an edge fixed and 1 moves it by the parent's full size change;
			// re-adding a control updates its entry instead of duplicating it.
			c.LeftFactor = Left;
			c.RightFactor = Right;
			c.TopFactor = Top;
			c.BottomFactor = Bottom;

			// to adjust for autoscaling
			c.Left = ctrl.Left*szAutoScale.Width;
			c.Right = ctrl.Right*szAutoScale.Width;
			c.Top = ctrl.Top*szAutoScale.Height;
			c.Bottom = ctrl.Bottom*szAutoScale.Height;
		}

		public bool ContainsControl(Control ctrl)
		{
			for(int i=0;i!=m_Controls.Count;i++)
			{
				if (((Coordinates)m_Controls[i]).Ctrl == ctrl)
				{
					return true;
				}
			}
			return false;
		}

		public int IndexOf(Control ctrl)
		{
			for(int i=0;i!=m_Controls.Count;i++)
			{
				if (((Coordinates)m_Controls[i]).Ctrl == ctrl)
				{
					return i;
				}
			}
			return -1;
		}

		public void RemoveControl(Control ctrl)
		{
			if (m_Control.Contains(ctrl))
			{
				m_Controls.Remove(GetCoordinates(ctrl));
			}
		}

		public void RemoveAllControls()
		{
			m_Controls.Clear();
		}

		public Coordinates GetCoordinates(Control ctrl)
		{
			for(int i=0;i!=m_Controls.Count;i++)
			{
				if (((Coordinates)m_Controls[i]).Ctrl == ctrl)
				{
					return (Coordinates)m_Controls[i];
				}
			}
			return null;
		}

		public void ReInitializeControls()
		{
			m_Size = m_Control.Size;
			for(int i=0;i!=m_Controls.Count;i++)
			{
				Coordinates c = (Coordinates)m_Controls[i];
				c.Left = c.Ctrl.Left*szAutoScale.Width;
				c.Right = c.Ctrl.Right*szAutoScale.Width;
				c.Top = c.Ctrl.Top*szAutoScale.Height;
				c.Bottom = c.Ctrl.Bottom*szAutoScale.Height;
			}
		}

		public void ResizeControls()
		{
			// The index advances only for kept entries, because RemoveAt shifts the later ones
			// down.
			int i = 0;
			while (i != m_Controls.Count)
			{
				Control c = ((Coordinates)m_Controls[i]).Ctrl;
				if (m_Control.Contains(c))
				{
					Coordinates rect = (Coordinates)m_Controls[i];
					// Example: with LeftFactor and RightFactor both 0.5, widening the parent from
					// 400 to 500 moves both edges by 50, shifting the control; with 0 and 1 it
					// grows 100 wider.
					rect.Top = rect.Top + rect.TopFactor*(m_Control.Height-m_Size.Height);
					rect.Bottom = rect.Bottom + rect.BottomFactor*(m_Control.Height-m_Size.Height);
					rect.Left = rect.Left + rect.LeftFactor*(m_Control.Width-m_Size.Width);
					rect.Right = rect.Right + rect.RightFactor*(m_Control.Width-m_Size.Width);
					c.Top = (int)Math.Round(rect.Top);
					c.Left = (int)Math.Round(rect.Left);
					c.Height = (int)Math.Round(rect.Bottom-rect.Top);
					c.Width = (int)Math.Round(rect.Right-rect.Left);
					i++;
				}
				else
				{
					m_Controls.RemoveAt(i);
				}
			}
		}

		private void ControlResize(object sender, System.EventArgs e)
		{
			if (Active)
			{
				ResizeControls();
				// The reference size is set after moving, so the next event measures from here;
				// doubles keep fractional moves from being lost to rounding.
				SetSize(((Control)sender).Size);
			}
		}

		private void ControlLayout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			ResizeControls();
			SetSize(((Control)sender).Size);
		}
	}
}
