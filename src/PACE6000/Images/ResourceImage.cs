/*
 * Loads images embedded in the executing assembly. Each resource name is built as base + name +
 * extension, and ChangeResBase only affects later loads.
 */
using System.IO;
using System.Reflection;
using System.Drawing;

namespace PACE6000.Images
{
	public class ResourceImage 
	{
		string m_ResBase, m_ResFileExt;
		Assembly m_Assembly;

		public ResourceImage(string resBase, string ext)
		{
			m_ResBase = resBase;
			m_ResFileExt = ext;
			m_Assembly = Assembly.GetExecutingAssembly();
		}

		public void ChangeResBase(string resBase, string ext)
		{
			m_ResBase = resBase;
			m_ResFileExt = ext;
		}

		public Image LoadBitmapResource (string strRes)
		{
			// For example, a base of "Img." with extension ".bmp" and name "Logo" looks up
			// "Img.Logo.bmp".
			Stream str = m_Assembly.GetManifestResourceStream (m_ResBase + strRes + m_ResFileExt);
				
			Bitmap bmp = null;

			// A missing resource and data that Bitmap cannot read both return null. The stream is
			// closed in either case.
			if (str != null)
			{
				try 
				{
					bmp = new Bitmap(str);
				}
				catch
				{
				}
				str.Close();
			}
			return bmp;
		}
		
	}
}
