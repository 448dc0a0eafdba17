/*
 * Shows data series as a graph in a picture box, built from two bitmap layers: a graph with
 * several Y axes and an overlay built on that graph. The caller adds series with AddDataSeriesList
 * and may switch on date mode with SetDateMode. On load, on an axes toggle and on each mouse
 * press, the overlay is redrawn where needed and both layers are merged into m_GraphPic, which is
 * then shown in the picture box. The back button closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DPI.DataLog.Graph;
using DPI.View;
using System.Windows.Forms;
using System.ComponentModel;

namespace DPI.DataLog
{
    public class GraphForm : DView
    {
        /// <summary>
        /// Grows across calls to AddDataSeriesList and is never cleared here.
        /// </summary>
        private List<DataSeries> m_DataList = new List<DataSeries>();

        /// <summary>
        /// Passed by ref to MergeImages, so the merge may replace this bitmap.
        /// </summary>
        private Bitmap m_GraphPic;

        public MultiYBitMapGraph m_BmGraph;
        public BmpGraphOverlay m_BmOverlay;

        private bool bDrawAxes = true;

        private bool m_bDateMode;

        public GraphForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            
            // The graph takes its size from pbGraph, so it needs InitializeComponent to have run
            // first; the overlay is built on the graph, so it must come after it.
            m_BmGraph = new MultiYBitMapGraph(this.pbGraph.Size);
            m_BmOverlay = new BmpGraphOverlay(m_BmGraph);
            pbGraph.BackColor = this.BackColor;
            m_BmGraph.BackColor = this.BackColor;
            m_BmOverlay.BackColor = System.Drawing.Color.White;
            m_BmOverlay.ForeColor = System.Drawing.Color.FromArgb(8, 0, 0);
        }

        private void DoFormLoad(object sender, EventArgs e)
        {
            bcBack.DkPB1Image = DPI.View.DMainView.mLoadImages.GetFormClose();
            bcBack.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;
            bcFN1.DkPB1Image = DPI.View.DMainView.mLoadImages.GetShowAxes();
            bcFN1.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NUMERAL_WITH_ICON;

            // Draw Bitmaps
            BmpViewBase.MergeImages(ref m_GraphPic, m_BmGraph.BackColor,
                m_BmGraph.GetBmp(), m_BmOverlay.GetBmp());

            pbGraph.Image = m_GraphPic;
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FN1_Click(object sender, EventArgs e)
        {
            // Flips the axes flag and copies it to the graph, then redraws the overlay and merges
            // again so the picture box shows the change.
            bDrawAxes = !bDrawAxes;
            m_BmGraph.DrawAxes = bDrawAxes;
            m_BmOverlay.ForceRedraw();
            BmpViewBase.MergeImages(ref m_GraphPic, m_BmGraph.BackColor,
                m_BmGraph.GetBmp(), m_BmOverlay.GetBmp());
            pbGraph.Image = m_GraphPic;
        }

        /// <summary>
        /// The setter keeps the graph and overlay date modes in step with the form's own flag.
        /// </summary>
        private bool DateMode
        {
            set
            {
                m_bDateMode = value;
                m_BmGraph.DateMode = value;
                m_BmOverlay.DateMode = value;
            }
            get { return m_bDateMode; }
        }

        /// <summary>
        /// The start time and date format go only to the graph layer.
        /// </summary>
        internal void SetDateMode(bool bState, DateTime startTime, string dateFmt)
        {
            DateMode = bState;
            m_BmGraph.StartTime = startTime;
            m_BmGraph.m_DateFmtStr = dateFmt;
        }

        internal void AddDataSeriesList(List<DataSeries> dsList, string[] titles)
        {
            int i = 0;
            DataSeries ds = null;

            m_DataList.AddRange(dsList);
            // Visits only the entries just appended; with 3 series held and 2 added, Count is 5
            // and i runs 3 to 4.
            for (i = m_DataList.Count - dsList.Count; i < m_DataList.Count; i++)
            {
                ds = m_DataList[i];
                m_BmGraph.AddDataSeries(ds);
                // Each new series gets its own Y axis, from the bottom to the top of its data
                // size.
                m_BmGraph.AddAxis(ds, ds.m_DataSize.Bottom, ds.m_DataSize.Top);
            }
            // The X range and the marker choice come from the last series added.
            m_BmGraph.SetXAxis("Points", Color.Blue, ds.m_DataSize.Left, ds.m_DataSize.Right);
            // Markers are drawn only when that series has at most 100 points; at 101 they are off.
            m_BmGraph.DrawMarkers = (ds.m_DataPoints.Count > 100 ? false : true);
        }

        private void pbgraph_MouseDown(object sender, MouseEventArgs e)
        {
           // A press that hits no point clears any point that was selected before, then the view
           // is redrawn.
           bool bvalid = m_BmGraph.SetSelectedPoint(e.X, e.Y);
           if (!bvalid && m_BmGraph.m_SelPoint.m_bValid)
           {
               m_BmGraph.m_SelPoint.m_bValid = false;
           }
            
           m_BmOverlay.ForceRedraw();
           // Draw Bitmaps
           BmpViewBase.MergeImages(ref m_GraphPic, m_BmGraph.BackColor,
               m_BmGraph.GetBmp(), m_BmOverlay.GetBmp());

           pbGraph.Image = m_GraphPic;
       }

        #region Methods: Initialisation


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bcBack = new DPI.Controls.Buttons.bcBase();
            this.bcFN1 = new DPI.Controls.Buttons.bcBase();
            this.bcFN2 = new DPI.Controls.Buttons.bcBase();
            this.pbGraph = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // bcBack
            // 
            this.bcBack.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.bcBack.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NONE;
            this.bcBack.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcBack.DkL1Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL1Text = "";
            this.bcBack.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL1Visible = true;
            this.bcBack.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcBack.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL2Text = "";
            this.bcBack.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL2Visible = true;
            this.bcBack.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcBack.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL3Text = "";
            this.bcBack.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL3Visible = true;
            this.bcBack.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcBack.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL4Text = "";
            this.bcBack.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL4Visible = true;
            this.bcBack.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL5Location = new System.Drawing.Point(139, 74);
            this.bcBack.DkL5Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL5Text = "";
            this.bcBack.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL5Visible = true;
            this.bcBack.DkL6Color = System.Drawing.SystemColors.ControlText;
            this.bcBack.DkL6Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcBack.DkL6Location = new System.Drawing.Point(139, 74);
            this.bcBack.DkL6Size = new System.Drawing.Size(114, 39);
            this.bcBack.DkL6Text = "";
            this.bcBack.DkL6TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcBack.DkL6Visible = true;
            this.bcBack.DkPB1Image = null;
            this.bcBack.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcBack.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcBack.DkPB1Visible = true;
            this.bcBack.DkPB2Image = null;
            this.bcBack.DkPB2Location = new System.Drawing.Point(190, 12);
            this.bcBack.DkPB2Size = new System.Drawing.Size(0, 0);
            this.bcBack.DkPB2Visible = true;
            this.bcBack.DkPB3Image = null;
            this.bcBack.DkPB3Location = new System.Drawing.Point(158, 12);
            this.bcBack.DkPB3Size = new System.Drawing.Size(0, 0);
            this.bcBack.DkPB3Visible = true;
            this.bcBack.DkPBGreyImage = null;
            this.bcBack.DkPBGreyLocation = new System.Drawing.Point(115, 45);
            this.bcBack.DkPBGreySize = new System.Drawing.Size(0, 0);
            this.bcBack.DkPBGreyVisible = true;
            this.bcBack.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcBack.Location = new System.Drawing.Point(400, 195);
            this.bcBack.Name = "bcBack";
            this.bcBack.Size = new System.Drawing.Size(74, 74);
            this.bcBack.TabIndex = 0;
            this.bcBack.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.BackButton_Click);
            // 
            // bcFN1
            // 
            this.bcFN1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.bcFN1.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NONE;
            this.bcFN1.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcFN1.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN1.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcFN1.DkL1Size = new System.Drawing.Size(114, 39);
            this.bcFN1.DkL1Text = "";
            this.bcFN1.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN1.DkL1Visible = true;
            this.bcFN1.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcFN1.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN1.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcFN1.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcFN1.DkL2Text = "";
            this.bcFN1.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN1.DkL2Visible = true;
            this.bcFN1.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcFN1.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN1.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcFN1.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcFN1.DkL3Text = "";
            this.bcFN1.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN1.DkL3Visible = true;
            this.bcFN1.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcFN1.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN1.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcFN1.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcFN1.DkL4Text = "";
            this.bcFN1.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN1.DkL4Visible = true;
            this.bcFN1.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcFN1.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN1.DkL5Location = new System.Drawing.Point(139, 74);
            this.bcFN1.DkL5Size = new System.Drawing.Size(114, 39);
            this.bcFN1.DkL5Text = "";
            this.bcFN1.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN1.DkL5Visible = true;
            this.bcFN1.DkL6Color = System.Drawing.SystemColors.ControlText;
            this.bcFN1.DkL6Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN1.DkL6Location = new System.Drawing.Point(139, 74);
            this.bcFN1.DkL6Size = new System.Drawing.Size(114, 39);
            this.bcFN1.DkL6Text = "";
            this.bcFN1.DkL6TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN1.DkL6Visible = true;
            this.bcFN1.DkPB1Image = null;
            this.bcFN1.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcFN1.DkPB1Size = new System.Drawing.Size(0, 0);
            this.bcFN1.DkPB1Visible = true;
            this.bcFN1.DkPB2Image = null;
            this.bcFN1.DkPB2Location = new System.Drawing.Point(190, 12);
            this.bcFN1.DkPB2Size = new System.Drawing.Size(0, 0);
            this.bcFN1.DkPB2Visible = true;
            this.bcFN1.DkPB3Image = null;
            this.bcFN1.DkPB3Location = new System.Drawing.Point(158, 12);
            this.bcFN1.DkPB3Size = new System.Drawing.Size(0, 0);
            this.bcFN1.DkPB3Visible = true;
            this.bcFN1.DkPBGreyImage = null;
            this.bcFN1.DkPBGreyLocation = new System.Drawing.Point(115, 45);
            this.bcFN1.DkPBGreySize = new System.Drawing.Size(0, 0);
            this.bcFN1.DkPBGreyVisible = true;
            this.bcFN1.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcFN1.Location = new System.Drawing.Point(400, 115);
            this.bcFN1.Name = "bcFN1";
            this.bcFN1.Size = new System.Drawing.Size(74, 74);
            this.bcFN1.TabIndex = 1;
            this.bcFN1.ClickedItem += new DPI.Controls.BaseControl.ClickedItemHandler(this.FN1_Click);
            // 
            // bcFN2
            // 
            this.bcFN2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(198)), ((System.Byte)(222)), ((System.Byte)(255)));
            this.bcFN2.DkButtonSize = DPI.Controls.Buttons.bcBase.E_BUTTON_SIZE.NONE;
            this.bcFN2.DkL1Color = System.Drawing.SystemColors.ControlText;
            this.bcFN2.DkL1Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN2.DkL1Location = new System.Drawing.Point(7, 12);
            this.bcFN2.DkL1Size = new System.Drawing.Size(114, 39);
            this.bcFN2.DkL1Text = "";
            this.bcFN2.DkL1TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN2.DkL1Visible = true;
            this.bcFN2.DkL2Color = System.Drawing.SystemColors.ControlText;
            this.bcFN2.DkL2Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN2.DkL2Location = new System.Drawing.Point(7, 76);
            this.bcFN2.DkL2Size = new System.Drawing.Size(114, 39);
            this.bcFN2.DkL2Text = "";
            this.bcFN2.DkL2TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN2.DkL2Visible = true;
            this.bcFN2.DkL3Color = System.Drawing.SystemColors.ControlText;
            this.bcFN2.DkL3Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN2.DkL3Location = new System.Drawing.Point(132, 74);
            this.bcFN2.DkL3Size = new System.Drawing.Size(114, 39);
            this.bcFN2.DkL3Text = "";
            this.bcFN2.DkL3TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN2.DkL3Visible = true;
            this.bcFN2.DkL4Color = System.Drawing.SystemColors.ControlText;
            this.bcFN2.DkL4Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN2.DkL4Location = new System.Drawing.Point(139, 35);
            this.bcFN2.DkL4Size = new System.Drawing.Size(114, 39);
            this.bcFN2.DkL4Text = "";
            this.bcFN2.DkL4TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN2.DkL4Visible = true;
            this.bcFN2.DkL5Color = System.Drawing.SystemColors.ControlText;
            this.bcFN2.DkL5Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN2.DkL5Location = new System.Drawing.Point(139, 74);
            this.bcFN2.DkL5Size = new System.Drawing.Size(114, 39);
            this.bcFN2.DkL5Text = "";
            this.bcFN2.DkL5TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN2.DkL5Visible = true;
            this.bcFN2.DkL6Color = System.Drawing.SystemColors.ControlText;
            this.bcFN2.DkL6Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Bold);
            this.bcFN2.DkL6Location = new System.Drawing.Point(139, 74);
            this.bcFN2.DkL6Size = new System.Drawing.Size(114, 39);
            this.bcFN2.DkL6Text = "";
            this.bcFN2.DkL6TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bcFN2.DkL6Visible = true;
            this.bcFN2.DkPB1Image = null;
            this.bcFN2.DkPB1Location = new System.Drawing.Point(213, 12);
            this.bcFN2.DkPB1Size = new System.Drawing.Size(23, 45);
            this.bcFN2.DkPB1Visible = true;
            this.bcFN2.DkPB2Image = null;
            this.bcFN2.DkPB2Location = new System.Drawing.Point(190, 12);
            this.bcFN2.DkPB2Size = new System.Drawing.Size(23, 45);
            this.bcFN2.DkPB2Visible = true;
            this.bcFN2.DkPB3Image = null;
            this.bcFN2.DkPB3Location = new System.Drawing.Point(158, 12);
            this.bcFN2.DkPB3Size = new System.Drawing.Size(23, 45);
            this.bcFN2.DkPB3Visible = true;
            this.bcFN2.DkPBGreyImage = null;
            this.bcFN2.DkPBGreyLocation = new System.Drawing.Point(115, 45);
            this.bcFN2.DkPBGreySize = new System.Drawing.Size(23, 45);
            this.bcFN2.DkPBGreyVisible = true;
            this.bcFN2.DKWindowID = DPI.View.E_DISPLAY_AREA.NULL;
            this.bcFN2.Location = new System.Drawing.Point(400, 35);
            this.bcFN2.Name = "bcFN2";
            this.bcFN2.Size = new System.Drawing.Size(74, 74);
            this.bcFN2.TabIndex = 2;
           // 
           // pbChart
           // 
           this.pbGraph.Location = new System.Drawing.Point(4, 4);
           this.pbGraph.Name = "pbChart";
           this.pbGraph.Size = new System.Drawing.Size(390, 265);
           this.pbGraph.MouseDown +=new MouseEventHandler(pbgraph_MouseDown);
           // 
           // GraphForm
           // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(198, 222, 255);
            this.ClientSize = new System.Drawing.Size(480, 272);
            this.ControlBox = false;
            this.Controls.Add(this.pbGraph);
            this.Controls.Add(this.bcBack);
            this.Controls.Add(this.bcFN1);
            this.Controls.Add(this.bcFN2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GraphForm";
            this.Text = "DView";
            this.Load +=new EventHandler(DoFormLoad);
            
           
            this.ResumeLayout(false);

        }

        #endregion

        private DPI.Controls.Buttons.bcBase bcBack;
        private DPI.Controls.Buttons.bcBase bcFN1;
        private DPI.Controls.Buttons.bcBase bcFN2;

        private PictureBox pbGraph;

        #endregion

    }
}
