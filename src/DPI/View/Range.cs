using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DPI.View;
using System.IO;
using Utils;
using MessageBoxExLib = Utils.MessageBoxExLib;
using DPI;

namespace DPI.View
{
    // This class represents all of the ranges available on the machine
    public class Range
    {
        // Variables
        // Things that are passed
        static E_AVAILABILITY eBarometerAvailable = E_AVAILABILITY.NOT_PRESENT;
        /// <summary>
        /// For a pseudo range, this holds the true range it is derived from. ShutDownPseudoRange
        /// compares it with a true range's slot to find the pseudo range to remove, and
        /// SetPseudoFunctionType also marks the range type as PSEUDO_RANGE.
        /// </summary>
        private E_RANGE ePseudoFunctionType = E_RANGE.RANGE_NULL;
        /// <summary>
        /// Shared by all instances, so every Range sees one total. Inside this class it changes
        /// only through IncNoOfRanges and DecNoOfRanges, and ShutDownPseudoRange decrements it for
        /// each pseudo range it removes.
        /// </summary>
        public static int iNumberOfRanges;
        /// <summary>
        /// The pseudo counts are split by kind, and GetTotalNoOfPseudoRanges adds the two together.
        /// Any sensor type other than PSEUDO_ABSOLUTE is counted on the gauge side.
        /// </summary>
        public static int iNumberOfPseudoAbsRanges;
        public static int iNumberOfPseudoGaugeRanges;
        /// <summary>
        /// This is the range GetBarometricReading queries. It is set together with the availability
        /// flag in SetBarometerAvailable, so the two are updated as a pair.
        /// </summary>
        private static E_RANGE eBaroRange = E_RANGE.RANGE_NULL;
        /// <summary>
        /// This latches to PRESENT as soon as any range reports a GAUGE or SEALED_GAUGE sensor
        /// through either SetSensorType overload. Nothing in this class sets it back to
        /// NOT_PRESENT.
        /// </summary>
        static E_AVAILABILITY eGaugeAvailable = E_AVAILABILITY.NOT_PRESENT;
        /// <summary>
        /// This latches to PRESENT when SetSensorType(byte, byte) sees an RPT or TERPS format. A
        /// later non-RPT sensor leaves it unchanged.
        /// </summary>
        static E_AVAILABILITY eRptAvailable = E_AVAILABILITY.NOT_PRESENT;
        private static E_RANGE eGaugeRange = E_RANGE.RANGE_NULL;
        /// <summary>
        /// Holds whatever was last passed to SetReading. GetSensorReading does not use it and asks
        /// the instrument library directly.
        /// </summary>
        private double dReading = 0;
        /// <summary>
        /// Held in mbar: GetDPI150RangeString converts it from "mbar", GetRangeString divides it by
        /// 1000 to show bar, and GetSensorPrime labels it with the mbar unit text.
        /// </summary>
        private double dPosFS = 0;
        private double dNegFS = 0;
        private E_SENSOR_TYPE eSensorType = E_SENSOR_TYPE.NONE;
        /// <summary>
        /// This has no initializer, so until SetSensorFormatType runs it holds the enum's zero
        /// value. The grade decoders and CheckForTerpsAbsolute both branch on it.
        /// </summary>
        private eSensorFormatTypes eSensorFormatType;
        private E_RANGE_TYPE eRangeType = E_RANGE_TYPE.NO_RANGE;
        private E_RANGE eRangeIndex = E_RANGE.RANGE_NULL;
        /// <summary>
        /// Set only by SetSensorFormatType. It is true for both the RPT and the TERPS formats.
        /// </summary>
        private bool bRPT = false;
        /// <summary>
        /// A serial number of 0 stands for no sensor. SaveType_New clears a slot's table entry when
        /// the live range reports 0.
        /// </summary>
        private int iSerialNumber = 0;
        /// <summary>
        /// This gates GetTableIndex, so a disconnected range never matches a RangesTable entry, and
        /// GetSensorDescription shows the null-range text for it.
        /// </summary>
        private bool bConnected = false;
        private int iMenuIndex = -1;
        /// <summary>
        /// -1 means the range is not linked as a barometer. Saves made with bMain, or made when no
        /// barometers are counted, assign 0, which the code's own comment calls the primary.
        /// SetSensorType(byte, byte) changes the sensor type only while this is -1.
        /// </summary>
        private int iBarometerIndex = -1;
        private string[] sSensorType = { "BAROMETER1300", "BAROMETER", "ABSOLUTE" };
        /// <summary>
        /// Recomputed from the table at the end of every save. Note that the constructor also
        /// zeroes it, so building any Range, including the temporary arrays in SaveType_New, clears
        /// the shared count until the next recount.
        /// </summary>
        private static int iNumberOfBarometers = 0;
        private static List<Range> BarometerList = new List<Range>();

        /// <summary>
        /// This holds the raw grade code as stored, for example "02". GetManufGrade and
        /// GetValidGrade decode it on each call rather than storing the label.
        /// </summary>
        private string sGrade = string.Empty;
        private string sName = string.Empty;
        /// <summary>
        /// The file holds one line per SPI slot in the form serial,typeName,barometerIndex, for
        /// example "12345,BAROMETER,0". Both save methods read and write the row for a slot at
        /// position (int)slot - 1, and File.CreateText overwrites the whole file on every save.
        /// </summary>
        public const string SensorConfigPath = "Intel\\DPI\\Settings\\SensorConfig.txt";

        // Temporary variables
        private System.Windows.Forms.Timer RebootTimer = new System.Windows.Forms.Timer();

