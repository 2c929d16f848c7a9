using System.Drawing;
using System.Resources;

namespace PELVIVEL.Getreideaufkauf.Forms
{
	/// <summary>
	/// Shared images of the forms (images.resx beside this file), under the names the code reads.
	/// </summary>
	public class images
	{
		private static ResourceManager resourceMan;

		private static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new ResourceManager("PELVIVEL.Getreideaufkauf.Forms.images", typeof(images).Assembly);
				return resourceMan;
			}
		}

		internal static Icon zoomin16 { get { return (Icon)ResourceManager.GetObject("zoomin16"); } }
	}
}
