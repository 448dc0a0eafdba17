/*
 * Lists four user-defined pressure units, each shown as "name = factor Pa", and lets the user
 * rename one and set its factor. The instrument stores each factor at one hundredth of the pascal
 * figure shown, so GetData multiplies by 100 for display and ModifyHandler divides by 100 before
 * storing. A new name is refused if it matches any of the 28 built-in pressure unit names or
 * another user unit's name, ignoring case. After an accepted edit the page reloads its data, label
 * text and highlighting.
 */
using System;
using Utils.MessageBoxExLib;
using DPI.Classes;
using DPI.Utilities;
using DPI.Controls;

namespace DPI
{
    namespace GlobalSetup
    {
        namespace Supervisor
        {
            internal class UserDefUnitsParameters : DPI.Classes.BaseParameters
            {
                #region Constructors (1)

                public UserDefUnitsParameters(int selected_parameter)
                    : base(selected_parameter)
                {
                    // The descriptions are cleared here and later filled with the unit names by
                    // GetData.
                    PEV.iNumberOfParameters = 4;

                    PEV.lTitle.Text = View.DView.CurrentLanguageTable[GC.ID_USER_DEFINED_UNITS] as string;

                    PEV.sDescription[0] = null;
                    PEV.sDescription[1] = null;
                    PEV.sDescription[2] = null;
                    PEV.sDescription[3] = null;

                    Initialise();
                }

                #endregion Constructors

                #region Methods (6)

                /// <summary>
                /// Each of the four slots follows the same steps: the name goes into the
                /// description, and the factor, scaled by 100, goes into the data string.
                /// </summary>
                protected override void GetData()
                {
                    double convfactor = 0.0;

                    string name_str = null;

                    name_str = Program.MyInstrument.GetUserDefUnitName1();
                    PEV.sDescription[0] = name_str;
                    convfactor = Program.MyInstrument.GetUserDefUnitConv1();
                    // Example: a stored factor of 1.5 becomes 150 before it is formatted with
                    // FormatSpec(2).
                    convfactor = ConvertToPa(convfactor);
                    PEV.sData[0] = convfactor.ToString(Program.MyInstrument.FormatSpec(2));

                    name_str = Program.MyInstrument.GetUserDefUnitName2();
                    PEV.sDescription[1] = name_str;
                    convfactor = Program.MyInstrument.GetUserDefUnitConv2();
                    convfactor = ConvertToPa(convfactor);
                    PEV.sData[1] = convfactor.ToString(Program.MyInstrument.FormatSpec(2));

                    name_str = Program.MyInstrument.GetUserDefUnitName3();
                    PEV.sDescription[2] = name_str;
                    convfactor = Program.MyInstrument.GetUserDefUnitConv3();
                    convfactor = ConvertToPa(convfactor);
                    PEV.sData[2] = convfactor.ToString(Program.MyInstrument.FormatSpec(2));

                    name_str = Program.MyInstrument.GetUserDefUnitName4();
                    PEV.sDescription[3] = name_str;
                    convfactor = Program.MyInstrument.GetUserDefUnitConv4();
                    convfactor = ConvertToPa(convfactor);
                    PEV.sData[3] = convfactor.ToString(Program.MyInstrument.FormatSpec(2));
                }

                public override void FormatLabelsHandler()
                {
                    string Pa = View.DView.CurrentLanguageTable[GC.ID_UNITS_PA] as string;

                    int iCnt = 0;

                    foreach (ClickLabel o in PEV.LabelItems)
                    {
                        // The Pa suffix is fetched once from the language table and appended to
                        // every label.
                        o.Text = PEV.sDescription[iCnt] + " = " + PEV.sData[iCnt] + " " + Pa;
                        iCnt++;
                    }
                }

