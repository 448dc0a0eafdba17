/*
 * Shows instrument accuracy as a two-item choice in the shared parameter editor. The constructor
 * sets the item count, the title and the descriptions, then calls Initialise. The item labels are
 * filled from localised text. When an item is picked, ModifyHandler casts its index to the
 * accuracy enum, stores the value on the instrument and writes it over CAN.
 */
namespace DPI.GlobalSetup.Calibration.Service
{
    class InstrumentAccuracyParameters : DPI.Classes.BaseParameters
    {
        public InstrumentAccuracyParameters(int selected_parameter)
            : base(selected_parameter)
        {
            PEV.iNumberOfParameters = 2;
            PEV.lTitle.Text = Program.mMainView.mGeneral.TEXT("ID_MODULE_ACCURACY");

            PEV.sDescription[0] = Program.mMainView.mGeneral.TEXT("ID_MODULE_ACCURACY");
            PEV.sDescription[1] = Program.mMainView.mGeneral.TEXT("ID_MODULE_ACCURACY");

            Initialise();
        }

        protected override void GetData()
        {
            PEV.sData[0] = Program.mMainView.mGeneral.TEXT("ID_OUTER_LOOP_OFF"); // 0 - OFF
            PEV.sData[1] = Program.mMainView.mGeneral.TEXT("ID_OUTER_LOOP_ON"); // 1 - ON
        }
        public override void FormatLabelsHandler()
        {
            // Label k shows sData[iStartingParameter + k], so moving the starting index shifts
            // which items the labels show.
            int i = PEV.iStartingParameter;

            foreach (DPI.Controls.ClickLabel wNewItem in PEV.LabelItems)
            {
                wNewItem.Text = PEV.sData[i];
                i++;
            }
        }
        public override void ModifyHandler()
        {
            // The selected index becomes the enum value with the same number, so item 0 gives
            // value 0 and item 1 gives value 1; that value is also sent as a single byte.
            Instrument.E_INSTRUMENT_ACCURACY vCurrentSel = (Instrument.E_INSTRUMENT_ACCURACY)PEV.iSelectedParameter;
            Program.MyInstrument.SetInstrumentAccuracy(vCurrentSel);
            Program.mCAN.EnhancedMode(CANReadWrite.WRITE, 0, (byte)vCurrentSel);
        }
    }
}
