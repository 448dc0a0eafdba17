/*
 * Offers two pressure rate choices, per second and per minute, on the shared parameter entry view.
 * The constructor sets the count, title and descriptions, then calls Initialise. The selected
 * index is sent to the instrument as the rate.
 */
using System;
using DPI.View;
using DPI.Classes;
using DPI.Controls;


#pragma warning disable 108

namespace DPI.MeasureSetup.Process
{
    /// <summary>
    /// Extends the BaseParameters class to override and define 
    /// abstract methods
    /// </summary>
    class PressureRateParameters : BaseParameters
    {
        public PressureRateParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = (string)DPI.View.DView.CurrentLanguageTable["ID_RATE_PARAMETERS"];
            PEV.sDescription[0] = (string)DPI.View.DView.CurrentLanguageTable["ID_RATE"];
            PEV.sDescription[1] = (string)DPI.View.DView.CurrentLanguageTable["ID_RATE"];
            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = (string)DPI.View.DView.CurrentLanguageTable["ID_PER_SECOND"];
            PEV.sData[1] = (string)DPI.View.DView.CurrentLanguageTable["ID_PER_MINUTE"];
     
        }

        public override void FormatLabelsHandler()
        {
            int index = 0;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                // Labels take sData entries in order, so the first shows the per-second text and
                // the second the per-minute text.
                l.Text = PEV.sData[index++];
            }
        }

        public override void ModifyHandler()
        {

            // The selected index is passed as the rate value: 0 for per second and 1 for per
            // minute, following the order in GetData.
            UInt32 rate = (UInt32)PEV.iSelectedParameter;
            Program.MyInstrument.SetPressureRate(rate);
            // The entry view is hidden once the rate has been sent.
            Program.mMainView.mParameterEntry.Hide();
        }

    }
}
