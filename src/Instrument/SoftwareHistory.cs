using DPI;
using System;

using DPI.Classes;

namespace Instrument
{
    /// <summary>
    /// Keeps a numbered install history for each device and each kind of code. Each FileData holds
    /// a "NUMBER OF VERSIONS" count plus entries "version 1" to "version N", and N is the latest.
    /// </summary>
    public class SoftwareHistory
    {
        private const string History = "History";
        public const string iNumberOfVersions = "NUMBER OF VERSIONS";
        public const string MainCode = "Main Code ";
        public const string BootROM = "Boot ROM ";
        public const string OSBuild = "OS Build ";

        public FileData UIMainCode;
        public FileData UIBootROM;
        public FileData UIOSBuild;

        public FileData Controller1MainCode;
        public FileData Controller1BootROM;

        public FileData Controller2MainCode;
        public FileData Controller2BootROM;

        public FileData AnalogueOP1MainCode;
        public FileData AnalogueOP1BootROM;

        public FileData AnalogueOP2MainCode;
        public FileData AnalogueOP2BootROM;

        public FileData VFC1MainCode;
        public FileData VFC1BootROM;

        public FileData VFC2MainCode;
        public FileData VFC2BootROM;

        private int iUIMainCodeVersions;
        private string sUIMainCodeVersion;
        private int iUIBootROMVersions;
        private string sUIBootROMVersion;
        private int iOSBuildVersions;
        private string sOSBuildVersion;
        // we can have upto 16 main code versions
        private int iAnalogueOP1MainCodeVersions;
        private int iAnalogueOP2MainCodeVersions;
        private string sAnalogueOP1MainCodeVersion;
        private string sAnalogueOP2MainCodeVersion;
        // we can have upto 16 boot rom versions
        private int iAnalogueOP1BootROMVersions;
        private int iAnalogueOP2BootROMVersions;
        private string sAnalogueOP1BootROMVersion;
        private string sAnalogueOP2BootROMVersion;
        // we can have upto 16 main code versions
        private int iVFC1MainCodeVersions;
        private int iVFC2MainCodeVersions;
        private string sVFC1MainCodeVersion;
        private string sVFC2MainCodeVersion;
        // we can have upto 16 boot rom versions
        private int iVFC1BootROMVersions;
        private int iVFC2BootROMVersions;
        private string sVFC1BootROMVersion;
        private string sVFC2BootROMVersion;

        /// <summary>
        /// Must run before CheckVersions. The Check methods read these FileData fields with no null
        /// test of their own.
        /// </summary>
        public void Initialise()
        {
            // UI
            string Device = string.Empty;
            Device = "UI";
            UIMainCode = new FileData("Intel\\DPI\\History\\", MainCode + Device, History);
            UIBootROM = new FileData("Intel\\DPI\\History\\", BootROM + Device, History);
            UIOSBuild = new FileData("Intel\\DPI\\History\\", OSBuild + Device, History);


            //AnalogueOutput1
            if (Program.GetAnalogueOP(0) != null)
            {
                Device = "AnalogueOP " + Program.GetAnalogueOP(0).SerialNumber.ToString();
                AnalogueOP1MainCode = new FileData("Intel\\DPI\\History\\", MainCode + Device, History);
                AnalogueOP1BootROM = new FileData("Intel\\DPI\\History\\", BootROM + Device, History);
            }
            //AnalogueOutput2
            if (Program.GetAnalogueOP(1) != null)
            {
                Device = "AnalogueOP " + Program.GetAnalogueOP(1).SerialNumber.ToString();
                AnalogueOP2MainCode = new FileData("Intel\\DPI\\History\\", MainCode + Device, History);
                AnalogueOP2BootROM = new FileData("Intel\\DPI\\History\\", BootROM + Device, History);
            }

            //VFC1
            if (Program.GetVFC(0) != null)
            {
                Device = "VoltFreeContact " + Program.GetVFC(0).SerialNumber.ToString();
                VFC1MainCode = new FileData("Intel\\DPI\\History\\", MainCode + Device, History);
                VFC1BootROM = new FileData("Intel\\DPI\\History\\", BootROM + Device, History);
            }
            //VFC2
            if (Program.GetVFC(1) != null)
            {
                Device = "VoltFreeContact " + Program.GetVFC(1).SerialNumber.ToString();
                VFC2MainCode = new FileData("Intel\\DPI\\History\\", MainCode + Device, History);
                VFC2BootROM = new FileData("Intel\\DPI\\History\\", BootROM + Device, History);
            }
        }

