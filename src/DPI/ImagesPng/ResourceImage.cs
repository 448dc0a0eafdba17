using System.Reflection;
using System.Drawing;
using System.IO;

namespace DPI.ImagesPng
{
    public class ResourceImage
    {
		#region Private Data Members
        private string m_ResBase;
        private string m_ResFileExt;
        private Assembly m_Assembly;
        #endregion
        
        #region Constructors
        
        public ResourceImage(string resBase, string ext)
        {
            m_ResBase = resBase;
            m_ResFileExt = ext;            
            m_Assembly = Assembly.GetExecutingAssembly();
        }
        
        /// <summary>
        /// Allows specification of a new resource base for
        /// image resources - must be executing in the same
        /// assembly as this class file.
        /// </summary>
        /// <param name="resBase"></param>
        /// <param name="ext"></param>
        public void ChangeResBase(string resBase, string ext)
        {
            m_ResBase = resBase;
            m_ResFileExt = ext;
        }
        #endregion        

        #region LoadBitmapResource
        public Image LoadBitmapResource(string strRes)
        {
            Stream str = null;
            Image img = null;

            //Try to find this bitmap
            str = m_Assembly.GetManifestResourceStream(m_ResBase + strRes + m_ResFileExt);
            // A missing resource gives a null stream, and the method then returns null.
            if (str != null)
            {
                try
                {
                    // If the stream is not a valid image, the exception is swallowed and the
                    // method returns null.
                    using (Bitmap tmp = new Bitmap(str))
                    {
                        img = new Bitmap(tmp);
                    }
                }
                catch
                { }
                str.Close();
            }
            return img;
        }
        #endregion        
    }
}
