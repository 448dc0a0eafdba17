/*
 * Gives names to the numbers that the DPI 142/150 emulation uses with the native SCPI parser:
 * command numbers, a direction value, fixed codes, a status bit and the characters of the received
 * stream. Every value is a compile-time constant, so it is copied into the code that uses it when
 * that code is built, and it can serve as a switch case label. The command and direction numbers
 * are taken from eSCPICommand_142 and eSCPIDirection, so changing the order of either enum changes
 * the numbers these classes give.
 */
namespace DPI.CommandParser.EmulateSCPI_142
{
    // Command numbers of the DPI 142/150 command set, as the native parser passes them in
    // SCPI_TransitStruct142.iCommand: the positions of eSCPICommand_142.
    public static class SCPI_DPISIM_CMD
    {
        /// <summary>
        /// The number comes from the enum member on the right, so read that member, not the
        /// constant's name, to know which command a value stands for.
        /// </summary>
        public const int LOCAL = (int)eSCPICommand_142.ESCPI_Loc;
        public const int REMOTE = (int)eSCPICommand_142.ESCPI_Rem;
        public const int DISP_WIND = (int)eSCPICommand_142.ESCPI_DispWind;
        public const int SOUR_VAL = (int)eSCPICommand_142.ESCPI_SourVal;
        public const int SOUR_CURRUSER2A = (int)eSCPICommand_142.ESCPI_SourCurrUser;
        public const int SOUR_VOLTUSER2A = (int)eSCPICommand_142.ESCPI_SourVoltUser;
        public const int SOUR_MODE = (int)eSCPICommand_142.ESCPI_SourMode;
        public const int INST_MODE = (int)eSCPICommand_142.ESCPI_InstMode;
        /// <summary>
        /// The INST_CFG rows use the Inst password members, the SENS_PWD rows the Sens password
        /// members and the SYST_PASS rows the Syst ones, so each group has its own numbers.
        /// </summary>
        public const int INST_CFGPWD = (int)eSCPICommand_142.ESCPI_InstPass;
        public const int INST_CFGPROT = (int)eSCPICommand_142.ESCPI_InstPassCdis;
        public const int INST_CFGREQUESTED = (int)eSCPICommand_142.ESCPI_InstPassCenStat;
        public const int INST_SN = (int)eSCPICommand_142.ESCPI_InstSn;
        public const int INST_CAT = (int)eSCPICommand_142.ESCPI_InstCat;
        public const int CAL_PRESZERO = (int)eSCPICommand_142.ESCPI_CalPresZero;
        public const int CAL_PRESABOR = (int)eSCPICommand_142.ESCPI_CalPresAbor;
        public const int CAL_PRESACC = (int)eSCPICommand_142.ESCPI_CalPresAcc;
        public const int CAL_PRESSAMP = (int)eSCPICommand_142.ESCPI_CalPresSamp;
        public const int CAL_PRESSAMPSTAR = (int)eSCPICommand_142.ESCPI_CalPresSampStar;
        public const int CAL_PRESVAL = (int)eSCPICommand_142.ESCPI_CalPresVal;
        public const int CAL_PRESPOIN = (int)eSCPICommand_142.ESCPI_CalPresPoin;
        public const int SENS_MACH = (int)eSCPICommand_142.ESCPI_SensMach;
        public const int SENS_SPEE = (int)eSCPICommand_142.ESCPI_SensSpe;
        public const int SENS_ALT = (int)eSCPICommand_142.ESCPI_SensAlt;
        public const int SENS_STAT = (int)eSCPICommand_142.ESCPI_SensStat;
        public const int SENS_VERS = (int)eSCPICommand_142.ESCPI_SensVers;
        public const int SENS_SN = (int)eSCPICommand_142.ESCPI_SensSn;
        public const int SENS_BRANSELINDEX = (int)eSCPICommand_142.ESCPI_SensBran;
        public const int SENS_PWDPROT = (int)eSCPICommand_142.ESCPI_SensPass;
        public const int SENS_PWDUNPR = (int)eSCPICommand_142.ESCPI_SensPassCdis;
        public const int SENS_PWDREQUESTED = (int)eSCPICommand_142.ESCPI_SensPassCenStat;
        public const int SENS_RANGELIST = (int)eSCPICommand_142.ESCPI_SensRang;
        public const int SENS_PRES = (int)eSCPICommand_142.ESCPI_SensPres;
        public const int SENS_PRESPERCON = (int)eSCPICommand_142.ESCPI_SensPresPerc;
        public const int SENS_PRESPERCSPAN = (int)eSCPICommand_142.ESCPI_SensPresPercSpan;
        public const int SENS_PRESPERCSTAT = (int)eSCPICommand_142.ESCPI_SensPresPercStat;
        public const int SENS_PRESPEAKLEVEL = (int)eSCPICommand_142.ESCPI_SensPresPeak;
        public const int SENS_PRESPEAKRES = (int)eSCPICommand_142.ESCPI_SensPresPeakRes;
        public const int SENS_PRESPEAKVAL = (int)eSCPICommand_142.ESCPI_SensPresPeakVal;
        public const int SENS_PRESTARELEVEL = (int)eSCPICommand_142.ESCPI_SensPresTare;
        public const int SENS_PRESTAREREAD = (int)eSCPICommand_142.ESCPI_SensPresTareRead;
        public const int SENS_PRESTAREVAL = (int)eSCPICommand_142.ESCPI_SensPresTareVal;
        public const int SENS_PRESPFIL = (int)eSCPICommand_142.ESCPI_SensPresFilt;
        public const int SENS_PRESPFILBAND = (int)eSCPICommand_142.ESCPI_SensPresFiltBand;
        public const int SENS_PRESPFILVAL = (int)eSCPICommand_142.ESCPI_SensPresFiltVal;
        public const int SENS_QRES = (int)eSCPICommand_142.ESCPI_SensInd;
        public const int SYST_OPTANALBENAB = (int)eSCPICommand_142.ESCPI_SystOptAnalEnab;
        public const int SYST_OPTANALBDIS = (int)eSCPICommand_142.ESCPI_SystBoot;
        public const int SYST_PASSCEN = (int)eSCPICommand_142.ESCPI_SystPassCen;
        public const int SYST_PASSCDIS = (int)eSCPICommand_142.ESCPI_SystPassCdis;
        public const int SYST_PASSWREQ = (int)eSCPICommand_142.ESCPI_SystPassCenStat;
        public const int SYST_SPER = (int)eSCPICommand_142.ESCPI_SystErr;
        public const int SYST_VERS = (int)eSCPICommand_142.ESCPI_SystVers;
        /// <summary>
        /// The rows from SYST_MULTNOT to SYST_STDARST take their numbers from the status register
        /// members of the enum.
        /// </summary>
        public const int SYST_MULTNOT = (int)eSCPICommand_142.ESCPI_StatOperEven;
        public const int SYST_STDACEN = (int)eSCPICommand_142.ESCPI_StatOperCond;
        public const int SYST_STDACDIS = (int)eSCPICommand_142.ESCPI_StatOperEnab;
        public const int SYST_STDAEENAB = (int)eSCPICommand_142.ESCPI_StatQuesEven;
        public const int SYST_STDAEDIS = (int)eSCPICommand_142.ESCPI_StatQuesCond;
        public const int SYST_STDAGEN = (int)eSCPICommand_142.ESCPI_StatQuesEnab;
        public const int SYST_STDARST = (int)eSCPICommand_142.ESCPI_StatPres;
        public const int UNIT_SPE = (int)eSCPICommand_142.ESCPI_UnitSpe;
        public const int UNIT_ALT = (int)eSCPICommand_142.ESCPI_UnitAlt;
        public const int UNIT_PRES = (int)eSCPICommand_142.ESCPI_UnitPres;
        public const int UNIT_PRESDEF = (int)eSCPICommand_142.ESCPI_UnitPresDef;
    }