        // have the device version numbers changed to the last time the instrument was powered down
        // if so save this information
        public void CheckVersions()
        {
            CheckUIMainCodeVersion();
            CheckUIBootROMVersion();
            CheckOSBuildVersion();
            CheckAnalogueOutputMainCodeVersion();
            CheckAnalogueOutputBootROMVersion();
            CheckVFCMainCodeVersion();
            CheckVFCBootROMVersion();
        }

        #region UI MainCode
        private void SetNumberOfUIMainCodeVersions(int iValue)
        {
            //save the setting to the Registry;
            UIMainCode.SaveSetting(iNumberOfVersions, iValue);
            //keep the value in this module
            iUIMainCodeVersions = iValue;
        }

        public int GetNumberOfUIMainCodeVersions()
        {
            int iValue = 0;
            // Get the value from the Registry.
            iValue = (int)UIMainCode.GetSetting(iNumberOfVersions, 0);
            //update locally
            iUIMainCodeVersions = iValue;

            return iUIMainCodeVersions;
        }

        /// <summary>
        /// The count is saved before the entry it numbers. If the entry write fails, the count
        /// already points at a version that returns "unknown", and the next check then records
        /// again.
        /// </summary>
        private void SetUIMainCodeVersion(string sValue)
        {
            //get the last version
            int iValue = GetNumberOfUIMainCodeVersions();
            //increment it
            iValue++;
            SetNumberOfUIMainCodeVersions(iValue);
            //save the setting to the Registry;
            UIMainCode.SaveSetting("version " + iValue.ToString(), sValue);
            //keep the value in this module
            sUIMainCodeVersion = sValue;
        }

        /// <summary>
        /// A version that has never been written, including version 0 on first use, returns
        /// "unknown". That does not start with "DK", so the first check always records an entry.
        /// </summary>
        public string GetUIMainCodeVersion(int iValue)
        {
            string sValue = string.Empty;
            // Get the value from the registry.
            sValue = (string)UIMainCode.GetSetting("version " + iValue.ToString(), "unknown");
            //update locally
            sUIMainCodeVersion = sValue;

            return sUIMainCodeVersion;
        }

        /// <summary>
        /// The UI main code version is the fixed text in this method, so it changes only when these
        /// literals are edited.
        /// </summary>
        private void CheckUIMainCodeVersion()
        {
            string CEDK = "0406";
            string CEVersion = "01.12.04";

            // The two spaces before "v" are part of the stored prefix. Changing this format makes
            // every existing history entry look different and adds one new entry per device.
            string UIVersion = "DK" + CEDK + "  v" + CEVersion;

            //get the last main code version installed
            int iLast = GetNumberOfUIMainCodeVersions();
            string sLast = GetUIMainCodeVersion(iLast);

            //has the main code changed 
            if (!(sLast.StartsWith(UIVersion)))
            {
                string sVersion = Program.mMainView.mGeneral.TEXT("ID_INSTALLED");

                string sDate = string.Empty;
                string sTime = string.Empty;
                Program.MyInstrument.GetNowString(ref sDate, ref sTime, false);

                // The installed text comes from the translation table, so the stored suffix
                // depends on the language in use when the entry was written.
                UIVersion = UIVersion + " " + sVersion + " " + sDate + " " + sTime;

                SetUIMainCodeVersion(UIVersion);
            }
        }
        #endregion

