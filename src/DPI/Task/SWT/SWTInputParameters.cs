/*
 * Lets the user choose the switch-test input from up to two VFC units and two analogue outputs.
 * GetData appends each listed device's description to sData and the device to device_list in the
 * same order, so one selection index addresses both. It also selects whichever device matches the
 * instrument's current input. ModifyHandler sends the chosen device's type and index to the
 * instrument and then returns to the start parameters page.
 */
using System;
using System.Collections.Generic;
using DPI.View;
using DPI.Task.SWT;
using DPI.Controls;
using DPI.Classes;
using static Instrument.DInstrument;
using Instrument;

namespace DPI.Task.SWT
{
    /// <summary>
    /// Extends the BaseParameters class to override and define 
    /// abstract methods
    /// </summary>
    class SWTInputParameters : BaseParameters
    {
        private int vfc_index;
        private int VfcContact;

        /// <summary>
        /// This list runs parallel to PEV.sData, and its Count equals iNumberOfParameters after
        /// GetData.
        /// </summary>
        private List<Device> device_list = new List<Device>();

        public SWTInputParameters(int selected_parameter, int index, int vfc_contact)
            : base(selected_parameter)
        {
            vfc_index = index;
            VfcContact = vfc_contact;
            PEV.lTitle.Text = (string)DPI.View.DView.CurrentLanguageTable["ID_SWITCH_TEST_INPUT"];

            // The count starts at zero, and GetData adds one for each device it lists.
            PEV.iNumberOfParameters = 0;
            Initialise();
        }

        protected override void Initialise()
        {
            // GetData runs first so that the count and selection it sets are in place for the
            // calls that follow.
            GetData();
            PEV.WhichParametersVisible();
            PEV.WhichParameterToHighlight();
            FormatLabelsHandler();
        }

        protected override void GetData()
        {
            SWT_INPUT_STRUCT swt = Program.MyInstrument.GetSWTInput();

            // The first VFC is listed only when it reports Available, while the second is listed
            // whenever it is non-null.
            if (Program.GetVFC(0).Available) 
            { 
                if(swt.device_type == Program.GetVFC(0).MyType 
                    && swt.device_index == Program.GetVFC(0).DeviceIndex)
                {
                        // The current count is the slot this device is about to fill. For example,
                        // if VFC 0 is skipped and VFC 1 matches, the selection is 0.
                        PEV.iSelectedParameter = PEV.iNumberOfParameters;
                }
                PEV.sData[PEV.iNumberOfParameters++] = Program.GetVFC(0).GetDescription();
                device_list.Add(Program.GetVFC(0));
            }

            if (Program.GetVFC(1) != null) 
            {
                if (swt.device_type == Program.GetVFC(1).MyType 
                    && swt.device_index == Program.GetVFC(1).DeviceIndex)
                {
                        PEV.iSelectedParameter = PEV.iNumberOfParameters;
                }
                PEV.sData[PEV.iNumberOfParameters++] = Program.GetVFC(1).GetDescription();
                device_list.Add(Program.GetVFC(1));
            }

            // The analogue outputs follow the same pattern. With all four devices present, the
            // order is VFC 0, VFC 1, output 0, output 1, at indices 0 to 3.
            if (Program.GetAnalogueOP(0).Available)
            {
                if (swt.device_type == Program.GetAnalogueOP(0).MyType
                    && swt.device_index == Program.GetAnalogueOP(0).DeviceIndex)
                {
                    PEV.iSelectedParameter = PEV.iNumberOfParameters;
                }
                PEV.sData[PEV.iNumberOfParameters++] = Program.GetAnalogueOP(0).GetDescription();
                device_list.Add(Program.GetAnalogueOP(0));
            }

            if (Program.GetAnalogueOP(1) != null)
            {
                if (swt.device_type == Program.GetAnalogueOP(1).MyType
                    && swt.device_index == Program.GetAnalogueOP(1).DeviceIndex)
                {
                    PEV.iSelectedParameter = PEV.iNumberOfParameters;
                }
                PEV.sData[PEV.iNumberOfParameters++] = Program.GetAnalogueOP(1).GetDescription();
                device_list.Add(Program.GetAnalogueOP(1));
            }
        }

        public override void FormatLabelsHandler()
        {
            int index = 0;
            foreach (ClickLabel l in PEV.LabelItems)
            {
                l.Text = PEV.sData[index++];
            }
        }

        public override void ModifyHandler()
        {
            int selection = PEV.iSelectedParameter;

            // With no devices listed, Count is 0, so nothing is sent and the page stays open.
            if (selection < device_list.Count)
            {
                Device d = device_list[selection];
                SWT_INPUT_STRUCT swt = new SWT_INPUT_STRUCT();

                swt.device_type = d.MyType;
                swt.device_index = d.DeviceIndex;

                Program.MyInstrument.SetSWTInput(swt);

                // After saving, control goes back to the start parameters page.
                BackHandler(string.Empty);
            }


        }

        public override void BackHandler(string s)
        {
            // The start page is rebuilt with 1 as its selected parameter.
            Program.mMainView.ShowParametersPage(new SWTStartParameters(1));
        }
    
    }
}
