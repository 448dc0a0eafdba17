/*
 * Shows a status page for the device picked by index. On load it sets the title to the device
 * description, shows the serial number padded to eight digits and fills three contact lines
 * through the language table. The back button closes the page.
 */
using System;
using System.Windows.Forms;
using static Instrument.DInstrument;
using DPI.View;
using DPI.Controls.Buttons;
using DPI.Controls;

namespace DPI.GlobalSetup.Status
{
    public partial class VFCStatus : DView
    {
        private int device_index;

        public VFCStatus(int index)
        {
            device_index = index;
            InitializeComponent();

            // This runs after InitializeComponent because the designer sets DkPB1Image to null,
            // which would overwrite an earlier assignment.
            bcBack.DkPB1Image = DPI.View.DMainView.mLoadImages.GetEscape2();
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InstrumentStatus_Load(object sender, EventArgs e)
        {
            MenuLabel.Text = Program.GetVFC(device_index).GetDescription();

            uint serial = 0;
            serial = Program.GetVFC(device_index).SerialNumber;
            // The "00000000" format pads to eight digits, so serial 1234 shows as 00001234.
            lSerialNumber.Text = DPI.View.DView.CurrentLanguageTable["ID_SERIAL_NUMBER"] + ":  " + serial.ToString("00000000");

            // Contacts 0 to 2 go to l1 to l3, and l4 and l5 are not filled here.
            for (int i = 0; i < 3; i++)
            {
                Instrument.VFC.eCONTACT_CONDITION c = Program.MyInstrument.GetContactCondition(device_index, i);
                // The condition's enum name with "ID_" in front is the language table key.
                string s = "ID_" + c.ToString();
                s = (string)DPI.View.DView.CurrentLanguageTable[s];
                string line = DPI.View.DView.CurrentLanguageTable["ID_CONTACT"] + " " + (i+1).ToString() + " = ";
                switch (i)
                {
                    case 0: l1.Text = line + s;
                        break;
                    case 1: l2.Text = line + s;
                        break;
                    case 2: l3.Text = line + s;
                        break;
                    default : break;
                }
            }
        }
    }
}