        #region UI Boot ROM
        private void SetNumberOfUIBootROMVersions(int iValue)
        {
            //save the setting to the Registry;
            UIBootROM.SaveSetting(iNumberOfVersions, iValue);
            //keep the value in this module
            iUIBootROMVersions = iValue;
        }

        public int GetNumberOfUIBootROMVersions()
        {
            int iValue = 0;
            // Get the value from the Registry.
            iValue = (int)UIBootROM.GetSetting(iNumberOfVersions, 0);
            //update locally
            iUIBootROMVersions = iValue;

            return iUIBootROMVersions;
        }

        private void SetUIBootROMVersion(string sValue)
        {
            //get the last version
            int iValue = GetNumberOfUIBootROMVersions();
            //increment it
            iValue++;
            SetNumberOfUIBootROMVersions(iValue);
            //save the setting to the Registry;
            UIBootROM.SaveSetting("version " + iValue.ToString(), sValue);
            //keep the value in this module
            sUIBootROMVersion = sValue;
        }

        public string GetUIBootROMVersion(int iValue)
        {
            string sValue = string.Empty;
            // Get the value from the registry.
            sValue = (string)UIBootROM.GetSetting("version " + iValue.ToString(), "unknown");
            //update locally
            sUIBootROMVersion = sValue;

            return sUIBootROMVersion;
        }

        /// <summary>
        /// The boot ROM identity comes from mUI, so a change there is recorded as a new install on
        /// the next check.
        /// </summary>
        private void CheckUIBootROMVersion()
        {
            //get the Boot ROM, known by the Controller
            string UIDK = Program.MyInstrument.mUI.DkBootCEDK();
            string UIVersion = Program.MyInstrument.mUI.DkBootCEVersion();
            UIVersion = "DK" + UIDK + "  v" + UIVersion;

            //get the last boot rom version installed
            int iLast = GetNumberOfUIBootROMVersions();
            string sLast = GetUIBootROMVersion(iLast);

            //has the boot rom changed 
            if (!(sLast.StartsWith(UIVersion)))
            {
                string sVersion = Program.mMainView.mGeneral.TEXT("ID_INSTALLED");

                string sDate = string.Empty;
                string sTime = string.Empty;
                Program.MyInstrument.GetNowString(ref sDate, ref sTime, false);

                UIVersion = UIVersion + " " + sVersion + " " + sDate + " " + sTime;

                SetUIBootROMVersion(UIVersion);
            }
        }
        #endregion

        #region UI OS Build
        private void SetNumberOfOSBuildVersions(int iValue)
        {
            //save the setting to the Registry;
            UIOSBuild.SaveSetting(iNumberOfVersions, iValue);
            //keep the value in this module
            iOSBuildVersions = iValue;
        }

        public int GetNumberOfOSBuildVersions()
        {
            int iValue = 0;
            // Get the value from the Registry.
            iValue = (int)UIOSBuild.GetSetting(iNumberOfVersions, 0);
            //update locally
            iOSBuildVersions = iValue;

            return iOSBuildVersions;
        }

        private void SetOSBuildVersion(string sValue)
        {
            //get the last version
            int iValue = GetNumberOfOSBuildVersions();
            //increment it
            iValue++;
            SetNumberOfOSBuildVersions(iValue);
            //save the setting to the Registry;
            UIOSBuild.SaveSetting("version " + iValue.ToString(), sValue);
            //keep the value in this module
            sOSBuildVersion = sValue;
        }

        public string GetOSBuildVersion(int iValue)
        {
            string sValue = string.Empty;
            // Get the value from the registry.
            sValue = (string)UIOSBuild.GetSetting("version " + iValue.ToString(), "unknown");
            //update locally
            sOSBuildVersion = sValue;

            return sOSBuildVersion;
        }

