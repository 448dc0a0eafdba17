using System.Collections.Generic;
using System.Drawing;
using DPI.ImagesPng;

namespace PACE6000.Images
{
	/// <summary>
	/// Button pictures by name: the first image folder that holds the name gives the picture,
	/// which is then kept. A name found nowhere gives null.
	/// </summary>
	public class ImageTable
	{
		private static readonly string[] Folders = { "ButtonImages", "MenuIcons", "Misc", "ButtonBorders", "SWTImages", "ProcessIconImages", "MessageBoxIcons" };

		private List<ResourceImage> riFolders = new List<ResourceImage>();
		private Dictionary<string, Image> Images = new Dictionary<string, Image>();

		public ImageTable()
		{
			foreach (string folder in Folders)
				riFolders.Add(new ResourceImage("DPI.ImagesPng." + folder + ".", ".png"));
		}

		public Image GetImage(string name)
		{
			Image img;
			lock (Images)
			{
				if (!Images.TryGetValue(name, out img))
				{
					foreach (ResourceImage ri in riFolders)
					{
						img = ri.LoadBitmapResource(name);
						if (img != null)
							break;
					}
					Images[name] = img;
				}
			}
			return img;
		}
	}
}
