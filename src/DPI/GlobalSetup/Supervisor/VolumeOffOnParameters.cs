/*
 * A two-row page that writes the picked row into the estimate struct given at construction and
 * sends it to the instrument. It then returns to the volume estimate page with the estimated/fixed
 * row selected. Both rows share one description, and each shows only its data text.
 */
using DPI.Classes;
using DPI.Controls;
using Instrument;

namespace DPI.GlobalSetup.Supervisor
{
    /// <summary>
    /// Picks an estimated or a fixed volume; the row index is the estimated_fixed value stored.
    /// </summary>
    class VolumeOffOnParameters : BaseParameters
    {
        private DInstrument.VOLUME_ESTIMATE_STRUCT volume_estimate;

        public VolumeOffOnParameters(int selected_parameter, DInstrument.VOLUME_ESTIMATE_STRUCT estimate) : base(selected_parameter)
        {
            volume_estimate = estimate;
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_VOLUME_ESTIMATE");
            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_CONDITION");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_CONDITION");
            Initialise();
        }

        protected override void GetData()
        {
            // The estimated label goes in the row whose index equals the ESTIMATED value and the
            // fixed label in the other row. That makes the row picked the value stored, but only
            // while ESTIMATED is 0 or 1.
            int iEstimated = (int)Constants.VolEstEnabled.ESTIMATED;
            PEV.sData[iEstimated] = Program.mMainView.mGeneral.TEXT("ID_ESTIMATED");
            PEV.sData[1 - iEstimated] = Program.mMainView.mGeneral.TEXT("ID_FIXED");
        }

        public override void FormatLabelsHandler()
        {
            int i = 0;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                l.Text = PEV.sData[i];
                i++;
            }
        }

        public override void ModifyHandler()
        {
            volume_estimate.estimated_fixed = PEV.iSelectedParameter;
            Program.MyInstrument.SetVolumeEstimate(volume_estimate);
            BackHandler(string.Empty);
        }

        public override void BackHandler(string s)
        {
            Program.mMainView.ShowParametersPage(new VolumeEstimateParameters((int)Constants.VolumeEstCon.ESTIMATE_FIXED));
        }
    }
}