        /// <summary>
        /// Same scheme as the boot ROM history, using the Windows CE DK and version that mUI
        /// reports.
        /// </summary>
        private void CheckOSBuildVersion()
        {
            //get the OS Build version, known by the Controller
            string UIDK = Program.MyInstrument.mUI.DkWindowsCEDK();
            string UIVersion = Program.MyInstrument.mUI.DkWindowsCEVersion();
            UIVersion = "DK" + UIDK + "  v" + UIVersion;

            //get the last os build version installed
            int iLast = GetNumberOfOSBuildVersions();
            string sLast = GetOSBuildVersion(iLast);

            //has the os build version changed 
            if (!(sLast.StartsWith(UIVersion)))
            {
                string sVersion = Program.mMainView.mGeneral.TEXT("ID_INSTALLED");

                string sDate = string.Empty;
                string sTime = string.Empty;
                Program.MyInstrument.GetNowString(ref sDate, ref sTime, false);

                UIVersion = UIVersion + " " + sVersion + " " + sDate + " " + sTime;

                SetOSBuildVersion(UIVersion);
            }
        }
        #endregion

        #region Analogue Output Main Code

        #region DeviceIndex Main Code
        /// <summary>
        /// DeviceIndex 0 selects unit 1, and every other value selects unit 2.
        /// </summary>
        private void SetNumberOfAnalogueOPMainCodeVersions(int DeviceIndex, int iValue)
        {
            if (DeviceIndex == 0)
            {
                // 1
                //save the setting to the Registry;
                AnalogueOP1MainCode.SaveSetting(iNumberOfVersions, iValue);
                //keep the value in this module
                iAnalogueOP1MainCodeVersions = iValue;
            }
            else
            {
                //2
                //save the setting to the Registry;
                AnalogueOP2MainCode.SaveSetting(iNumberOfVersions, iValue);
                //keep the value in this module
                iAnalogueOP2MainCodeVersions = iValue;
            }
        }

        /// <summary>
        /// Reads the count from storage each time, and a count that has never been stored reads as
        /// 0. The cached field is overwritten but not used for the return value.
        /// </summary>
        public int GetNumberOfAnalogueOPMainCodeVersions(int DeviceIndex)
        {
            int iValue = 0;
            if (DeviceIndex == 0) //1
            {
                // Get the value from the Registry.
                iValue = (int)AnalogueOP1MainCode.GetSetting(iNumberOfVersions, 0);
                //update locally
                iAnalogueOP1MainCodeVersions = iValue;
                iValue = iAnalogueOP1MainCodeVersions;
            }
            else //2
            {
                // Get the value from the Registry.
                iValue = (int)AnalogueOP2MainCode.GetSetting(iNumberOfVersions, 0);
                //update locally
                iAnalogueOP2MainCodeVersions = iValue;
                iValue = iAnalogueOP2MainCodeVersions;
            }

            return iValue;
        }

        /// <summary>
        /// Numbers continue from the stored count, so after three recorded versions this write
        /// produces "version 4".
        /// </summary>
        private void SetAnalogueOPMainCodeVersion(int DeviceIndex, string sValue)
        {
            int iValue = 0;
            if (DeviceIndex == 0) //1
            {
                //get the last version
                iValue = GetNumberOfAnalogueOPMainCodeVersions(DeviceIndex);
                //increment it
                iValue++;
                SetNumberOfAnalogueOPMainCodeVersions(DeviceIndex, iValue);
                //save the setting to the Registry;
                AnalogueOP1MainCode.SaveSetting("version " + iValue.ToString(), sValue);
                //keep the value in this module
                sAnalogueOP1MainCodeVersion = sValue;
            }
            else  //2
            {
                //get the last version
                iValue = GetNumberOfAnalogueOPMainCodeVersions(DeviceIndex);
                //increment it
                iValue++;
                SetNumberOfAnalogueOPMainCodeVersions(DeviceIndex, iValue);
                //save the setting to the Registry;
                AnalogueOP2MainCode.SaveSetting("version " + iValue.ToString(), sValue);
                //keep the value in this module
                sAnalogueOP2MainCodeVersion = sValue;
            }
        }