    /// <summary>
    /// Further command numbers from the same eSCPICommand_142 enum, kept apart from
    /// SCPI_DPISIM_CMD.
    /// </summary>
    public static class SCPI_CMD
    {
        public const int LOCKOUT = (int)eSCPICommand_142.ESCPI_Gtl;
        public const int IdentQ = (int)eSCPICommand_142.ESCPI_Idn;
    }

    /// <summary>
    /// Number of the set direction, taken from eSCPIDirection.
    /// </summary>
    public static class SCPI_DIRECTION
    {
        public const int SCPI_G_SET = (int)eSCPIDirection.ESCPIDir_Set;
    }

    /// <summary>
    /// Fixed literals rather than enum positions, so they keep their values whatever the order of
    /// the enums.
    /// </summary>
    public static class SCPI_DEF
    {
        public const int SCPI_CFG_PASSWORD = 1129;
        public const int SCPI_CAl_PASSWORD = 2317100;
    }

    public static class SCPI_DPISIM_DEF
    {
        /// <summary>
        /// Bits of the operation-condition register.
        /// </summary>
        public enum eOperCond
        {
            /// <summary>
            /// A single bit: 0x0040 is 1 shifted left by 6, so test it with (value &amp; 0x0040) !=
            /// 0 rather than by equality, since other bits of the register may be set too.
            /// </summary>
            SCPI_OCOND_ALARM = 0x0040
        }
    }

    /// <summary>
    /// Characters of the received stream. The control codes below SPACE are the port events the
    /// port classes put in the stream (the same codes as the SCPI parser's).
    /// </summary>
    public static class SCPI_CHAR
    {
        /// <summary>
        /// EOS, CLR and EOI take the values 1 to 3 and the codes below take 6 to 10, all of them
        /// below SPACE (0x20).
        /// </summary>
        public const char EOS = (char)0x01;
        public const char CLR = (char)0x02;
        public const char EOI = (char)0x03;
        /// <summary>
        /// ACQUIRE and REM share 0x06, so a received 0x06 matches both names, and one switch can
        /// hold only one of them as a case label.
        /// </summary>
        public const char ACQUIRE = (char)0x06;
        public const char REM = (char)0x06;
        public const char BEL = (char)0x07;
        /// <summary>
        /// BEL, GET and SOH share 0x07, and BS, MTA and ENQ share 0x08, with the same effect; BEL
        /// and BS are the plain ASCII meanings of those bytes.
        /// </summary>
        public const char GET = (char)0x07;
        public const char SOH = (char)0x07;
        public const char BS = (char)0x08;
        public const char MTA = (char)0x08;
        public const char ENQ = (char)0x08;
        public const char TAB = (char)0x09;
        /// <summary>
        /// TAB and NL are the ASCII tab and line feed.
        /// </summary>
        public const char NL = (char)0x0A;
        /// <summary>
        /// SPACE, ASTERISK and COLON are printable, so they can never be confused with the port
        /// event codes above.
        /// </summary>
        public const char SPACE = ' ';
        public const char ASTERISK = '*';
        public const char COLON = ':';
    }
}
