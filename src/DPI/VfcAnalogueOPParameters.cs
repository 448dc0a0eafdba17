/*
 * Offers five analogue output ranges for one contact: 0 to 10 V, 0 to 5 V, -5 to 5 V, 4 to 20 mA
 * and 0 to 20 mA. The chosen row index is stored as that contact's range. Saving and going back
 * both return to the contact condition page for the same contact and index.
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
        internal class VfcAnalogueOPParameters : DPI.Classes.BaseParameters
        {
            #region Attributes (3)

            private int vfc_index = 0;
            private int VfcContact = 0;
            /// <summary>
            /// Row count of the range list; the constructor uses it for both the parameter count
            /// and the description loop.
            /// </summary>
            private int iNumberOfRanges = 5;

            #endregion Attributes

            #region Constructors (1)

            public VfcAnalogueOPParameters(int selected_parameter, int index, int vfc_contact)
                : base(selected_parameter)
            {
                vfc_index = index;

                VfcContact = vfc_contact;

                PEV.iNumberOfParameters = iNumberOfRanges;

                PEV.lTitle.Text = View.DView.CurrentLanguageTable[GC.ID_RANGE] as string;

                for (int j = 0; j < iNumberOfRanges; j++)
                    PEV.sDescription[j] = View.DView.CurrentLanguageTable[GC.ID_ANALOGUE_OUTPUT] as string;

                Initialise();
            }

            #endregion Constructors

            #region Methods (4)

            protected override void GetData()
            {
                PEV.sData[0] = View.DView.CurrentLanguageTable[GC.ID_0_TO_10V] as string;
                PEV.sData[1] = View.DView.CurrentLanguageTable[GC.ID_0_TO_5V] as string;
                PEV.sData[2] = View.DView.CurrentLanguageTable[GC.ID_NEG5_TO_5V] as string;
                PEV.sData[3] = View.DView.CurrentLanguageTable[GC.ID_4_TO_20mA] as string;
                PEV.sData[4] = View.DView.CurrentLanguageTable[GC.ID_0_TO_20mA] as string;
            }

            public override void FormatLabelsHandler()
            {
                // Labels start at iStartingParameter, so the visible labels show a run of rows
                // beginning at that offset rather than at row 0.
                int iCnt = PEV.iStartingParameter;

                foreach (ClickLabel o in PEV.LabelItems)
                {
                    o.Text = PEV.sData[iCnt];
                    iCnt++;
                }
            }

            public override void ModifyHandler()
            {
                int iSelectedItem = PEV.iSelectedParameter;
                // The range code is the row index in GetData order, so 3 means 4 to 20 mA.
                Program.MyInstrument.SetVfcAnalogueOpRange(VfcContact, iSelectedItem);

                BackHandler(string.Empty);
            }


            public override void BackHandler(string s)
            {
                // Passes the contact before the index.
                Program.mMainView.ShowParametersPage(new ContactConditionParameters(VfcContact, vfc_index));
            }

            #endregion Methods
        }
    }
}