        public string GetAnalogueOPMainCodeVersion(int DeviceIndex, int iValue)
        {
            string sValue = string.Empty;
            if (DeviceIndex == 0) //1
            {
                // Get the value from the registry.
                sValue = (string)AnalogueOP1MainCode.GetSetting("version " + iValue.ToString(), "unknown");
                //update locally
                sAnalogueOP1MainCodeVersion = sValue;
                sValue = sAnalogueOP1MainCodeVersion;
            }
            else  //2
            {
                // Get the value from the registry.
                sValue = (string)AnalogueOP2MainCode.GetSetting("version " + iValue.ToString(), "unknown");
                //update locally
                sAnalogueOP2MainCodeVersion = sValue;
                sValue = sAnalogueOP2MainCodeVersion;
            }

            return sValue;
        }
        #endregion

        /// <summary>
        /// Indexes 0 and 1 map to the first and second analogue output, matching the fields filled
        /// in Initialise.
        /// </summary>
        private void CheckAnalogueOutputMainCodeVersion()
        {
            for (int i = 0; i < 2; i++)
            {
                if (Program.GetAnalogueOP(i) != null)
                {
                    // This value holds the module DK number, not an index, despite its name.
                    string DeviceIndex = Program.GetAnalogueOP(i).DK.ToString();
                    // VersionString formats the numeric version so that it matches the text stored
                    // in earlier entries.
                    string Version = Program.mMainView.mGeneral.VersionString(Program.GetAnalogueOP(i).Version);
                    string Device = "DK" + DeviceIndex + "  v" + Version;
                    //get the last main code version installed
                    int iLast = GetNumberOfAnalogueOPMainCodeVersions(i);
                    string sLast = GetAnalogueOPMainCodeVersion(i, iLast);

                    //has the version changed 
                    if (!(sLast.StartsWith(Device)))
                    {
                        string sVersion = Program.mMainView.mGeneral.TEXT("ID_INSTALLED");

                        string sDate = string.Empty;
                        string sTime = string.Empty;
                        Program.MyInstrument.GetNowString(ref sDate, ref sTime, false);

                        Device = Device + " " + sVersion + " " + sDate + " " + sTime;

                        SetAnalogueOPMainCodeVersion(i, Device);
                    }
                }
            }
        }
        #endregion

        #region Analogue Output Boot ROM

        #region DeviceIndex Boot Rom
        private void SetNumberOfAnalogueOPBootROMVersions(int DeviceIndex, int iValue)
        {
            if (DeviceIndex == 0) //1
            {
                //save the setting to the Registry;
                AnalogueOP1BootROM.SaveSetting(iNumberOfVersions, iValue);
                //keep the value in this module
                iAnalogueOP1BootROMVersions = iValue;
            }
            else //2
            {
                //save the setting to the Registry;
                AnalogueOP2BootROM.SaveSetting(iNumberOfVersions, iValue);
                //keep the value in this module
                iAnalogueOP2BootROMVersions = iValue;
            }
        }

        public int GetNumberOfAnalogueOPBootROMVersions(int DeviceIndex)
        {
            int iValue = 0;
            if (DeviceIndex == 0) //1
            {
                // Get the value from the Registry.
                iValue = (int)AnalogueOP1BootROM.GetSetting(iNumberOfVersions, 0);
                //update locally
                iAnalogueOP1BootROMVersions = iValue;
                iValue = iAnalogueOP1BootROMVersions;
            }
            else  //2
            {
                // Get the value from the Registry.
                iValue = (int)AnalogueOP2BootROM.GetSetting(iNumberOfVersions, 0);
                //update locally
                iAnalogueOP2BootROMVersions = iValue;
                iValue = iAnalogueOP2BootROMVersions;
            }
            return iValue;
        }

