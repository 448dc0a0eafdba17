/*
 * Shows one channel's last calibration date for an analogue output card. The constructor only
 * stores the card index, channel index and channel caption. Get writes a header line and then
 * either the date or a not-fitted notice. DoClose clears the main view's reference before closing.
 */
namespace DPI.GlobalSetup.Status
{
    /// <summary>
    /// Calibration date of one channel (current or voltage) of an analogue output card.
    /// </summary>
    public class AOCalibrationHistory : HistoryView
    {
        private int iDevice;
        private int iChannel;
        private string sChannel;

        public AOCalibrationHistory(int device, int channel, string channel_name)
        {
            iDevice = device;
            iChannel = channel;
            sChannel = channel_name;
        }

        protected override void Get()
        {
            MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_CALIBRATION_HISTORY");
            // Device 0 shows the first card's name, and any other index shows the second card's
            // name.
            string sCard = Program.mMainView.mGeneral.TEXT(iDevice == 0 ? "ID_ANALOGUE_OUTPUT_1" : "ID_ANALOGUE_OUTPUT_2");
            textBoxMsg.AppendText(sCard + " - " + sChannel + "\r\n");

            // A null card and a card that is not Available both show the not-fitted text, so
            // GetsCalDate is called only on a fitted card.
            if (Program.GetAnalogueOP(iDevice) == null || !Program.GetAnalogueOP(iDevice).Available)
                AddLine(Program.mMainView.mGeneral.TEXT("ID_NOT_FITTED"));
            else
                AddLine(Program.mMainView.mGeneral.TEXT("ID_LAST_CALIBRATION") + ": " + Program.GetAnalogueOP(iDevice).GetsCalDate(iChannel));
        }

        public override void DoClose()
        {
            // This clears mAOCalHistory so the main view stops holding the screen once it is
            // closed.
            Program.mMainView.mAOCalHistory = null;
            Close();
        }
    }
}
