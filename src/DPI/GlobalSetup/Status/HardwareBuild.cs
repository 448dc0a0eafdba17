/*
 * Lists the four output cards in two passes over the same parallel arrays. The first pass lists
 * each card that is present and available, with its serial number padded to eight digits. The
 * second lists each card that is null or unavailable as not fitted.
 */
using Instrument;

namespace DPI.GlobalSetup.Status
{
    /// <summary>
    /// The cards fitted, with their serial numbers, then those not fitted.
    /// </summary>
    public class HardwareBuild : HistoryView
    {
        protected override void Get()
        {
            MenuLabel.Text = Program.mMainView.mGeneral.TEXT("ID_HARDWARE_BUILD");

            Device[] cards = { Program.GetAnalogueOP(0), Program.GetAnalogueOP(1), Program.GetVFC(0), Program.GetVFC(1) };
            // Index i pairs a card with its text tag, so this array must keep the same order as
            // the cards array.
            string[] names = { "ID_ANALOGUE_OUTPUT_1", "ID_ANALOGUE_OUTPUT_2", "ID_VFC_1", "ID_VFC_2" };

            for (int i = 0; i < cards.Length; i++)
            {
                if (cards[i] != null && cards[i].Available)
                    AddLine(Program.mMainView.mGeneral.TEXT(names[i]) + " : " + Program.mMainView.mGeneral.TEXT("ID_SN") + " " + cards[i].SerialNumber.ToString("00000000"));
            }
            for (int i = 0; i < cards.Length; i++)
            {
                if (cards[i] == null || !cards[i].Available)
                    AddLine(Program.mMainView.mGeneral.TEXT(names[i]) + " : " + Program.mMainView.mGeneral.TEXT("ID_NOT_FITTED"));
            }
        }
    }
}