        private void SetAnalogueOPBootROMVersion(int DeviceIndex, string sValue)
        {
            int iValue = 0;
            if (DeviceIndex == 0) //1
            {
                //get the last version
                iValue = GetNumberOfAnalogueOPBootROMVersions(DeviceIndex);
                //increment it
                iValue++;
                SetNumberOfAnalogueOPBootROMVersions(DeviceIndex, iValue);
                //save the setting to the Registry;
                AnalogueOP1BootROM.SaveSetting("version " + iValue.ToString(), sValue);
                //keep the value in this module
                sAnalogueOP1BootROMVersion = sValue;
            }
            else  //2
            {
                //get the last version
                iValue = GetNumberOfAnalogueOPBootROMVersions(DeviceIndex);
                //increment it
                iValue++;
                SetNumberOfAnalogueOPBootROMVersions(DeviceIndex, iValue);
                //save the setting to the Registry;
                AnalogueOP2BootROM.SaveSetting("version " + iValue.ToString(), sValue);
                //keep the value in this module
                sAnalogueOP2BootROMVersion = sValue;
            }
        }

        public string GetAnalogueOPBootROMVersion(int DeviceIndex, int iValue)
        {
            string sValue = string.Empty;
            if (DeviceIndex == 0) //1
            {
                // Get the value from the registry.
                sValue = (string)AnalogueOP1BootROM.GetSetting("version " + iValue.ToString(), "unknown");
                //update locally
                sAnalogueOP1BootROMVersion = sValue;
                sValue = sAnalogueOP1BootROMVersion;
            }
            else //2
            {
                // Get the value from the registry.
                sValue = (string)AnalogueOP2BootROM.GetSetting("version " + iValue.ToString(), "unknown");
                //update locally
                sAnalogueOP2BootROMVersion = sValue;
                sValue = sAnalogueOP2BootROMVersion;
            }
            return sValue;
        }
        #endregion

        /// <summary>
        /// Same flow as the main code check, but it uses BootDK and BootVersion and a separate
        /// history.
        /// </summary>
        private void CheckAnalogueOutputBootROMVersion()
        {
            for (int i = 0; i < 2; i++)
            {
                if (Program.GetAnalogueOP(i) != null)
                {
                    string DeviceIndex = Program.GetAnalogueOP(i).BootDK.ToString();
                    string Version = Program.mMainView.mGeneral.VersionString(Program.GetAnalogueOP(i).BootVersion);
                    string Device = "DK" + DeviceIndex + "  v" + Version;

                    //get the last boot rom version installed
                    int iLast = GetNumberOfAnalogueOPBootROMVersions(i);
                    string sLast = GetAnalogueOPBootROMVersion(i, iLast);

                    //has the boot rom changed 
                    if (!(sLast.StartsWith(Device)))
                    {
                        string sVersion = Program.mMainView.mGeneral.TEXT("ID_INSTALLED");

                        string sDate = string.Empty;
                        string sTime = string.Empty;
                        Program.MyInstrument.GetNowString(ref sDate, ref sTime, false);

                        Device = Device + " " + sVersion + " " + sDate + " " + sTime;

                        SetAnalogueOPBootROMVersion(i, Device);
                    }
                }
            }
        }
        #endregion

        #region VFC Main Code

        #region DeviceIndex Main Code
        /// <summary>
        /// As with the analogue outputs, DeviceIndex 0 is unit 1 and anything else is unit 2.
        /// </summary>
        private void SetNumberOfVFCMainCodeVersions(int DeviceIndex, int iValue)
        {
            if (DeviceIndex == 0) //1
            {
                //save the setting to the Registry;
                VFC1MainCode.SaveSetting(iNumberOfVersions, iValue);
                //keep the value in this module
                iVFC1MainCodeVersions = iValue;
            }
            else //2
            {
                //save the setting to the Registry;
                VFC2MainCode.SaveSetting(iNumberOfVersions, iValue);
                //keep the value in this module
                iVFC2MainCodeVersions = iValue;
            }
        }