        // Constants
        public const double TERPS_2000_MBAR = 2000;
        public const double TERPS_3500_MBAR = 3500;
        public const double RPT_1150_MBAR = 1150;
        public const int MAX_NUMBER_OF_RANGES = 11;
        public const int MAX_PACE1K_RANGES = 3;
        private bool range_found = false;//this variable is false anytime on a change of sensor or module
        /// <summary>
        /// This index is valid only while range_found is true. After a search that finds nothing it
        /// is left at 100, and every reader checks range_found before using it.
        /// </summary>
        private int range_table_index = 0;
        /// <summary>
        /// Puts every per-instance field back to its "no sensor" value. The constructor also zeroes
        /// the shared iNumberOfBarometers, so the static BarometerArray initializer and each
        /// temporary array clear that count as a side effect.
        /// </summary>
        public Range()
        {
            eRangeIndex = E_RANGE.RANGE_NULL;
            ePseudoFunctionType = E_RANGE.RANGE_NULL;
            iNumberOfBarometers = 0;
            iBarometerIndex = -1;
            dPosFS = 0;
            dNegFS = 0;
            eSensorType = E_SENSOR_TYPE.NONE;
            eRangeType = E_RANGE_TYPE.NO_RANGE;
            iSerialNumber = 0;
            bConnected = false;
            iMenuIndex = -1;
            dReading = 0;
            // Rebooting layout
            RebootTimer.Enabled = false;
            // This is the 3000 ms delay between the wait message shown by RebootUnit and the
            // Reboot handler. The handler is attached once per instance here, and the timer stays
            // disabled until RebootUnit enables it.
            RebootTimer.Interval = 3000;
            RebootTimer.Tick += new EventHandler(Reboot);
        }
        /// <summary>
        /// Finds this range's row in the shared ranges table and caches the result. It searches
        /// only when the range is connected, has no cached hit and the table exists, so once
        /// range_found is true later calls reuse range_table_index without searching again.
        /// </summary>
        void GetTableIndex()
        {
            if (bConnected && !range_found && Program.mMainView.RangesTable != null)
            {
                range_table_index = 0;
                // The search covers the first 100 rows and compares the doubles exactly. For
                // example, a dPosFS of 2000 matches a row whose FS is 2000, but one of 2000.0001
                // does not, and the getters then fall back to the stored value.
                for (range_table_index = 0; range_table_index < 100; range_table_index++)
                {
                    if (GetTruePosFS() == Program.mMainView.RangesTable[range_table_index].ID.FS)
                    {
                        // Caching the hit makes the repeated display calls cheap. The cost is that
                        // it stays in force until ResetRangeIndex clears it, even if the full
                        // scale changes in the meantime.
                        range_found = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Call this after a sensor or module change so that the next GetTableIndex searches again
        /// instead of reusing the previous row.
        /// </summary>
        public void ResetRangeIndex()
        {
            range_found = false;
        }
        // Sets
        public void SetRangeIndex(E_RANGE Range)
        {
            // eRangeIndex selects this range's slot in BarometerArray, its row in the config file
            // (eRangeIndex - 1) and the channel that GetSensorReading reads. The save methods
            // index arrays with it, so it must be a slot those arrays hold.
            eRangeIndex = Range;
        }

        public E_RANGE GetRangeIndex()
        {
            return eRangeIndex;
        }

        public void SetBarometerIndex(int index)
        {
            iBarometerIndex = index;
        }

        /// <summary>
        /// Gives "-1" for an unlinked range. GetSensorPrime appends this text straight after the
        /// localized barometer label.
        /// </summary>
        public string GetBarometerIndexString()
        {
            string sString = string.Empty;

            sString = iBarometerIndex.ToString();
            return sString;
        }

        public static void IncNoOfRanges()
        {
            iNumberOfRanges++;
        }
        public static void DecNoOfRanges()
        {
            iNumberOfRanges--;
        }


        public static void IncNoOfBarometers()
        {
            iNumberOfBarometers++;
        }

        public string GetSensorFileName()
        {
            return (Range.SensorConfigPath);
        }
        /// <summary>
        /// Holds one barometer-table entry per SPI slot, with slot 0 left null. The loops over
        /// RANGE_SPI1 to RANGE_SPI3 read the other three slots. The entries are separate Range
        /// objects unless CheckForTerpsAbsolute has stored a live range there, and SaveType_New
        /// replaces the whole array.
        /// </summary>
        private static Range[] BarometerArray = { null, new Range(), new Range(), new Range() };
        public static Range GetBarometerArray(E_RANGE eRange)
        {
            // This returns the slot directly with no range check. Asking for slot 0 gives null.
            return (BarometerArray[(int)eRange]);
        }

        /// <summary>
        /// Returns the first SPI slot, in slot order, whose barometer index equals iBaroIndex. If
        /// no slot matches, eRange stays RANGE_NULL and the entry stored at that position is
        /// returned instead, which is why callers such as SaveType check the result for null.
        /// </summary>
        public static Range GetBarometer(int iBaroIndex)
        {
            E_RANGE eRange = E_RANGE.RANGE_NULL; ;
            for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
            {
                if (BarometerArray[(int)eTempRange].iBarometerIndex == iBaroIndex)
                {
                    eRange = eTempRange;
                    break;
                }
            }
            return (BarometerArray[(int)eRange]);
        }


        /// <summary>
        /// Works out which barometer index this range should take. It first finds the highest index
        /// held by any slot (starting from 0, so -1 entries are ignored).
        /// </summary>
        public int GetAvailableBarometerIndex()
        {
            int iMaxBarometerIndex = 0;
            for (E_RANGE eRange = E_RANGE.RANGE_SPI1; eRange <= E_RANGE.RANGE_SPI3; eRange++)
            {
                if (BarometerArray[(int)eRange].iBarometerIndex > iMaxBarometerIndex)
                    iMaxBarometerIndex = BarometerArray[(int)eRange].iBarometerIndex;

            }
            // This reads the range's current type, which SaveType has not changed yet when it
            // calls here. For example, with slots holding 0, 1 and -1, an ABSOLUTE range being
            // turned into a barometer gets 2.
            if (eSensorType == E_SENSOR_TYPE.ABSOLUTE)
            {
                return (iMaxBarometerIndex + 1);
            }
            else
            {
                // A range that already holds an index above 0 keeps it. A range with -1 or 0 falls
                // back to the highest index in use, so it shares that number with another slot.
                if (iBarometerIndex != -1 && iBarometerIndex != 0)
                {
                    return iBarometerIndex;
                }
                else
                    return (iMaxBarometerIndex);
            }

        }

        /// <summary>
        /// Stores this live range itself in its BarometerArray slot, replacing the placeholder
        /// entry there. TERPS sensors qualify only when they are absolute or barometer at exactly
        /// TERPS_2000_MBAR, while RPT sensors qualify for either of those types at any full scale.
        /// </summary>
        public void CheckForTerpsAbsolute()
        {
            if (eSensorFormatType == eSensorFormatTypes.SENSOR_FORMAT_TERPS)
            {
                if (((eSensorType == E_SENSOR_TYPE.ABSOLUTE) || (eSensorType == E_SENSOR_TYPE.BAROMETER)) && (dPosFS == Range.TERPS_2000_MBAR))
                {
                    // TERPS range.  Store it in the Barometer Array but not the range array
                    BarometerArray[(int)eRangeIndex] = this;
                }
            }
            else if (eSensorFormatType == eSensorFormatTypes.SENSOR_FORMAT_RPT)
            {
                if ((eSensorType == E_SENSOR_TYPE.ABSOLUTE) || (eSensorType == E_SENSOR_TYPE.BAROMETER))
                {
                    // RPT range.  Store it in the Barometer Array but not the range array
                    BarometerArray[(int)eRangeIndex] = this;
                }
            }
        }

        public static int GetNumberOfRanges()
        {
            return iNumberOfRanges;
        }

        /// <summary>
        /// The total is the absolute-pseudo count plus the gauge-pseudo count, which are kept
        /// separately by IncNoOfPseudoRanges and DecNoOfPseudoRanges.
        /// </summary>
        public static int GetTotalNoOfPseudoRanges()
        {
            return (iNumberOfPseudoAbsRanges + iNumberOfPseudoGaugeRanges);
        }
        /// <summary>
        /// Increases the number of pseudo ranges by one, based upon their sensor type.
        /// </summary>
        /// <param name="eSensorType"></param>
        public static void IncNoOfPseudoRanges(E_SENSOR_TYPE eSensorType)
        {
            // Only PSEUDO_ABSOLUTE goes to the absolute count. Every other value, including
            // non-pseudo types, increments the gauge count.
            if (eSensorType == E_SENSOR_TYPE.PSEUDO_ABSOLUTE)
            {
                iNumberOfPseudoAbsRanges++;
            }
            else
            {
                iNumberOfPseudoGaugeRanges++;
            }
        }
        /// <summary>
        /// Decreases the number of pseudo ranges by one, based upon their sensor type.
        /// </summary>
        /// <param name="eSensorType"></param>
        public static void DecNoOfPseudoRanges(E_SENSOR_TYPE eSensorType)
        {
            // This mirrors IncNoOfPseudoRanges, so pass the same type that was used when the range
            // was added, or the two counts drift apart.
            if (eSensorType == E_SENSOR_TYPE.PSEUDO_ABSOLUTE)
            {
                iNumberOfPseudoAbsRanges--;
            }
            else
            {
                iNumberOfPseudoGaugeRanges--;
            }
        }

        public int GetBarometerIndex()
        {
            return (iBarometerIndex);
        }

        /// <summary>
        /// This is an instance method, but it reads only the shared counters, so the result does
        /// not depend on which Range it is called on.
        /// </summary>
        public int GetNoOfPseudoRanges(E_SENSOR_TYPE eSensorType)
        {
            if (eSensorType == E_SENSOR_TYPE.PSEUDO_ABSOLUTE)
            {
                return (iNumberOfPseudoAbsRanges);
            }
            else
            {
                return (iNumberOfPseudoGaugeRanges);
            }
        }

        public static int GetNoOfBarometers()
        {
            return (iNumberOfBarometers);
        }
        /// <summary>
        /// Compares three ranges and determines which link needs to be established.
        /// </summary>
        /// <param name="range1"></param>
        /// <param name="range2"></param>
        /// <param name="range3"></param>
        /// <returns></returns>
        public static E_RANGE_COMPARE Compare(Range range1, Range range2, Range range3)
        {
            // Determine link
            E_RANGE_COMPARE eCompare = E_RANGE_COMPARE.NOT_EQUAL;

            // See if they are the same
            if ((range2 == null) ||
                ((range1 == range2) || (range1.eSensorType != range2.eSensorType))
                && (range1.eSensorType != E_SENSOR_TYPE.BAROMETER || range2.eSensorType != E_SENSOR_TYPE.ABSOLUTE)
                && (range1.eSensorType != E_SENSOR_TYPE.ABSOLUTE || range2.eSensorType != E_SENSOR_TYPE.BAROMETER)
                || (range1.dPosFS != range2.dPosFS))
            {
                // The test above treats ranges 1 and 2 as unmatched when range2 is null, when
                // their full scales differ, or when they are the same object or of different types
                // other than the BAROMETER/ABSOLUTE pair. The identity and type checks are grouped
                // by && binding tighter than ||. range1 is read without a null check, so callers
                // pass a non-null first range.
                if (range3 == null)
                {
                    eCompare = E_RANGE_COMPARE.NOT_EQUAL;
                }
                // Check 1 and 3
                else if ((range1 == range3) || (range1.eSensorType != range3.eSensorType)
                    && (range1.eSensorType != E_SENSOR_TYPE.BAROMETER || range3.eSensorType != E_SENSOR_TYPE.ABSOLUTE)
                    && (range1.eSensorType != E_SENSOR_TYPE.ABSOLUTE || range3.eSensorType != E_SENSOR_TYPE.BAROMETER)
                    || (range1.dPosFS != range3.dPosFS))
                {
                    // Check 2 and 3
                    if ((range2 == null) || (range2 == range3) || (range2.eSensorType != range3.eSensorType)
                        && (range2.eSensorType != E_SENSOR_TYPE.BAROMETER || range3.eSensorType != E_SENSOR_TYPE.ABSOLUTE)
                        && (range2.eSensorType != E_SENSOR_TYPE.ABSOLUTE || range3.eSensorType != E_SENSOR_TYPE.BAROMETER))
                    {
                        // Ranges 2 and 3 cannot be linked when range2 is null, when they are the
                        // same object, or when their types are incompatible. When the types are
                        // compatible but the full scales differ, none of the branches below
                        // assigns a value, so NOT_EQUAL from the start is kept.
                        eCompare = E_RANGE_COMPARE.NOT_EQUAL;
                    }
                    else if (range2.dPosFS == range3.dPosFS)
                    {

                        // Range 2 matches range 3. When range1 and range2 are one object, that
                        // shared range is what matches range 3.
                        if (range1 == range2)
                        {
                            eCompare = E_RANGE_COMPARE.RANGE_1_2_EQUAL_RANGE_3;
                        }
                        else
                        {
                            eCompare = E_RANGE_COMPARE.RANGE_2_EQUAL_RANGE_3;
                        }

                    }
                }
                else if (range1 == range2)
                {
                    // Ranges 1 and 3 match. When range1 and range2 are the same object, the result
                    // reports both as equal to range 3.
                    eCompare = E_RANGE_COMPARE.RANGE_1_2_EQUAL_RANGE_3;
                }
                else
                {
                    // Ranges 1 and 3 match, and range2 is a different object that did not match
                    // range 1.
                    eCompare = E_RANGE_COMPARE.RANGE_1_EQUAL_RANGE_3;
                }
            }
            else
            {
                // Ranges 1 and 2 are distinct objects with compatible types and equal full scales.
                // For example, an ABSOLUTE 2000 and a BAROMETER 2000 land here, and with range3
                // null the result stays RANGE_1_EQUAL_RANGE_2.
                eCompare = E_RANGE_COMPARE.RANGE_1_EQUAL_RANGE_2;

                // This checks object identity only. A range3 that is the same object as range2
                // gives RANGE_1_EQUAL_RANGE_2_3, while one that is the same object as range1 gives
                // RANGE_1_3_EQUAL_RANGE_2.
                if ((range3 == range1) || (range3 == range2))
                {
                    if (range3 == range2)
                    {
                        eCompare = E_RANGE_COMPARE.RANGE_1_EQUAL_RANGE_2_3;
                    }
                    else
                    {
                        eCompare = E_RANGE_COMPARE.RANGE_1_3_EQUAL_RANGE_2;
                    }

                }
                // Account for barometer versus absolute
                else if ((range3 != null) && ((range1.eSensorType == range3.eSensorType) || (range1.eSensorType == E_SENSOR_TYPE.BAROMETER && range3.eSensorType == E_SENSOR_TYPE.ABSOLUTE) || (range1.eSensorType == E_SENSOR_TYPE.ABSOLUTE && range3.eSensorType == E_SENSOR_TYPE.BAROMETER)) && (range1.dPosFS == range3.dPosFS))
                {
                    // All three are distinct, compatible and equal in full scale. A range3 that
                    // fails this test leaves RANGE_1_EQUAL_RANGE_2.
                    eCompare = E_RANGE_COMPARE.ALL_RANGES_EQUAL;
                }
            }
            // Example: range1 and range2 are one ABSOLUTE 2000 object and range3 is another
            // ABSOLUTE 2000. The first test is true because of identity, the 1-3 test is false,
            // range1 == range2, so the result is RANGE_1_2_EQUAL_RANGE_3.
            return (eCompare);
        }


        /// <summary>
        /// Rebuilds the whole barometer table from the file and the live serial numbers, writes
        /// eType into this range's slot, rewrites the file and refreshes the main view. With bMain
        /// it also updates the barometer index through the main view and restarts the unit. Unlike
        /// SaveType, it does not change this instance's own sensor or range type.
        /// </summary>
        public void SaveType_New(E_SENSOR_TYPE eType, bool bMain)
        {
            StreamReader ReadR = null;
            List<string> SensorTextFileList = new List<string>();
            int iRows = 0;
            // These are new placeholder entries, and constructing them zeroes iNumberOfBarometers.
            // Slot 0 stays null to match BarometerArray's layout.
            Range[] TempBarometerArray = { null, new Range(), new Range(), new Range() };
            TempFileData_Tag[] TempDataArray = new TempFileData_Tag[3];
            string strLine = string.Empty;

            // An existing file is merged with the live data. Without a file, only this range gets
            // a table entry.
            if (File.Exists(SensorConfigPath))
            {
                using (ReadR = new StreamReader(SensorConfigPath, System.Text.Encoding.Default))
                {
                    while ((strLine = ReadR.ReadLine()) != null)
                    {
                        SensorTextFileList.Add(strLine);
                        iRows++;
                    }

                    ReadR.Close();
                }

                //Confirm if SenserTextFileList is Previous SensorConfigTable
                for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
                {
                    // Each of the three rows is split into serial, type name and index. A file
                    // with fewer than three rows, a row with fewer than three fields, or a
                    // non-numeric serial or index makes this throw before anything is written.
                    string[] strTemp = SensorTextFileList[(int)eTempRange - 1].Split(','); //TextFile Range is start from 0
                    TempDataArray[(int)eTempRange - 1].SerialNumber = Convert.ToInt32(strTemp[0]);
                    TempDataArray[(int)eTempRange - 1].Type = strTemp[1];
                    TempDataArray[(int)eTempRange - 1].Index = Convert.ToInt32(strTemp[2]);
                }

                strLine = string.Empty;
                for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
                {
                    // A row counts as stale when the live serial differs from the stored one or is
                    // 0. For example, a sensor swapped into SPI2 has a new serial, so that slot is
                    // cleared and its old index is dropped.
                    if ((Program.mMainView.mRange[(int)eTempRange].GetSerialNumber() != TempDataArray[(int)eTempRange - 1].SerialNumber) ||
                        (Program.mMainView.mRange[(int)eTempRange].GetSerialNumber() == 0))
                    {
                        TempBarometerArray[(int)eTempRange].iSerialNumber = 0;
                        TempBarometerArray[(int)eTempRange].iBarometerIndex = -1;
                        TempBarometerArray[(int)eTempRange].eSensorType = E_SENSOR_TYPE.NONE;
                    }
                    else
                    {
                        TempBarometerArray[(int)eTempRange].iSerialNumber = Program.mMainView.mRange[(int)eTempRange].GetSerialNumber();
                        TempBarometerArray[(int)eTempRange].iBarometerIndex = TempDataArray[(int)eTempRange - 1].Index;

                        // The stored type name is matched against the enum names, the same text
                        // the rewrite below produces with ToString.
                        if (TempDataArray[(int)eTempRange - 1].Type == E_SENSOR_TYPE.ABSOLUTE.ToString())
                        {
                            TempBarometerArray[(int)eTempRange].eSensorType = E_SENSOR_TYPE.ABSOLUTE;
                        }
                        else if (TempDataArray[(int)eTempRange - 1].Type == E_SENSOR_TYPE.BAROMETER.ToString())
                        {
                            TempBarometerArray[(int)eTempRange].eSensorType = E_SENSOR_TYPE.BAROMETER;
                        }
                        else if (TempDataArray[(int)eTempRange - 1].Type == E_SENSOR_TYPE.BAROMETER1300.ToString())
                        {
                            TempBarometerArray[(int)eTempRange].eSensorType = E_SENSOR_TYPE.BAROMETER1300;
                        }
                        else if (TempDataArray[(int)eTempRange - 1].Type == E_SENSOR_TYPE.BAROMETER2600.ToString())
                        {
                            TempBarometerArray[(int)eTempRange].eSensorType = E_SENSOR_TYPE.BAROMETER2600;
                        }
                        else if (TempDataArray[(int)eTempRange - 1].Type == E_SENSOR_TYPE.GAUGE.ToString())
                        {
                            TempBarometerArray[(int)eTempRange].eSensorType = E_SENSOR_TYPE.GAUGE;
                        }
                        else
                        {
                            // An unrecognized type name is treated like a stale row: the serial is
                            // kept, but the index is -1 and the type is NONE.
                            TempBarometerArray[(int)eTempRange].iBarometerIndex = -1;
                            TempBarometerArray[(int)eTempRange].eSensorType = E_SENSOR_TYPE.NONE;
                        }
                    }
                }


                // This range's own slot always takes its live serial and the requested type,
                // whatever its stored row held.
                TempBarometerArray[(int)eRangeIndex].iSerialNumber = Program.mMainView.mRange[(int)eRangeIndex].GetSerialNumber();
                TempBarometerArray[(int)eRangeIndex].eSensorType = eType;

                // The index becomes the number of slots now holding eType, minus one. This slot is
                // already counted, so the result is at least 0. For example, if SPI1 is already
                // BAROMETER and SPI3 is being set to BAROMETER, the count is 2 and SPI3 gets index
                // 1.
                int BaroranIndex = -1;
                for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
                {
                    if (TempBarometerArray[(int)eTempRange].eSensorType == eType)
                    {
                        BaroranIndex++;
                    }
                }
                TempBarometerArray[(int)eRangeIndex].iBarometerIndex = BaroranIndex;
            }
            else
            {
                // No file yet, only this range is known
                for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
                {
                    // With no file, every slot starts cleared, and only this range gets a serial,
                    // its type and index 0.
                    TempBarometerArray[(int)eTempRange].iBarometerIndex = -1;
                    TempBarometerArray[(int)eTempRange].iSerialNumber = 0;
                    TempBarometerArray[(int)eTempRange].eSensorType = E_SENSOR_TYPE.NONE;
                }
                TempBarometerArray[(int)eRangeIndex].iSerialNumber = Program.mMainView.mRange[(int)eRangeIndex].GetSerialNumber();
                TempBarometerArray[(int)eRangeIndex].eSensorType = eType;
                TempBarometerArray[(int)eRangeIndex].iBarometerIndex = 0;
            }
            // The whole array is replaced, so any live range that CheckForTerpsAbsolute had stored
            // in a slot is no longer referenced by the table.
            BarometerArray = TempBarometerArray;

            SensorTextFileList.Clear();
            // The barometer count is rebuilt here from scratch. Only slots with an index of 0 or
            // more and the BAROMETER type are counted.
            iNumberOfBarometers = 0;

            // Rewrite to file
            for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
            {
                // Rows are written in slot order, so row position (int)slot - 1 matches what the
                // read above expects.
                SensorTextFileList.Add(BarometerArray[(int)eTempRange].iSerialNumber.ToString() + "," + BarometerArray[(int)eTempRange].eSensorType.ToString() + "," + BarometerArray[(int)eTempRange].iBarometerIndex.ToString());
                if (BarometerArray[(int)eTempRange].iBarometerIndex >= 0 && BarometerArray[(int)eTempRange].eSensorType == E_SENSOR_TYPE.BAROMETER)
                    IncNoOfBarometers();
            }

            // The sort and the units-label refresh run before the new file is written, using the
            // BarometerArray that was just replaced.
            Program.mMainView.SortRanges();

            // Change barometer menu name if required
            Program.mMainView.mTaskView.SetUnitsLabelTag();

            // CreateText truncates any existing file. If writing fails part way, the file can be
            // left shorter than the three rows the next load requires.
            StreamWriter objStreamWriter = System.IO.File.CreateText(SensorConfigPath);
            foreach (string s in SensorTextFileList)
            {
                objStreamWriter.WriteLine(s);
            }
            objStreamWriter.Close();

            // Only main saves apply the barometer index through the main view, and they are called
            // after the file has been rewritten.
            if (bMain)
            {
                // Update Barometer Index
                {
                    if (Program.mMainView.BaroSerialNumber > 0)
                    {
                        Program.mMainView.SetBarometerIndexInFile(Program.mMainView.BaroSerialNumber);
                        // Resetting to -1 makes the next main save take the
                        // ReOrganizeBarometerIndexInFile branch unless a new serial number is set
                        // before then.
                        Program.mMainView.BaroSerialNumber = -1;
                    }
                    else
                    {
                        Program.mMainView.ReOrganizeBarometerIndexInFile();
                    }
                }
                // A main save restarts the unit unconditionally, unlike SaveType, which restarts
                // only when a primary index changed.
                RebootUnit();
            }
        }

        /// <summary>
        /// Shows a wait message with no buttons and then starts the timer. The power-state call
        /// happens later, in Reboot, when the timer ticks 3000 ms afterwards on the UI message
        /// loop.
        /// </summary>
        public void RebootUnit()
        {
            // Start a message to tell user, unit is restarting
            MessageBoxExLib.MessageBoxArgs Args = new MessageBoxExLib.MessageBoxArgs("ID_PLEASE_WAIT", "ID_INSTRUMENT_RESTARTING",
                    MessageBoxExLib.MessageBoxExButtons.None,
                    MessageBoxExLib.MessageBoxExIcon.Wait,
                    0,
                    MessageBoxExLib.TimeoutResult.Timeout,
                    null,
                    false);
            // The message box is raised first so that the wait text is already on screen while the
            // timer counts down.
            Program.mMessageBoxControl.OnEventMessageBox(Args);
            RebootTimer.Enabled = true;
        }

        /// <summary>
        /// Changes this range to a barometer or back to a true range, renumbers the barometer
        /// indices of the other slots, rewrites the config file and refreshes the main view. It
        /// restarts only when index 0 was assigned or taken away. Unlike SaveType_New, it edits
        /// BarometerArray in place rather than replacing it.
        /// </summary>
        public void SaveType(E_SENSOR_TYPE eType, bool bMain)
        {
            int iRows = 0;
            string strLine;
            List<SensorConfig> SensorList = new List<SensorConfig>();
            List<string> SensorTextFileList = new List<string>();
            string[] TableLines;
            int iTempSerialNumber = 0;
            int iTempIndex = 0;
            bool bRestartInstrument = false;
            bool bSerialNumberFound = true;

            int iNewBarometerIndex = -1;

            // A main save, or a save made while no barometers are counted, claims index 0.
            // Otherwise a new barometer asks GetAvailableBarometerIndex, and a non-barometer keeps
            // -1.
            if (GetNoOfBarometers() == 0 || bMain)
            {
                iNewBarometerIndex = 0;
            }
            else
            {
                // Must be using a Barometer
                if (eType == E_SENSOR_TYPE.BAROMETER)
                {
                    iNewBarometerIndex = GetAvailableBarometerIndex();
                }
            }

            // Database has been added. Update its entry
            if (File.Exists(SensorConfigPath))
            {
                // The file text is read, but only this range's own row is parsed. The other slots
                // take their serial numbers from the live ranges.
                using (StreamReader ReadR = new StreamReader(SensorConfigPath, System.Text.Encoding.Default))
                {
                    while ((strLine = ReadR.ReadLine()) != null)
                    {
                        SensorTextFileList.Add(strLine);
                        iRows++;
                    }

                    ReadR.Close();

                    // Update yourself
                    for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
                    {
                        // The other slots' serial numbers are refreshed from the live ranges so
                        // that the file rewritten below carries the current sensors. Their types
                        // and indices are kept as they are.
                        if (eTempRange != eRangeIndex)
                        {
                            BarometerArray[(int)eTempRange].iSerialNumber = Program.mMainView.mRange[(int)eTempRange].GetSerialNumber();
                        }
                    }

                    // This range's row sits at eRangeIndex - 1. A file with too few rows makes
                    // this throw.
                    TableLines = SensorTextFileList[(int)eRangeIndex - 1].Split(',');

                    if (TableLines[0] != null)
                    {
                        iTempSerialNumber = Convert.ToInt32(TableLines[0]);
                        // When the stored serial matches this sensor, the index worked out above
                        // is used. Otherwise a different sensor was in this slot, and its stored
                        // index is used, unless that index is -1.
                        if (iTempSerialNumber == iSerialNumber)
                        {
                            iTempIndex = iNewBarometerIndex;
                        }
                        else
                        {
                            if (TableLines[2] != null)
                            {
                                iTempIndex = Convert.ToInt32(TableLines[2]);
                                // A stored index of -1 for a different sensor marks this as a new
                                // barometer in a slot with no index, which sends it to the
                                // max-plus-one branch below.
                                if (iTempIndex == -1)
                                {
                                    bSerialNumberFound = false;
                                }
                            }
                            else
                            {
                                bSerialNumberFound = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // No database restore to previous state
                for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
                {
                    // With no file, the other slots are reset to unlinked ABSOLUTE entries that
                    // carry their live serial numbers.
                    if (eTempRange != eRangeIndex)
                    {
                        BarometerArray[(int)eTempRange].iBarometerIndex = -1;
                        BarometerArray[(int)eTempRange].iSerialNumber = Program.mMainView.mRange[(int)eTempRange].GetSerialNumber();
                        BarometerArray[(int)eTempRange].eSensorType = E_SENSOR_TYPE.ABSOLUTE;
                    }
                }

            }

            // Update entry
            if (eType == E_SENSOR_TYPE.BAROMETER)
            {
                // Both the instance and its table entry become BAROMETER, because GetSensorType
                // and the file rewrite read from different places.
                eSensorType = eType;
                eRangeType = E_RANGE_TYPE.BAROMETER;
                BarometerArray[(int)eRangeIndex].eSensorType = eType;

                // Claiming index 0 moves every other linked slot up in slot order. For example, if
                // SPI1 had 0, SPI3 had 1 and SPI2 becomes the main barometer, the result is SPI2
                // 0, SPI1 1 and SPI3 2, followed by a restart.
                if (iNewBarometerIndex == 0)
                {
                    BarometerArray[(int)eRangeIndex].iBarometerIndex = iNewBarometerIndex;
                    int iCntr = 0;
                    for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
                    {

                        if ((BarometerArray[(int)eTempRange].iBarometerIndex != -1) && (eTempRange != eRangeIndex))
                        {
                            iCntr++;
                            BarometerArray[(int)eTempRange].iBarometerIndex = iCntr;
                        }

                    }
                    bRestartInstrument = true;
                }
                else if (bSerialNumberFound)// new barometer in that location
                {
                    // When this slot held index 0, the other BAROMETER slots are renumbered from 0
                    // in slot order, so the first of them becomes index 0.
                    if (BarometerArray[(int)eRangeIndex].iBarometerIndex == 0)
                    {//if  the primary is being substituted shuffle the deck.

                        int iCntr1 = 0;
                        for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
                        {
                            if ((BarometerArray[(int)eTempRange].iBarometerIndex != -1) && (eTempRange != eRangeIndex) && (BarometerArray[(int)eTempRange].eSensorType == E_SENSOR_TYPE.BAROMETER))
                            {
                                BarometerArray[(int)eTempRange].iBarometerIndex = iCntr1++;
                            }

                        }
                        bRestartInstrument = true;
                    }

                    // This range then takes the index resolved from the file, overwriting the 0
                    // that was just given up.
                    BarometerArray[(int)eRangeIndex].iBarometerIndex = iTempIndex;

                }
                else //found new baro, but it is not the primary
                {
                    // The index becomes one above the highest index held by the other slots, or 1
                    // when none holds more than 0. For example, with others at 0 and 1, this range
                    // gets 2.
                    int iMaxIndex = 0;
                    for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
                    {
                        if ((eTempRange != eRangeIndex) && (BarometerArray[(int)eTempRange].iBarometerIndex > iMaxIndex))
                            iMaxIndex = BarometerArray[(int)eTempRange].iBarometerIndex;
                    }
                    BarometerArray[(int)eRangeIndex].iBarometerIndex = iMaxIndex + 1;
                }
                // Once a range becomes a barometer, any pseudo range built on it is shut down.
                ShutDownPseudoRange(eRangeIndex);
            }
            else
            {
                eSensorType = eType;
                eRangeType = E_RANGE_TYPE.TRUE_RANGE;
                // The table entry is written as ABSOLUTE whatever eType is, while the instance
                // keeps eType itself.
                BarometerArray[(int)eRangeIndex].eSensorType = E_SENSOR_TYPE.ABSOLUTE;

                // Losing index 0 renumbers the remaining BAROMETER slots from 0, clears this
                // slot's index and restarts.
                if (BarometerArray[(int)eRangeIndex].iBarometerIndex == 0)
                {
                    int iIndex1 = 0;
                    for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
                    {
                        if ((BarometerArray[(int)eTempRange].iBarometerIndex != -1) && (eTempRange != eRangeIndex) && (BarometerArray[(int)eTempRange].eSensorType == E_SENSOR_TYPE.BAROMETER))
                        {
                            BarometerArray[(int)eTempRange].iBarometerIndex = iIndex1++;
                        }

                    }
                    BarometerArray[(int)eRangeIndex].iBarometerIndex = -1;
                    bRestartInstrument = true;
                }
                // restore old index
                // that means the linking is disabled.
                else if ((BarometerArray[(int)eRangeIndex].iBarometerIndex == 1))
                {
                    // The barometer holding index 2 moves down to 1 to fill the gap. The null
                    // check covers the fallback entry that GetBarometer returns when no slot holds
                    // 2.
                    if (GetBarometer(2) != null)
                    {
                        if (GetBarometer(2).GetBarometerIndex() != -1)
                        {
                            GetBarometer(2).iBarometerIndex = 1;
                        }
                    }
                    BarometerArray[(int)eRangeIndex].iBarometerIndex = -1;
                    //  is present, why not return it to the mix
                    if (Range.GetBarometerAvailability() == E_AVAILABILITY.PRESENT)
                    {
                        // The range is added back as a pseudo range only while a barometer is
                        // reported present.
                        Program.mMainView.AddPseudoRange(eRangeIndex);
                    }

                }
                else
                {
                    // Any other index, including -1, is simply cleared.
                    BarometerArray[(int)eRangeIndex].iBarometerIndex = -1;
                }
            }

            SensorTextFileList.Clear();
            iNumberOfBarometers = 0;

            // Rewrite to file
            for (E_RANGE eTempRange = E_RANGE.RANGE_SPI1; eTempRange <= E_RANGE.RANGE_SPI3; eTempRange++)
            {
                SensorTextFileList.Add(BarometerArray[(int)eTempRange].iSerialNumber.ToString() + "," + BarometerArray[(int)eTempRange].eSensorType.ToString() + "," + BarometerArray[(int)eTempRange].iBarometerIndex.ToString());
                // Unlike SaveType_New, this count includes every slot with an index of 0 or more,
                // whatever its type.
                if (BarometerArray[(int)eTempRange].iBarometerIndex >= 0)
                    IncNoOfBarometers();
            }

            Program.mMainView.SortRanges();

            // Change barometer menu name if required
            Program.mMainView.mTaskView.SetUnitsLabelTag();

            StreamWriter objStreamWriter = System.IO.File.CreateText(SensorConfigPath);
            foreach (string s in SensorTextFileList)
            {

                objStreamWriter.WriteLine(s);
            }
            objStreamWriter.Close();

            // Only a change to index 0 restarts the unit. Other index changes just rewrite the
            // file.
            if (bRestartInstrument)
            {
                RebootUnit();
            }
        }

        /// <summary>
        /// Tick handler for RebootTimer. It passes the fixed power-state flag to the platform
        /// library call.
        /// </summary>
        private void Reboot(object sender, EventArgs e)
        {
            DMainView.DLL.SetSystemPowerState(null, 0x00800000, 0);

            return;
        }

        // Will search for the pseudo range selected and the remove it
        private void ShutDownPseudoRange(E_RANGE eStopRange)
        {
            // Shuts down the pseudo range built on eStopRange. The pseudo slots are searched in
            // order, and only the first match is removed.
            E_RANGE eRange = E_RANGE.RANGE_NULL;
            E_SENSOR_TYPE eLType = E_SENSOR_TYPE.NONE;

            // Search for it
            for (E_RANGE eTempRange = E_RANGE.RANGE_PSEUDO_ABS_1; eTempRange <= E_RANGE.RANGE_PSEUDO_GAU_3; eTempRange++)
            {
                // A pseudo range matches when its source range equals eStopRange. Its sensor type
                // is recorded so that the right pseudo counter is decremented.
                if (Program.mMainView.mRange[(int)eTempRange].GetPseudoRange() == eStopRange)
                {
                    // Found one
                    eRange = eTempRange;
                    eLType = Program.mMainView.mRange[(int)eTempRange].GetSensorType();
                    break;
                }
            }
            // When no pseudo range matches, nothing is shut down and no counter changes.
            if (eRange != E_RANGE.RANGE_NULL)
            {
                // Remove it
                DMainView.DLL.DPIShutdownFunction((int)eRange);

                // Make sure no one is using it
                if (Program.MyInstrument.GetStatusRange() == eRange)
                {
                    // The instrument's status, current and function ranges are cleared wherever
                    // they point at the removed range, so no later reading uses a function that no
                    // longer exists.
                    Program.MyInstrument.SetStatusRange(E_RANGE.RANGE_NULL);
                }
                if (Program.MyInstrument.GetRange() == eRange)
                {
                    Program.MyInstrument.SetRange(E_RANGE.RANGE_NULL);
                }
                if (Program.MyInstrument.GetFunctionRange() == eRange)
                {
                    Program.MyInstrument.SetFunctionRange(E_RANGE.RANGE_NULL);
                }

                // Adjust the number of ranges
                DecNoOfRanges();
                // The type recorded during the search decides which pseudo counter drops.
                DecNoOfPseudoRanges(eLType);
            }
        }

        /// <summary>
        /// Availability and the barometer's range are set together, and GetBarometricReading then
        /// reads from that range.
        /// </summary>
        public static void SetBarometerAvailable(E_AVAILABILITY eAvailable, E_RANGE eBaroFunction)
        {
            eBarometerAvailable = eAvailable;
            eBaroRange = eBaroFunction;

        }

        public static E_RANGE GetBarometerRange()
        {
            return (eBaroRange);

        }

        public static E_AVAILABILITY GetBarometerAvailability()
        {
            return eBarometerAvailable;
        }

        public static E_AVAILABILITY GetGaugeAvailability()
        {
            return eGaugeAvailable;
        }

        public static E_AVAILABILITY GetRptAvailability()
        {
            return eRptAvailable;
        }

        /// <summary>
        /// Sets the gauge flag and range as a pair. SetGaugeRange below changes only the range.
        /// </summary>
        public static void SetGaugeAvailable(E_AVAILABILITY eAvailable, E_RANGE GaugeRange)
        {
            eGaugeAvailable = eAvailable;
            eGaugeRange = GaugeRange;

        }

        public static E_RANGE GetGaugeRange()
        {
            return (eGaugeRange);

        }

        public static void SetGaugeRange(E_RANGE eRange)
        {
            eGaugeRange = eRange;
        }

        public void SetReading(double ldReading)
        {
            dReading = ldReading;
        }

        public double GetReading()
        {
            return (dReading);
        }


        /// <summary>
        /// This function will return the reference value for the sensor.
        /// </summary>
        /// <returns></returns>
        public double GetSensorReading()
        {
            // Reads the current value for eRangeIndex from the library, passing 0 as the second
            // argument. If the call leaves the ref argument unwritten, 0 is returned.
            double dRetVal = 0;
            DMainView.DLL.DPIGetImmediateReading((int)eRangeIndex, 0, ref dRetVal);
            return dRetVal;
        }

        /// <summary>
        /// This function will return the reference value for the barometer sensor.
        /// </summary>
        /// <returns></returns>
        public static double GetBarometricReading()
        {
            // Same as GetSensorReading, but for the shared barometer range.
            double dRetVal = 0;
            DMainView.DLL.DPIGetImmediateReading((int)eBaroRange,  0, ref dRetVal);
            return dRetVal;
        }

        public void SetPosFS(double ldPosFS)
        {
            dPosFS = ldPosFS;
        }
        /// <summary>
        /// Used to return dPosFS
        /// This is used to for processes that need all the decimal places.
        /// </summary>
        /// <returns></returns>
        public double GetTruePosFS()
        {
            return dPosFS;
        }

        /// <summary>
        /// Returns the stored mbar full scale unless a RangesTable row matches. In that case it
        /// returns the row's FS for the current area of use, converted to mbar. For example, with a
        /// matched row and the North America area, the USA column's FS and units are converted.
        /// </summary>
        public double GetPosFS()
        {
            double lRetVal = dPosFS;
            GetTableIndex();
            if (range_found)
            {
                // Europe, Asia and rest-of-world share the Europe column. Any other area value
                // leaves the stored dPosFS.
                switch (Program.MyInstrument.GetAreaOfUse())
                {
                    case Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA:
                        lRetVal = Program.MyInstrument.ConvertUnits(Program.mMainView.RangesTable[range_table_index].USA.FS, Program.mMainView.RangesTable[range_table_index].USA.units, "mbar");
                        break;
                    case Instrument.E_AREA_OF_USE.AREA_JAPAN:
                        lRetVal = Program.MyInstrument.ConvertUnits(Program.mMainView.RangesTable[range_table_index].Japan.FS, Program.mMainView.RangesTable[range_table_index].Japan.units, "mbar");
                        break;
                    case Instrument.E_AREA_OF_USE.AREA_EUROPE:
                    case Instrument.E_AREA_OF_USE.AREA_ASIA:
                    case Instrument.E_AREA_OF_USE.AREA_ROW:
                        lRetVal = Program.MyInstrument.ConvertUnits(Program.mMainView.RangesTable[range_table_index].Europe.FS, Program.mMainView.RangesTable[range_table_index].Europe.units, "mbar");
                        break;
                }
            }
            return (lRetVal);
        }

        public void SetNegFS(double ldNegFS)
        {
            dNegFS = ldNegFS;

        }

        public double GetNegFS()
        {
            return (dNegFS);
        }

        /// <summary>
        /// The byte is cast straight to the enum with no range check. A gauge or sealed-gauge type
        /// also latches gauge availability.
        /// </summary>
        public void SetSensorType(byte SensorType)
        {
            eSensorType = (E_SENSOR_TYPE)SensorType;
            if (eSensorType == E_SENSOR_TYPE.GAUGE || eSensorType == E_SENSOR_TYPE.SEALED_GAUGE)
            {
                eGaugeAvailable = E_AVAILABILITY.PRESENT;
            }

        }

        public void SetSensorFormatType(byte TransType)
        {
            eSensorFormatType = (eSensorFormatTypes)TransType;
            // RPT and TERPS both count as RPT for IsRPT and for the RPT availability flag.
            bRPT = (eSensorFormatType == eSensorFormatTypes.SENSOR_FORMAT_RPT ||eSensorFormatType == eSensorFormatTypes.SENSOR_FORMAT_TERPS) ? true : false;
        }

        /// <summary>
        /// Type and format are applied only while the range is not linked as a barometer (index
        /// -1). This keeps a barometer from being re-typed by a later sensor report.
        /// </summary>
        public void SetSensorType(byte SensorType, Byte TransType)
        {
            if (iBarometerIndex == -1)
            {
                eSensorType = (E_SENSOR_TYPE)SensorType;
                SetSensorFormatType(TransType);
                eRptAvailable = (bRPT) ? E_AVAILABILITY.PRESENT : eRptAvailable;

                if (eSensorType == E_SENSOR_TYPE.GAUGE || eSensorType == E_SENSOR_TYPE.SEALED_GAUGE)
                {
                    eGaugeAvailable = E_AVAILABILITY.PRESENT;
                }

                // Only the BAROMETER type gives a BAROMETER range type. Every other type, pseudo
                // ones included, gives TRUE_RANGE here.
                eRangeType = (eSensorType == E_SENSOR_TYPE.BAROMETER) ? E_RANGE_TYPE.BAROMETER : E_RANGE_TYPE.TRUE_RANGE;
            }

        }

        public E_SENSOR_TYPE GetSensorType()
        {
            return (eSensorType);

        }

        public eSensorFormatTypes GetSensorFormatType()
        {
            return (eSensorFormatType);
        }

        public E_RANGE_TYPE GetRangeType()
        {
            return (eRangeType);
        }

        public void SetRangeType(E_RANGE_TYPE eType)
        {
            eRangeType = eType;

        }
        public void SetSerialNumber(int iSerialNo)
        {
            iSerialNumber = iSerialNo;
        }
        public int GetSerialNumber()
        {
            return (iSerialNumber);
        }

        public void SetManufGrade(string Grade)
        {
            sGrade = Grade;
        }

        /// <summary>
        /// The stored grade is decoded on every call. GetManufGrade also relabels grades for slots
        /// beyond RANGE_SPI3, whereas GetValidGrade returns them as stored.
        /// </summary>
        public string GetManufGrade()
        {
            return (this.DecodeManufactureGrade(sGrade, eSensorType, eSensorFormatType));
        }
        /// <summary>
        /// This function will return quality of the sensor.
        /// Ex: IRS3,IPS1,IDOSS
        /// </summary>
        /// <returns></returns>
        public string GetValidGrade()
        {
            return (this.DecodeValidManufactureGrade(sGrade, eSensorType, eSensorFormatType));
        }

        public void SetBrandName(string Name)
        {
            sName = Name;
        }

        public string GetBrandName()
        {
            return (sName);
        }


        /// <summary>
        /// Setting a source range also marks this as a pseudo range. Nothing here clears either
        /// value again.
        /// </summary>
        public void SetPseudoFunctionType(E_RANGE PseudoFunction)
        {
            ePseudoFunctionType = PseudoFunction;
            eRangeType = E_RANGE_TYPE.PSEUDO_RANGE;
        }


        public E_RANGE GetPseudoRange()
        {
            return (ePseudoFunctionType);
        }

        /// <summary>
        /// Despite its name, this returns the source range rather than a bool. RANGE_NULL means the
        /// range is not a pseudo range.
        /// </summary>
        public E_RANGE IsPseudoRange()
        {
            return (ePseudoFunctionType);
        }
        public bool IsRPT()
        {
            return (bRPT);
        }
        public string GetSensorTypeString()
        {
            // The enum value is used directly as an index into SensorTypeString.
            return (SensorTypeString[(int)eSensorType]);
        }
        /// <summary>
        /// This function will return string value for the senssor type.
        /// </summary>
        /// <param name="PesudoHashFlagIn"></param>
        /// <returns></returns>
        public string GetSensorTypeString(int PesudoHashFlagIn)
        {
            // Only the two pseudo tags can lose their first character. For example, with a flag of
            // 1 the "#a" entry becomes "a", and with a flag of 0 it stays "#a".
            String TempString = string.Empty;
            TempString = this.GetSensorTypeString();
            if (TempString == Range.SensorTypeString[(int)E_SENSOR_TYPE.PSEUDO_ABSOLUTE] || TempString == Range.SensorTypeString[(int)E_SENSOR_TYPE.PSEUDO_GAUGE])
            {
                if (PesudoHashFlagIn == 1)
                {/// remove the first character (#)
                    TempString = TempString.Remove(0, 1);
                }
            }
            return TempString;
        }

        /// <summary>
        /// This function will set whether sensor is attached to a particular slot or not.
        /// </summary>
        /// <param name="lbConnected"></param>
        public void SetSensorConnected(bool lbConnected)
        {
            bConnected = lbConnected;
        }

        /// <summary>
        /// This function will return whether sensor is connected or not.
        /// </summary>
        /// <returns></returns>
        public bool GetSensorConnected()
        {
            return (bConnected);
        }

        public int GetMenuIndex()
        {
            return (iMenuIndex);
        }

        public void SetMenuIndex(int MenuIndex)
        {
            iMenuIndex = MenuIndex;
        }

        private string DecodeManufactureGrade(string sGrade, E_SENSOR_TYPE eSensorType, eSensorFormatTypes SensorFormatTypes)
        {
            // The parameters shadow the fields of the same names, but eRangeIndex is the field.
            // Codes that the switches do not cover become empty, and a format other than PRT, RPT
            // or TERPS returns the grade unchanged.
            string decodedValue = sGrade;
            // SPI slots decode the numeric code. Slots beyond RANGE_SPI3 map the "IDOS" grade text
            // instead.
            if (eRangeIndex <= E_RANGE.RANGE_SPI3)
            {
                if (SensorFormatTypes == eSensorFormatTypes.SENSOR_FORMAT_PRT)
                {
                    // For PRT, "02" maps to "IPS2", "03" to "IPS1" and "04" to "IPS0", while "01"
                    // maps to "IPS??".
                    switch (sGrade)
                    {
                        case "01":
                            decodedValue = "IPS??";
                            break;
                        case "02":
                            decodedValue = "IPS2";
                            break;
                        case "03":
                            decodedValue = "IPS1";
                            break;
                        case "04":
                            decodedValue = "IPS0";
                            break;
                        default:
                            decodedValue = string.Empty;
                            break;
                    }
                }

                else if (SensorFormatTypes == eSensorFormatTypes.SENSOR_FORMAT_RPT)
                {
                    // RPT uses only three codes: "01" to "03" map to "IRS2", "IRS1" and "IRS0".
                    switch (sGrade)
                    {
                        case "01":
                            decodedValue = "IRS2";
                            break;
                        case "02":
                            decodedValue = "IRS1";
                            break;
                        case "03":
                            decodedValue = "IRS0";
                            break;
                        default:
                            decodedValue = string.Empty;
                            break;

                    }
                }
                else if (SensorFormatTypes == eSensorFormatTypes.SENSOR_FORMAT_TERPS)
                {
                    // The TERPS mapping depends on the sensor type. For a BAROMETER, "04" gives
                    // "IRS0" and "03" gives "IRS??". Any other TERPS type not handled below keeps
                    // the raw code.
                    if (eSensorType == E_SENSOR_TYPE.BAROMETER)
                    {
                        switch (sGrade)
                        {
                            case "01":
                                decodedValue = "IRS2";
                                break;
                            case "02":
                                decodedValue = "IRS1";
                                break;
                            case "04":
                                decodedValue = "IRS0";
                                break;
                            case "03":
                                decodedValue = "IRS??";
                                break;
                            default:
                                decodedValue = string.Empty;
                                break;
                        }
                    }
                    // For the 1300 and 2600 barometer types, "03" gives "IRS1" and "02" gives
                    // "IRS??".
                    if (eSensorType == E_SENSOR_TYPE.BAROMETER1300 || eSensorType == E_SENSOR_TYPE.BAROMETER2600)
                    {
                        switch (sGrade)
                        {
                            case "01":
                                decodedValue = "IRS2";
                                break;
                            case "02":
                                decodedValue = "IRS??";
                                break;
                            case "03":
                                decodedValue = "IRS1";
                                break;
                            case "04":
                                decodedValue = "IRS0";
                                break;
                            default:
                                decodedValue = string.Empty;
                                break;
                        }
                    }
                    // The absolute TERPS type uses four grades, starting with "IRS3" for "01".
                    if (eSensorType == E_SENSOR_TYPE.ABSOLUTE)
                    {
                        switch (sGrade)
                        {
                            case "01":
                                decodedValue = "IRS3";
                                break;
                            case "02":
                                decodedValue = "IRS2";
                                break;
                            case "03":
                                decodedValue = "IRS1";
                                break;
                            case "04":
                                decodedValue = "IRS0";
                                break;
                            default:
                                decodedValue = string.Empty;
                                break;
                        }

                    }
                }
            }
            else
            {
                // Slots beyond the SPI range map "IDOS B" to "IDOS S" and "IDOS A" to "IDOS P".
                // Any other text becomes the localized external prefix followed by " IDOS".
                string sStr1 = "IDOS B";
                string sStr2 = "IDOS A";
                if (decodedValue.Equals(sStr1))
                {
                    decodedValue = "IDOS S";
                }
                else if (decodedValue.Equals(sStr2))
                {
                    decodedValue = "IDOS P";
                }
                else
                {
                    decodedValue = Program.mMainView.mGeneral.TEXT("ID_EXT") + " IDOS";
                }
            }
            return decodedValue;
        }
        /// <summary>
        /// This function will return quality of the sensor.
        /// Ex: IRS3,IPS1,IDOSS
        /// </summary>
        /// <param name="sGrade"></param>
        /// <param name="eSensorType"></param>
        /// <param name="SensorFormatTypes"></param>
        /// <returns></returns>
        private string DecodeValidManufactureGrade(string sGrade, E_SENSOR_TYPE eSensorType, eSensorFormatTypes SensorFormatTypes)
        {
            string decodedValue = sGrade;
            // The SPI decoding is identical to DecodeManufactureGrade. The difference is that
            // slots beyond RANGE_SPI3 return their grade text unchanged.
            if (eRangeIndex <= E_RANGE.RANGE_SPI3)
            {
                if (SensorFormatTypes == eSensorFormatTypes.SENSOR_FORMAT_PRT)
                {
                    switch (sGrade)
                    {
                        case "01":
                            decodedValue = "IPS??";
                            break;
                        case "02":
                            decodedValue = "IPS2";
                            break;
                        case "03":
                            decodedValue = "IPS1";
                            break;
                        case "04":
                            decodedValue = "IPS0";
                            break;
                        default:
                            decodedValue = string.Empty;
                            break;
                    }
                }

                else if (SensorFormatTypes == eSensorFormatTypes.SENSOR_FORMAT_RPT)
                {
                    switch (sGrade)
                    {
                        case "01":
                            decodedValue = "IRS2";
                            break;
                        case "02":
                            decodedValue = "IRS1";
                            break;
                        case "03":
                            decodedValue = "IRS0";
                            break;
                        default:
                            decodedValue = string.Empty;
                            break;

                    }
                }
                else if (SensorFormatTypes == eSensorFormatTypes.SENSOR_FORMAT_TERPS)
                {
                    if (eSensorType == E_SENSOR_TYPE.BAROMETER)
                    {
                        switch (sGrade)
                        {
                            case "01":
                                decodedValue = "IRS2";
                                break;
                            case "02":
                                decodedValue = "IRS1";
                                break;
                            case "04":
                                decodedValue = "IRS0";
                                break;
                            case "03":
                                decodedValue = "IRS??";
                                break;
                            default:
                                decodedValue = string.Empty;
                                break;
                        }
                    }
                    if (eSensorType == E_SENSOR_TYPE.BAROMETER1300 || eSensorType == E_SENSOR_TYPE.BAROMETER2600)
                    {
                        switch (sGrade)
                        {
                            case "01":
                                decodedValue = "IRS2";
                                break;
                            case "02":
                                decodedValue = "IRS??";
                                break;
                            case "03":
                                decodedValue = "IRS1";
                                break;
                            case "04":
                                decodedValue = "IRS0";
                                break;
                            default:
                                decodedValue = string.Empty;
                                break;
                        }
                    }
                    if (eSensorType == E_SENSOR_TYPE.ABSOLUTE)
                    {
                        switch (sGrade)
                        {
                            case "01":
                                decodedValue = "IRS3";
                                break;
                            case "02":
                                decodedValue = "IRS2";
                                break;
                            case "03":
                                decodedValue = "IRS1";
                                break;
                            case "04":
                                decodedValue = "IRS0";
                                break;
                            default:
                                decodedValue = string.Empty;
                                break;
                        }

                    }
                }
            }
            return decodedValue;
        }
        /// <summary>
        /// Builds the full-scale label shown for this range: the FS value, units, type tag and an
        /// external suffix, or the barometer label with its index.
        /// </summary>
        public string GetSensorPrime()
        {
            String RetValue = string.Empty;
            string sUnitsFS = string.Empty;
            string pFSString = string.Empty;
            string pSensorType = string.Empty;
            string strGaugeName = string.Empty;

            GetTableIndex();
            int PesudoHashFlag = 0;

            // The pseudo "#" is dropped only when all four interfaces have their pseudo-hash tag
            // set to 1. If any one is not 1, the tag keeps its "#".
            if (Program.MyInstrument.GetIEEE488PseudoHashTag() == 1 &&
              Program.MyInstrument.GetRS232PseudoHashTag() == 1 &&
              Program.MyInstrument.GetEthernetPseudoHashTag() == 1 &&
              Program.MyInstrument.GetUSBPseudoHashTag() == 1)
            {
                //Copy #a,#g to a,g :AutoSave Settings
                PesudoHashFlag = 1;
            }
            // A matched row supplies the FS text and units for the area of use. Area values not
            // listed leave all three strings empty.
            if (range_found)
            {
                switch (Program.MyInstrument.GetAreaOfUse())
                {
                    case Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA:
                        pFSString = Program.mMainView.RangesTable[range_table_index].USA.FS.ToString();
                        pSensorType = this.GetSensorTypeString(PesudoHashFlag);
                        sUnitsFS = Program.mMainView.RangesTable[range_table_index].USA.units;
                        break;
                    case Instrument.E_AREA_OF_USE.AREA_JAPAN:
                        pFSString = Program.mMainView.RangesTable[range_table_index].Japan.FS.ToString();
                        pSensorType = this.GetSensorTypeString(PesudoHashFlag);
                        sUnitsFS = Program.mMainView.RangesTable[range_table_index].Japan.units;
                        break;
                    case Instrument.E_AREA_OF_USE.AREA_EUROPE:
                    case Instrument.E_AREA_OF_USE.AREA_ASIA:
                    case Instrument.E_AREA_OF_USE.AREA_ROW:
                        pFSString = Program.mMainView.RangesTable[range_table_index].Europe.FS.ToString();
                        pSensorType = this.GetSensorTypeString(PesudoHashFlag);
                        sUnitsFS = Program.mMainView.RangesTable[range_table_index].Europe.units;
                        break;
                }
            }
            else
            {
                // Without a matched row, GetPosFS returns dPosFS unchanged, so the label shows the
                // stored mbar value with the localized mbar unit.
                pFSString = GetPosFS().ToString(Program.MyInstrument.FormatSpec(0));
                pSensorType = this.GetSensorTypeString(PesudoHashFlag);
                sUnitsFS = (string)DView.CurrentLanguageTable["ID_UNITS_MBAR"];
            }

            // Only IDOS1 to IDOS3 get the bracketed external marker.
            if ((eRangeIndex >= E_RANGE.RANGE_IDOS1) && (eRangeIndex <= E_RANGE.RANGE_IDOS3))
            {
                strGaugeName = (string)"(" + Program.mMainView.mGeneral.TEXT("ID_EXT") + ")";
            }

            // A barometer shows the localized barometer label plus its index, such as the label
            // followed by "0", in place of any full scale.
            if (pSensorType == "baro")
            {
                RetValue = Program.mMainView.mGeneral.TEXT("ID_BAROMETER") + GetBarometerIndexString();
            }
            else
            {
                // For example, an unmatched ABSOLUTE range gives the formatted FS, " ", the mbar
                // unit, " a " and an empty gauge name. The result ends with a space when there is
                // no external marker.
                RetValue = pFSString + " " + sUnitsFS + " " + pSensorType + " " + strGaugeName;
            }

            return RetValue;
        }
        /// <summary>
        /// This function will be return the particular sensors prime unit based on country code.
        /// </summary>
        /// <returns></returns>
        public int GetSensorPrimeUnitIndex()
        {
            // Without a matched row, the method returns 0, not an index looked up from any units.
            int lRetVal = 0;
            GetTableIndex();
            if (range_found)
            {
                    string sUnitsFS = string.Empty;
                    switch (Program.MyInstrument.GetAreaOfUse())
                    {
                        case Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA:
                            sUnitsFS = Program.mMainView.RangesTable[range_table_index].USA.units;
                            break;
                        case Instrument.E_AREA_OF_USE.AREA_JAPAN:
                            sUnitsFS = Program.mMainView.RangesTable[range_table_index].Japan.units;
                            break;
                        case Instrument.E_AREA_OF_USE.AREA_EUROPE:
                        case Instrument.E_AREA_OF_USE.AREA_ASIA:
                        case Instrument.E_AREA_OF_USE.AREA_ROW:
                            sUnitsFS = Program.mMainView.RangesTable[range_table_index].Europe.units;
                            break;
                    }
                    // The English unit index is looked up from the units text of the row's column
                    // for the area of use.
                    lRetVal = Program.MyInstrument.GetUnitIndexEnglish(sUnitsFS);
            }
            return (lRetVal);
        }
        /// <summary>
        /// This function will return particular sensor description.
        /// Ex: 02.5 PSI G .  We must be conidering sensorType 
        /// </summary>
        /// <returns></returns>
        public string GetSensorDescription()
        {
            // Disconnected ranges always show the null-range text. GetTableIndex also skips
            // disconnected ranges, so no table row is involved for them.
            if (bConnected == false)
            {
                return (Program.mMainView.mGeneral.TEXT("ID_NULL_RANGE"));
            }
            else
            {
                return (GetSensorPrime());
            }
        }
        public string GetRangeString()
        {
            // This label always shows bar, whatever the area of use, using the localized bar unit
            // text.
            string strReturn = (string)DView.CurrentLanguageTable["ID_UNITS_BAR"];
            string strTemp = string.Empty;
            string pSensorType = string.Empty;

            GetTableIndex();
            int PesudoHashFlag = 0;
            // This uses the same all-four-interfaces rule as GetSensorPrime to decide whether the
            // pseudo "#" is dropped.
            if (Program.MyInstrument.GetIEEE488PseudoHashTag() == 1 &&
                Program.MyInstrument.GetRS232PseudoHashTag() == 1 &&
                Program.MyInstrument.GetEthernetPseudoHashTag() == 1 &&
                Program.MyInstrument.GetUSBPseudoHashTag() == 1)
            {
                PesudoHashFlag = 1;
            }
            double lValue;
            if (range_found)
            {
                pSensorType = this.GetSensorTypeString(PesudoHashFlag);
                // Matched rows always use the Europe column, converted to bar.
                lValue = Program.MyInstrument.ConvertUnits(Program.mMainView.RangesTable[range_table_index].Europe.FS, Program.mMainView.RangesTable[range_table_index].Europe.units, "bar");
                strTemp = lValue.ToString(Program.MyInstrument.FormatSpec(2));
            }
            else
            {
                // The stored value is in mbar, so dividing by 1000 gives bar. For example, 2000
                // shows as 2 formatted by FormatSpec(2).
                strTemp = (GetTruePosFS() / 1000).ToString(Program.MyInstrument.FormatSpec(2));
                pSensorType = this.GetSensorTypeString(PesudoHashFlag);
            }
            string sRangeText = string.Empty;

            // IDOS slots get an "IDOS " prefix, which is kept even for a barometer.
            if ((eRangeIndex == E_RANGE.RANGE_IDOS1) || (eRangeIndex == E_RANGE.RANGE_IDOS2) || (eRangeIndex == E_RANGE.RANGE_IDOS3))
                sRangeText = "IDOS ";
            // A barometer shows the fixed English text "Barometer". Any other range shows value,
            // unit and type tag with no spaces between them.
            sRangeText = sRangeText + ((pSensorType == "baro") ? "Barometer" : strTemp + strReturn + pSensorType);
            return (sRangeText);
        }

        /// <summary>
        /// Same as the parameterless overload, except that the caller decides through
        /// PesudoHashFlagIn whether the pseudo "#" is removed.
        /// </summary>
        public string GetRangeString(int PesudoHashFlagIn)
        {
            string strReturn = (string)DView.CurrentLanguageTable["ID_UNITS_BAR"];
            string strTemp = string.Empty;
            string pSensorType = string.Empty;

            GetTableIndex();
            if (range_found)
            {
                // The pseudo-tag check repeats GetSensorTypeString(int), and both branches strip
                // the "#" only when the flag is 1.
                pSensorType = this.GetSensorTypeString();
                if (pSensorType == Range.SensorTypeString[(int)E_SENSOR_TYPE.PSEUDO_ABSOLUTE] || pSensorType == Range.SensorTypeString[(int)E_SENSOR_TYPE.PSEUDO_GAUGE])
                {
                    if (PesudoHashFlagIn == 1)
                    {/// remove the first character (#)
                        pSensorType = pSensorType.Remove(0, 1);
                    }
                }
                double lValue = Program.MyInstrument.ConvertUnits(Program.mMainView.RangesTable[range_table_index].Europe.FS, Program.mMainView.RangesTable[range_table_index].Europe.units, "bar");
                strTemp = lValue.ToString(Program.MyInstrument.FormatSpec(2));
            }
            else
            {
                strTemp = (GetTruePosFS() / 1000).ToString(Program.MyInstrument.FormatSpec(2));
                pSensorType = this.GetSensorTypeString();
                if (pSensorType == Range.SensorTypeString[(int)E_SENSOR_TYPE.PSEUDO_ABSOLUTE] || pSensorType == Range.SensorTypeString[(int)E_SENSOR_TYPE.PSEUDO_GAUGE])
                {
                    if (PesudoHashFlagIn == 1)
                    {/// remove the first character (#)
                        pSensorType = pSensorType.Remove(0, 1);
                    }
                }
            }
            string sRangeText = string.Empty;

            if ((eRangeIndex == E_RANGE.RANGE_IDOS1) || (eRangeIndex == E_RANGE.RANGE_IDOS2) || (eRangeIndex == E_RANGE.RANGE_IDOS3))
                sRangeText = "IDOS ";
            sRangeText = sRangeText + ((pSensorType == "baro") ? "Barometer" : strTemp + strReturn + pSensorType);
            return (sRangeText);
        }

        /// <summary>
        /// Builds the DPI150-style label. A barometer is shown in a unit chosen by area, and any
        /// other range is shown in bar or mbar depending on its size.
        /// </summary>
        public string GetDPI150RangeString()
        {
            string strRange = string.Empty;
            string strUnits;
            string strValue = string.Empty;
            string strTemp = string.Empty;
            string pSensorType = string.Empty;
            pSensorType = this.GetSensorTypeString();
            // A barometer's units depend on the area of use: psi for North America, bar for Japan
            // and mbar for every other area.
            if ((pSensorType == "baro"))
            {/// barometer.. Satic default value....
                strUnits = "mbar"; //default
                if (Program.MyInstrument.GetAreaOfUse() == Instrument.E_AREA_OF_USE.AREA_NORTH_AMERICA)
                {
                    strUnits = "psi";
                }
                else if (Program.MyInstrument.GetAreaOfUse() == Instrument.E_AREA_OF_USE.AREA_JAPAN)
                {
                    strUnits = "bar";
                }

                // The stored full scale is converted from mbar to the chosen unit, and the tag is
                // forced to "a". No space is put between the value and the unit.
                double value = Program.MyInstrument.ConvertUnits(GetTruePosFS(), "mbar", strUnits);
                strValue = value.ToString(Program.MyInstrument.FormatSpec(2));
                pSensorType = "a";
            }
            else
            {/// termined range...
                // Values of 1000 mbar or more are shown in bar. For example, 3500 gives "3.5 "
                // followed by the bar unit, while 350 gives "350 " followed by the mbar unit.
                if (GetTruePosFS() >= 1000)
                {
                    strUnits = (string)Program.mMainView.mGeneral.TEXT("ID_UNITS_BAR");
                    strValue = (GetTruePosFS() / 1000).ToString("G") + " ";
                }
                else
                {
                    strUnits = (string)Program.mMainView.mGeneral.TEXT("ID_UNITS_MBAR");
                    strValue = GetTruePosFS().ToString("G") + " ";
                }

                // The IDOS prefix is added only for non-barometer ranges here.
                if ((eRangeIndex == E_RANGE.RANGE_IDOS1) || (eRangeIndex == E_RANGE.RANGE_IDOS2) || (eRangeIndex == E_RANGE.RANGE_IDOS3))
                    strRange = "IDOS ";
            }
            // For example, an ABSOLUTE 2000 on a SPI slot gives "2 ", then the localized bar text,
            // then "a".
            strRange = strRange + strValue + strUnits + pSensorType;
                            
            return (strRange);
        }

        /// <summary>
        /// This table is indexed by the E_SENSOR_TYPE value. The pseudo entries carry a leading
        /// "#", which the flagged overloads strip, and "baro" is the text the label builders test
        /// for.
        /// </summary>
        static public string[] SensorTypeString = { null, "a", "g", "d", "sg", "baro", "#a", "#g", "a", "a" };
        static public string GetSensorTypeString(E_SENSOR_TYPE eType)
        {
            // Same lookup as the instance method, but for any type. The cast is not range-checked.
            return (SensorTypeString[(int)eType]);
        }
    }
}
