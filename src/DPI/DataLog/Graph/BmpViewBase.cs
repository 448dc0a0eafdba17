/*
 * Serves as the base for graph views drawn into an off-screen bitmap: it holds the data series,
 * colours, font, size and orientation, and a subclass's CreateBitmap does the drawing. A change
 * flag ties them together. Size, Clear, AddDataSeries, ForceRedraw and a landscape switch set it,
 * and reading ViewBmp or calling GetBmp calls CreateBitmap with the stored size only while it is
 * set, then returns m_DrawnBitmap. Static helpers reuse or release bitmaps, stack layers with a
 * key colour and hand out series colours from a shared cycle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace DPI.DataLog.Graph
{
    public abstract class BmpViewBase
    {
        public enum E_XCOL_MODE
        {
            NUMERIC,
            DATE,
            TEXT,
        }

        /// <summary>
        /// Starts true so the first ViewBmp read draws; this class only ever sets it and never
        /// clears it.
        /// </summary>
        protected bool m_bGraphChanged = true;
        protected Font m_Font = new Font("Arial Narrow", (float)8.0, FontStyle.Bold);
        protected List<DataSeries> m_DataSeries = new List<DataSeries>();
        internal Color m_BackColor = Color.White;
        protected Color m_ForeColor = Color.Black;
        protected Color m_BorderColor = Color.Gray;
        protected Color m_LineColor = Color.Gray;
        protected Color m_SelColor = Color.Gray;
        public int m_NumDataGroups = 1;
        public bool m_bWriteToFile=false;

        /// <summary>
        /// ViewBmp returns m_DrawnBitmap straight after this call, so that field is what callers
        /// get.
        /// </summary>
        protected abstract void CreateBitmap(bool bReCreateBm, int width, int height);

        public BmpViewBase(Size sz)
        {
            Resize(sz);
        }

        /// <summary>
        /// Leaves the size at 0 by 0 until Resize or Size is set.
        /// </summary>
        public BmpViewBase() { }

        public Bitmap GetBmp() { return ViewBmp; }

        public void Resize(Size sz)
        {
            Size = sz;
        }

        public Bitmap ViewBmp
        {
            get
            {
                // Calls CreateBitmap only when the change flag is set; otherwise it returns the
                // last drawn bitmap.
                if (ChkRedrawNeeded())
                {
                    CreateBitmap(true, m_BmSize.Width, m_BmSize.Height);
                }
                return m_DrawnBitmap;
            }
        }

        public virtual void Clear()
        {
            m_DataSeries.Clear();
            m_bGraphChanged = true;
        }

        /// <summary>
        /// Returns the count after adding, which is the new series' 1-based position: the first
        /// call on an empty view returns 1.
        /// </summary>
        public virtual int AddDataSeries(DataSeries ds)
        {
            m_DataSeries.Add(ds);
            m_bGraphChanged = true;
            return (m_DataSeries.Count);
        }

        protected bool ChkRedrawNeeded()
        {
            return (m_bGraphChanged);
        }

        public void ForceRedraw()
        {
            m_bGraphChanged = true;
        }

        private Size m_BmSize;
        public Size Size
        {
            get { return m_BmSize; }
            // Marks the graph changed even when the new size equals the old one.
            set
            {
                m_BmSize.Width = value.Width;
                m_BmSize.Height = value.Height;
                m_bGraphChanged = true;
            }
        }

        /// <summary>
        /// Setting Font or any colour below does not set the change flag, so a new value appears
        /// only after something else causes a redraw, such as ForceRedraw.
        /// </summary>
        public Font Font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public virtual Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }

        public virtual Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; }
        }

        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; }
        }

        public Color LineColor
        {
            get { return m_LineColor; }
            set { m_LineColor = value; }
        }

        public Color SelectionColor
        {
            get { return m_SelColor; }
            set { m_SelColor = value; }
        }

        protected E_XCOL_MODE m_XColMode = E_XCOL_MODE.NUMERIC;
        protected bool m_bDateMode = false;
        public bool DateMode
        {
            get { return m_bDateMode; }
            // Setting false forces NUMERIC, so a TEXT mode chosen earlier is replaced. Setting
            // XColMode directly does not update m_bDateMode.
            set
            {
                m_bDateMode = value;
                if (value)
                    XColMode = E_XCOL_MODE.DATE;
                else
                    XColMode = E_XCOL_MODE.NUMERIC;
            }
        }
        public DateTime StartTime;

        internal string m_DateFmtStr;
        public E_XCOL_MODE XColMode
        {
            get { return m_XColMode; }
            set { m_XColMode = value; }
        }

        public int NumDataSeries
        {
            get { return (m_DataSeries.Count); }
        }

        protected bool m_bLandScape = false;
        public virtual void SetLandScapeMode(bool bSet)
        {
            // Only a real change marks the graph for redraw.
            if (bSet != m_bLandScape)
            {
                m_bLandScape = bSet;
                m_bGraphChanged = true;
            }
        }

        protected Bitmap m_DrawnBitmap = null;

        /// <summary>
        /// Keeps a bitmap that already has the requested size; otherwise it disposes of it and puts
        /// a new one in its place through the ref argument.
        /// </summary>
        internal static void GetNewBitmap(ref Bitmap bm, int width, int height)
        {
            if (bm != null)
            {
                if (((bm.Width == width) && (bm.Height == height)))
                    return;
                else
                    bm.Dispose();
            }
            bm = new Bitmap(width, height);
        }

        /// <summary>
        /// Disposes of the bitmap and nulls the caller's reference, so a second call on the same
        /// variable does nothing.
        /// </summary>
        internal static void ReleaseBitmap(ref Bitmap bm)
        {
            if (bm != null)
            {
                bm.Dispose();
                bm = null;
            }
        }

        /// <summary>
        /// Stacks the bitmaps in array order onto one image. Pixels in transCol are skipped, so
        /// later images show through only where they are not the key colour. The size is taken from
        /// the first non-null bitmap, and null entries are skipped. With an empty array, merged is left
        /// untouched.
        /// </summary>
        public static void MergeImages(ref Bitmap merged, Color transCol, params Bitmap[] bmArr)
        {
            if (bmArr.Length > 0)
            {
                // The first non-null bitmap sets the output size; if every entry is null, merged
                // is left as it was.
                Bitmap bm = Array.Find(bmArr, b => b != null);
                if (bm == null)
                    return;
                // merged is replaced only when it is missing or a different size, so an existing
                // one of the right size is cleared and drawn over.
                if ((merged == null) || (merged.Width != bm.Width) || (merged.Height != bm.Height))
                    merged = new Bitmap(bm.Width, bm.Height);

                ImageAttributes img_att = new ImageAttributes();
                Rectangle rect = new Rectangle(0, 0, bm.Width, bm.Height);
                // Pixels that are exactly transCol in each source are not drawn, so what lies
                // beneath stays visible there.
                img_att.SetColorKey(transCol, transCol);

                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(merged);
                // Filling with the key colour first leaves transCol in areas no layer covers, so
                // the result can itself be merged again with the same key.
                g.Clear(transCol);
                for (int n = 0; n < bmArr.Length; n++)
                {
                    if (bmArr[n] != null)
                        g.DrawImage(bmArr[n], rect,
                              0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, img_att);
                }
                g.Dispose();
            }
        }

        /// <summary>
        /// Six colours shared by every view, since both the list and the index are static.
        /// </summary>
        private static Color[] m_ColList= {
            Color.Blue,Color.DarkCyan, Color.Red,Color.Firebrick,Color.Green,Color.Gold};
        private static int m_ColIndex = 0;
        public static void ResetColourList()
        {
            m_ColIndex = 0;
        }

        public static Color GetNextColour()
        {
            // Wraps before reading, so the seventh call after a reset returns Blue again.
            if (m_ColIndex >= m_ColList.Length)  m_ColIndex = 0;
            return(m_ColList[m_ColIndex++]);
        }
    }
}