        public int GetNumberOfVFCMainCodeVersions(int DeviceIndex)
        {
            int iValue = 0;
            if (DeviceIndex == 0)  //1
            {
                // Get the value from the Registry.
                iValue = (int)VFC1MainCode.GetSetting(iNumberOfVersions, 0);
                //update locally
                iVFC1MainCodeVersions = iValue;
                iValue = iVFC1MainCodeVersions;
            }
            else //2
            {
                // Get the value from the Registry.
                iValue = (int)VFC2MainCode.GetSetting(iNumberOfVersions, 0);
                //update locally
                iVFC2MainCodeVersions = iValue;
                iValue = iVFC2MainCodeVersions;
            }
            return iValue;
        }

        private void SetVFCMainCodeVersion(int DeviceIndex, string sValue)
        {
            int iValue = 0;
            if (DeviceIndex == 0)  //1
            {
                //get the last version
                iValue = GetNumberOfVFCMainCodeVersions(DeviceIndex);
                //increment it
                iValue++;
                SetNumberOfVFCMainCodeVersions(DeviceIndex, iValue);
                //save the setting to the Registry;
                VFC1MainCode.SaveSetting("version " + iValue.ToString(), sValue);
                //keep the value in this module
                sVFC1MainCodeVersion = sValue;
            }
            else //2
            {
                //get the last version
                iValue = GetNumberOfVFCMainCodeVersions(DeviceIndex);
                //increment it
                iValue++;
                SetNumberOfVFCMainCodeVersions(DeviceIndex, iValue);
                //save the setting to the Registry;
                VFC2MainCode.SaveSetting("version " + iValue.ToString(), sValue);
                //keep the value in this module
                sVFC2MainCodeVersion = sValue;
            }
        }

        public string GetVFCMainCodeVersion(int DeviceIndex, int iValue)
        {
            string sValue = string.Empty;
            if (DeviceIndex == 0)  //1
            {
                // Get the value from the registry.
                sValue = (string)VFC1MainCode.GetSetting("version " + iValue.ToString(), "unknown");
                //update locally
                sVFC1MainCodeVersion = sValue;
                sValue = sVFC1MainCodeVersion;
            }
            else //2
            {
                // Get the value from the registry.
                sValue = (string)VFC2MainCode.GetSetting("version " + iValue.ToString(), "unknown");
                //update locally
                sVFC2MainCodeVersion = sValue;
                sValue = sVFC2MainCodeVersion;
            }
            return sValue;
        }
        #endregion

        /// <summary>
        /// The loop bound of 2 must stay equal to the number of VFC fields kept here.
        /// </summary>
        private void CheckVFCMainCodeVersion()
        {
            for (int i = 0; i < 2; i++)
            {
                if (Program.GetVFC(i) != null)
                {
                    string DeviceIndex = Program.GetVFC(i).DK.ToString();
                    string Version = Program.mMainView.mGeneral.VersionString(Program.GetVFC(i).Version);
                    string Device = "DK" + DeviceIndex + "  v" + Version;
                    //get the last version
                    int iLast = GetNumberOfVFCMainCodeVersions(i);
                    string sLast = GetVFCMainCodeVersion(i, iLast);

                    //has the version changed 
                    if (!(sLast.StartsWith(Device)))
                    {
                        // Unlike the UI and analogue output checks, this text is fixed and not
                        // translated. It follows the prefix, so it has no effect on change
                        // detection.
                        string sVersion = "installed";

                        string sDate = string.Empty;
                        string sTime = string.Empty;
                        Program.MyInstrument.GetNowString(ref sDate, ref sTime, false);

                        Device = Device + " " + sVersion + " " + sDate + " " + sTime;

                        SetVFCMainCodeVersion(i, Device);
                    }
                }
            }
        }
        #endregion

        #region VFC Boot ROM

        #region DeviceIndex Boot Rom
        private void SetNumberOfVFCBootROMVersions(int DeviceIndex, int iValue)
        {
            if (DeviceIndex == 0) //1
            {
                //save the setting to the Registry;
                VFC1BootROM.SaveSetting(iNumberOfVersions, iValue);
                //keep the value in this module
                iVFC1BootROMVersions = iValue;
            }
            else // 2
            {
                //save the setting to the Registry;
                VFC2BootROM.SaveSetting(iNumberOfVersions, iValue);
                //keep the value in this module
                iVFC2BootROMVersions = iValue;
            }
        }


