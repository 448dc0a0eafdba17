/*
 * Shared constants and helpers for the instrument program. It defines folder paths and file-name
 * prefixes on the device file system, plus on/off and operation-status enums. It also looks up
 * display text by key, checks controller types and file names, and formats numbers for display.
 * The instance methods keep no state and are reached through an object held elsewhere, such as the
 * main view's mGeneral. WriteToFile and EnumToArray are static.
 */
using System;
using System.IO;

using Graph;
using DPI.CommandParser;
using System.Reflection;
using Utils.MessageBoxExLib;

namespace Instrument
{
    public class General
    {
        public const string CRLF = "\r\n";

        //Windows CE file path
        public const string sBaseFolder = @"Intel\DPI\";
        /// <summary>
        /// Copy counterparts of the folders above, rooted under Hard Disk instead of Intel\DPI.
        /// </summary>
        public const string sBaseCopyFolder = @"Hard Disk\";
        public const string sSettingsFolder = @"Intel\DPI\Settings\";
        public const string sSettingsCopyFolder = @"Hard Disk\Settings\";
        /// <summary>
        /// All of these prefixes except sUI end in a space.
        /// </summary>
        public const string sSettings = "Settings ";
        public const string sLogFilesFolder = @"Intel\DPI\History\";
        public const string sLogFilesCopyFolder = @"Hard Disk\History\";
        public const string sController = "Controller ";
        public const string sAnalogueOP = "AnalogueOP ";
        public const string sVoltFreeContact = "VoltFreeContact " ;
        public const string sUI = "UI";

        public const double DOUBLE_LIMIT = 0.0000001;

        public enum eSTATE : byte
        {
            OFF = 0,
            ON,
        }

        /// <summary>
        /// Progress of an operation the controller runs on request, such as a zero or a vent.
        /// </summary>
        public enum eSTATUS : byte
        {
            IDLE = 0,
            IN_PROGRESS,
            COMPLETE,
            FAILED,
        }

        /// <summary>
        /// Font family of the screens built in code; it covers every language the instrument shows.
        /// </summary>
        public string GeneralFont
        {
            get { return "Arial Unicode MS"; }
        }

        /// <summary>
        /// Only strings starting with ID_ are looked up in the current language table. Other
        /// strings, and keys with no entry, come back unchanged, so TEXT("Hello") gives "Hello" and
        /// a missing translation shows its key. A null argument throws at StartsWith.
        /// </summary>
        public string TEXT(string s)
        {
            string sReturn = string.Empty;

            if (s.StartsWith("ID_"))
            {
                sReturn = (string)DPI.View.DView.CurrentLanguageTable[s];
                if (sReturn == null)
                {
                    sReturn = s;
                }
            }
            else
            {
                sReturn = s;
            }
            return sReturn;
        }

        /// <summary>
        /// Accepts CM0, CM1, CM2, CM3 and GENERIC.
        /// </summary>
        public bool IsAnyControllerType(E_INSTRUMENT_TYPE type)
        {
            if ((type == E_INSTRUMENT_TYPE.TYPE_CONTROL_MODULE_CM1 ) ||
                (type == E_INSTRUMENT_TYPE.TYPE_CONTROL_MODULE_CM2 ) ||
                (type == E_INSTRUMENT_TYPE.TYPE_CONTROL_MODULE_CM0 ) ||
                (type == E_INSTRUMENT_TYPE.TYPE_CONTROL_MODULE_CM3 ) ||
                (type == E_INSTRUMENT_TYPE.TYPE_CONTROL_MODULE_GENERIC ) )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Narrower than IsAnyControllerType: only CM1 and GENERIC pass, so CM0, CM2 and CM3 count
        /// as controllers but are rejected here.
        /// </summary>
        public bool IsValidControllerType(E_INSTRUMENT_TYPE type)
        {
            if ( (type == E_INSTRUMENT_TYPE.TYPE_CONTROL_MODULE_CM1 ) ||
                 (type == E_INSTRUMENT_TYPE.TYPE_CONTROL_MODULE_GENERIC ) )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A name is valid when it is not empty and holds only letters, digits and spaces, the
        /// same rule as FileData.CheckValidFilename. With bShowError an invalid name is reported.
        /// </summary>
        public bool IsValidFilename(string sName, bool bShowError)
        {
            // Null or empty fails at once. The loop stops at the first character that is neither a
            // letter, a digit nor a separator such as a space, so "Log 1" passes and "Log_1"
            // fails.
            bool bValid = !string.IsNullOrEmpty(sName);
            for (int i = 0; bValid && i < sName.Length; i++)
            {
                bValid = Char.IsLetterOrDigit(sName[i]) || Char.IsSeparator(sName[i]);
            }
            if (!bValid && bShowError)
            {
                MessageBoxArgs mb = new MessageBoxArgs("ID_ERROR", "ID_INVALID_CHARACTERS",
                    MessageBoxExButtons.OK, MessageBoxExIcon.Error, 0,
                    TimeoutResult.Timeout, null, false);
                DPI.Program.mMessageBoxControl.OnEventMessageBox(mb);
            }
            return bValid;
        }

        /// <summary>
        /// Each line is prefixed with the current local time, in the culture's default format, and
        /// a tab. CreateText starts a new file and AppendText adds to an existing one.
        /// </summary>
        public static void WriteToFile(string filename, string line)
        {
            string fname = filename;
            string timeStamp = DateTime.Now.ToString();

            if (!File.Exists(fname))
            {
                using (StreamWriter w = File.CreateText(fname))
                {
                    w.WriteLine(timeStamp + "\t" + line);
                }
            }
            else
            {
                using (StreamWriter w = File.AppendText(fname))
                {
                    w.WriteLine(timeStamp + "\t" + line);
                }
            }
        }


        /// <summary>
        /// Reads the public static fields of the value's enum type by reflection; these are exactly
        /// its named members, returned in the order GetFields gives them. The passed value only
        /// supplies the type, so any eSTATE value yields OFF and ON.
        /// </summary>
        public static Enum[] EnumToArray(Enum enumeration)
        {
            Type type = enumeration.GetType();
            FieldInfo[] fields = type.GetFields(BindingFlags.Static |
            BindingFlags.Public);
            Enum[] values = new Enum[fields.Length];
            for (int i = 0; i < fields.Length; i++)
                values[i] = (Enum)fields[i].GetValue(enumeration);
            return values;
        }

        /// <summary>
        /// Zero shows as "????". Other values are padded to at least four digits, so 42 gives
        /// "0042" and 12345 stays "12345".
        /// </summary>
        public string DKString(ushort dk)
        {
            string sResult = string.Empty;
            if(dk == 0)
            {
                sResult = "????";
            }
            else
            {
                sResult = dk.ToString("0000");
            }
            return sResult;
        }
        /// <summary>
        /// The version packs three decimal parts as main*10000 + sub*100 + rev. For example, 10203
        /// gives "01.02.03" and 123456 gives "12.34.56". Zero shows "??.??.??", and a main part
        /// above 99 prints with more than two digits.
        /// </summary>
        public string VersionString(uint version)
        {
            string sResult = string.Empty;

            if(version == 0)
            {
                sResult = "??.??.??";
            }
            else
            {
                uint rev = (version % 100);
                uint sub = (version / 100) % 100;
                uint main = (version / 10000);
                sResult = main.ToString("00") + '.' + sub.ToString("00") + '.' + rev.ToString("00");
            }
            return sResult;
        }
    }
}
