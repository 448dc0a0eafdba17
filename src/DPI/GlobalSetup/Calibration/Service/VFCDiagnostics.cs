using System;
using DPI.Controls.Buttons;
using DPI.GlobalSetup.Status;
using Instrument;

namespace DPI.GlobalSetup.Calibration.Service
{
    /// <summary>
    /// Output relay test of a volt free contact card: each button switches its relay over and
    /// shows the state sent. While the screen is open the main view leaves the relays alone, and
    /// it puts back the contact states once the screen has closed.
    /// </summary>
    public class VFCDiagnostics : HistoryView
    {
        private int device_index;
        private bool[] bRelayOn = new bool[VFC.MAX_CONTACTS];
        private bcBase[] bcRelay = new bcBase[VFC.MAX_CONTACTS];

        public VFCDiagnostics(int index)
        {
            device_index = index;
            textBoxMsg.Height = 110;
            for (int i = 0; i < VFC.MAX_CONTACTS; i++)
            {
                bcRelay[i] = NewButton(20 + i * 100, 165, string.Empty, bcRelay_ClickedItem);
            }
        }

        protected override void Get()
        {
            VFC vfc = Program.GetVFC(device_index);
            MenuLabel.Text = vfc.GetDescription() + " : " + Program.mMainView.mGeneral.TEXT("ID_OUTPUT_RELAYS");

            // The card's reply fills OutputRelay; without a reply the relays are taken as off.
            Program.mCAN.EF_VFC_RELAY.Reset();
            Program.mCAN.VFC_OutputRelayState(vfc.CANAddress, CANReadWrite.READ, 0, 0);
            bool bReply = Program.mCAN.EF_VFC_RELAY.WaitOne(500, false);
            for (int i = 0; i < VFC.MAX_CONTACTS; i++)
            {
                bRelayOn[i] = bReply && (vfc.OutputRelay[i] != 0);
            }
            ShowRelays();
        }

        private void ShowRelays()
        {
            Clear();
            for (int i = 0; i < VFC.MAX_CONTACTS; i++)
            {
                string sState = Program.mMainView.mGeneral.TEXT(bRelayOn[i] ? "ID_ON" : "ID_OFF");
                AddLine(Program.mMainView.mGeneral.TEXT("ID_RELAY") + " " + (i + 1) + " = " + sState);
                bcRelay[i].DkL1Text = (i + 1) + "\n" + sState;
            }
        }

        private void bcRelay_ClickedItem(object sender, EventArgs e)
        {
            int i = Array.IndexOf(bcRelay, sender);
            if (i < 0)
                return;
            bRelayOn[i] = !bRelayOn[i];
            Program.mCAN.VFC_OutputRelayState(Program.GetVFC(device_index).CANAddress, CANReadWrite.WRITE, (byte)i, bRelayOn[i] ? 1 : 0);
            ShowRelays();
        }

        public override void DoClose()
        {
            Program.mMainView.mVFCDiagnostics = null;
            Close();
        }
    }
}