        public int GetNumberOfVFCBootROMVersions(int DeviceIndex)
        {
            int iValue = 0;
            if (DeviceIndex == 0)  //1
            {
                // Get the value from the Registry.
                iValue = (int)VFC1BootROM.GetSetting(iNumberOfVersions, 0);
                //update locally
                iVFC1BootROMVersions = iValue;
                iValue = iVFC1BootROMVersions;
            }
            else  //2
            {
                // Get the value from the Registry.
                iValue = (int)VFC2BootROM.GetSetting(iNumberOfVersions, 0);
                //update locally
                iVFC2BootROMVersions = iValue;
                iValue = iVFC2BootROMVersions;
            }

            return iValue;
        }

        private void SetVFCBootROMVersion(int DeviceIndex, string sValue)
        {
            int iValue = 0;
            if (DeviceIndex == 0) //1
            {
                //get the last version
                iValue = GetNumberOfVFCBootROMVersions(DeviceIndex);
                //increment it
                iValue++;
                SetNumberOfVFCBootROMVersions(DeviceIndex, iValue);
                //save the setting to the Registry;
                VFC1BootROM.SaveSetting("version " + iValue.ToString(), sValue);
                //keep the value in this module
                sVFC1BootROMVersion = sValue;
            }
            else //2
            {
                //get the last version
                iValue = GetNumberOfVFCBootROMVersions(DeviceIndex);
                //increment it
                iValue++;
                SetNumberOfVFCBootROMVersions(DeviceIndex, iValue);
                //save the setting to the Registry;
                VFC2BootROM.SaveSetting("version " + iValue.ToString(), sValue);
                //keep the value in this module
                sVFC2BootROMVersion = sValue;
            }
        }

        public string GetVFCBootROMVersion(int DeviceIndex, int iValue)
        {
            string sValue = string.Empty;
            if (DeviceIndex == 0) //1
            {
                // Get the value from the registry.
                sValue = (string)VFC1BootROM.GetSetting("version " + iValue.ToString(), "unknown");
                //update locally
                sVFC1BootROMVersion = sValue;
                sValue = sVFC1BootROMVersion;
            }
            else //2
            {
                // Get the value from the registry.
                sValue = (string)VFC2BootROM.GetSetting("version " + iValue.ToString(), "unknown");
                //update locally
                sVFC2BootROMVersion = sValue;
                sValue = sVFC2BootROMVersion;
            }

            return sValue;
        }
        #endregion

        /// <summary>
        /// Same flow as the VFC main code check, using BootDK and BootVersion with a separate
        /// history.
        /// </summary>
        private void CheckVFCBootROMVersion()
        {
            for (int i = 0; i < 2; i++)
            {
                if (Program.GetVFC(i) != null)
                {
                    string DeviceIndex = Program.GetVFC(i).BootDK.ToString();
                    string Version = Program.mMainView.mGeneral.VersionString(Program.GetVFC(i).BootVersion);
                    string Device = "DK" + DeviceIndex + "  v" + Version;
                    //get the last version
                    int iLast = GetNumberOfVFCBootROMVersions(i);
                    string sLast = GetVFCBootROMVersion(i, iLast);

                    //has the boot rom changed 
                    if (!(sLast.StartsWith(Device)))
                    {
                        // Fixed, untranslated text, as in the VFC main code check.
                        string sVersion = "installed";

                        string sDate = string.Empty;
                        string sTime = string.Empty;
                        Program.MyInstrument.GetNowString(ref sDate, ref sTime, false);

                        Device = Device + " " + sVersion + " " + sDate + " " + sTime;

                        SetVFCBootROMVersion(i, Device);
                    }
                }
            }
        }
        #endregion

    }
}
