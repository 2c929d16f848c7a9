/*
 * Holds one registered control with its per-edge resize factors and its current edge positions in
 * fractional pixels.
 */
using System.Windows.Forms;

namespace PELVIVEL.Tools.Flex
{
	public class Coordinates
	{
		public Control Ctrl;
		public double LeftFactor;
		public double RightFactor;
		public double TopFactor;
		public double BottomFactor;
		public double Left;
		public double Right;
		public double Top;
		public double Bottom;

		public Coordinates() {}
	}
}
