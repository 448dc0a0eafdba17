/*
 * Lets the user set a future date and time for one contact and index, with row 0 for the date and
 * row 1 for the time. ModifyHandler reads the stored value and formats it as text. It then opens
 * the number entry dialog in date or time mode and, on OK, writes the entered fields back to the
 * instrument. The page stays open after an edit, and BackHandler returns to the contact condition
 * page.
 */
using System;
using Utils.MessageBoxExLib;
using DPI.Classes;
using DPI.Utilities;
using DPI.Controls;

namespace DPI
{
    namespace MeasureSetup
    {
        internal class VfcFutureDateTimeParameters : DPI.Classes.BaseParameters
        {
            #region Attributes (2)

            private int vfc_index = 0;
            private int VfcContact = 0;

            #endregion Attributes

            #region Constructors (1)

            public VfcFutureDateTimeParameters(int selected_parameter, int index, int vfc_contact)
                : base(selected_parameter)
            {
                vfc_index = index;

                VfcContact = vfc_contact;

                PEV.iNumberOfParameters = 2;

                PEV.lTitle.Text = View.DView.CurrentLanguageTable[GC.ID_FUTURE_DATE_TIME] as string;

                // The selection always starts on the date row, whatever selected_parameter was
                // passed to the base constructor.
                PEV.iSelectedParameter = 0;

                Initialise();
            }

            #endregion Constructors

            #region Methods (4)

            protected override void GetData()
            {
                PEV.sData[0] = View.DView.CurrentLanguageTable[GC.ID_DATE_SET] as string;
                PEV.sData[1] = View.DView.CurrentLanguageTable[GC.ID_TIME_SET] as string;
            }

            public override void FormatLabelsHandler()
            {
                // Labels start at iStartingParameter, so a scrolled list shows the rows from that
                // offset.
                int iCnt = PEV.iStartingParameter;

                foreach (ClickLabel o in PEV.LabelItems)
                {
                    o.Text = PEV.sData[iCnt];
                    iCnt++;
                }
            }

            public override void ModifyHandler()
            {
                Instrument.SYSTEMTIME date;
                string current, s;
                Instrument.E_AREA_OF_USE which_area;

                int iSelectedItem = PEV.iSelectedParameter;

                // Any selection other than 0 or 1 does nothing.
                switch (iSelectedItem)
                {
                    case 0:	//date set
                        date = Program.MyInstrument.GetVfcFutureDate(vfc_index, VfcContact);
                        // The stored day, month and year are cast to byte before the current value
                        // is formatted.
                        current = Program.MyInstrument.GetDateString((byte)date.wDay, (byte)date.wMonth, (byte)date.wYear);

                        s = null;
                        which_area = Program.MyInstrument.GetAreaOfUse();
                        // North America gets its own date prompt; every other area uses the
                        // general one.
                        if (which_area == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA)
                        {
                            s = View.DView.CurrentLanguageTable[GC.ID_ENTER_DATE_USA] as string;
                        }
                        else
                        {
                            s = View.DView.CurrentLanguageTable[GC.ID_ENTER_DATE] as string;
                        }

                        // Nothing is written unless the dialog returns OK.
                        if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DATE, s, current, null, null, null, 8, 0, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                        {
                            // Only day, month and year are filled from the dialog; the other
                            // SYSTEMTIME fields keep their default values when the date is stored.
                            Instrument.SYSTEMTIME my_d = new Instrument.SYSTEMTIME();

                            ((NumberEntry)(Program.mMainView.mNumberEntry)).GetResultDate(ref my_d.wDay, ref my_d.wMonth, ref my_d.wYear);
                            Program.MyInstrument.SetVfcFutureDate(vfc_index, VfcContact, my_d);
                        }
                        break;

                    case 1:	//time set
                        Instrument.SYSTEMTIME time = Program.MyInstrument.GetVfcFutureTime(vfc_index, VfcContact);
                        current = Program.MyInstrument.GetTimeString((byte)time.wHour, (byte)time.wMinute, (byte)time.wSecond);

                        s = View.DView.CurrentLanguageTable[GC.ID_ENTER_TIME] as string;

                        if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.TIME, s, current, null, null, null, 8, 0, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                        {
                            // The time follows the same pattern: only hour, minute and second are
                            // filled before storing.
                            Instrument.SYSTEMTIME my_d = new Instrument.SYSTEMTIME();
                            ((NumberEntry)(Program.mMainView.mNumberEntry)).GetResultTime(ref my_d.wHour, ref my_d.wMinute, ref my_d.wSecond);
                            Program.MyInstrument.SetVfcFutureTime(vfc_index, VfcContact, my_d);
                        }
                        break;
                }
            }


            public override void BackHandler(string s)
            {
                // Passes the contact before the index, as the analogue output page does.
                Program.mMainView.ShowParametersPage(new ContactConditionParameters(VfcContact, vfc_index));
            }

            #endregion Methods
        }
    }
}