                public override void ModifyHandler()
                {
                    int iSelectedItem = PEV.iSelectedParameter;

                    string s;

                    // The entry is processed only when the text dialog returns OK; cancelling
                    // changes nothing.
                    if (Program.mMainView.mAlphaEntry.Show(PEV.bcModify.DkL2Text, 10) == System.Windows.Forms.DialogResult.OK)
                    {
                        s = Program.mMainView.mAlphaEntry.GetResultString();

                        if (DoNameCheck(s, iSelectedItem))
                        {
                            // The name is saved as soon as it passes the check, before the factor
                            // is asked for. Cancelling the number dialog keeps the new name with
                            // the old factor.
                            if (iSelectedItem == 0)
                                Program.MyInstrument.SetUserDefUnitName1(s);
                            else if (iSelectedItem == 1)
                                Program.MyInstrument.SetUserDefUnitName2(s);
                            else if (iSelectedItem == 2)
                                Program.MyInstrument.SetUserDefUnitName3(s);
                            else if (iSelectedItem == 3)
                                Program.MyInstrument.SetUserDefUnitName4(s);

                            double value;

                            // The new name is the dialog prompt, and the bounds passed are 9999999
                            // and -9999999.
                            if (Program.mMainView.mNumberEntry.Show(NumberEntry.E_EntryMode.DOUBLE, s, PEV.bcModify.DkL1Text,
                                    string.Empty, 9999999, -9999999, 8, 2, Instrument.E_PIN.NULL) == System.Windows.Forms.DialogResult.OK)
                            {
                                value = Program.mMainView.mNumberEntry.GetResultDouble();
                                // Example: entering 250 Pa stores 2.5, which GetData shows again
                                // as 250.
                                value = ConvertFromPa(value);
                                if (iSelectedItem == 0)
                                    Program.MyInstrument.SetUserDefUnitConv1(value);
                                else if (iSelectedItem == 1)
                                    Program.MyInstrument.SetUserDefUnitConv2(value);
                                else if (iSelectedItem == 2)
                                    Program.MyInstrument.SetUserDefUnitConv3(value);
                                else if (iSelectedItem == 3)
                                    Program.MyInstrument.SetUserDefUnitConv4(value);
                            }

                            // The page reloads even when only the name changed, so the label shows
                            // the new name.
                            GetData();
                            FormatLabelsHandler();
                            PEV.HighLightLabels();

                        }
                        else
                        {
                            // A rejected name saves nothing and shows an error message box.
                            MessageBoxArgs dialog_info = new MessageBoxArgs
                            (
                                GC.ID_NAME_ALREADY_USED,
                                GC.ID_CANNOT_USE_THIS_NAME_,
                                MessageBoxExButtons.OK,
                                MessageBoxExIcon.Error,
                                0,
                                TimeoutResult.Timeout,
                                null,
                                false
                            );

                            Program.mMessageBoxControl.OnEventMessageBox(dialog_info);
                        }

                    }
                }

                /// <summary>
                /// Converts a stored factor to the pascal figure shown on screen.
                /// </summary>
                private double ConvertToPa(double d)
                {
                    return d * 100;
                }

                /// <summary>
                /// Inverse of ConvertToPa, applied to an entered pascal figure before it is stored.
                /// </summary>
                private double ConvertFromPa(double d)
                {
                    return d / 100;
                }

                private bool DoNameCheck(string s, int iParam)
                {
                    bool b = true;
                    string sname;

                    //Check name is not already in use by a default unit.
                    for (int iCnt = 0; iCnt < 28; iCnt++)
                    {
                        // Compares the name against the first 28 tags of the built-in unit table,
                        // in the current language, ignoring case through ToUpper.
                        sname = View.DView.CurrentLanguageTable[Maths.Units.DPressureUnits.PressureUnitsTags[iCnt]] as string;
                        // The loop carries on after a match; once b is false it stays false.
                        if (s.ToUpper() == sname.ToUpper())
                        {
                            b = false;
                        }
                    }

                    //Check name is not already in use by another user defined unit
                    if (iParam != 0)
                    {
                        // The slot being edited is skipped, so re-entering its own name passes.
                        // For example, giving slot 2 the name held by slot 0 fails.
                        sname = Program.MyInstrument.GetUserDefUnitName1();

                        if (s.ToUpper() == sname.ToUpper())
                            b = false;
                    }
                    if (iParam != 1)
                    {
                        sname = Program.MyInstrument.GetUserDefUnitName2();

                        if (s.ToUpper() == sname.ToUpper())
                            b = false;
                    }
                    if (iParam != 2)
                    {
                        sname = Program.MyInstrument.GetUserDefUnitName3();

                        if (s.ToUpper() == sname.ToUpper())
                            b = false;
                    }
                    if (iParam != 3)
                    {
                        sname = Program.MyInstrument.GetUserDefUnitName4();

                        if (s.ToUpper() == sname.ToUpper())
                            b = false;
                    }

                    return b;
                }

                #endregion Methods
            }
        }
    }
}
