/*
 * Holds language table keys as string constants. Code that writes GC.ID_MODE instead of a literal
 * fails to compile on a misspelled key, while a misspelled literal would only show up when the
 * text lookup runs. Inside namespace DPI, an unqualified GC resolves to this class ahead of
 * System.GC, so code there that needs the garbage collector must write System.GC.
 */
namespace DPI
{
    /// <summary>
    /// Language table keys; each constant holds its own name.
    /// </summary>
    public static class GC
    {
        /// <summary>
        /// The keys are listed in ordinal order of their names, digits before letters. Keeping that
        /// order puts a new key in a predictable place.
        /// </summary>
        public const string ID_0_TO_10V = "ID_0_TO_10V";
        public const string ID_0_TO_20mA = "ID_0_TO_20mA";
        public const string ID_0_TO_5V = "ID_0_TO_5V";
        public const string ID_4_TO_20mA = "ID_4_TO_20mA";
        public const string ID_ANALOGUE_OUTPUT = "ID_ANALOGUE_OUTPUT";
        public const string ID_CANNOT_USE_THIS_NAME_ = "ID_CANNOT_USE_THIS_NAME_";
        public const string ID_COMMUNICATIONS = "ID_COMMUNICATIONS";
        /// <summary>
        /// These three keys are the terminator choices, kept together as ID_CR, ID_CR_LF and ID_LF
        /// by the ordering.
        /// </summary>
        public const string ID_CR = "ID_CR";
        public const string ID_CR_LF = "ID_CR_LF";
        public const string ID_DATE_SET = "ID_DATE_SET";
        public const string ID_DISABLED = "ID_DISABLED";
        public const string ID_DPI142_150 = "ID_DPI142_150";
        public const string ID_ENABLED = "ID_ENABLED";
        public const string ID_ENTER_DATE = "ID_ENTER_DATE";
        public const string ID_ENTER_DATE_USA = "ID_ENTER_DATE_USA";
        public const string ID_ENTER_TIME = "ID_ENTER_TIME";
        public const string ID_FUTURE_DATE_TIME = "ID_FUTURE_DATE_TIME";
        public const string ID_LF = "ID_LF";
        public const string ID_MASS_STORAGE_DEVICE = "ID_MASS_STORAGE_DEVICE";
        public const string ID_MODE = "ID_MODE";
        public const string ID_NAME_ALREADY_USED = "ID_NAME_ALREADY_USED";
        public const string ID_NEG5_TO_5V = "ID_NEG5_TO_5V";
        public const string ID_PROTOCOL = "ID_PROTOCOL";
        public const string ID_RANGE = "ID_RANGE";
        public const string ID_RS232_PESUDO_HASH_TAG = "ID_RS232_PESUDO_HASH_TAG";
        public const string ID_SCPI = "ID_SCPI";
        public const string ID_TERMINATOR = "ID_TERMINATOR";
        public const string ID_TIME_SET = "ID_TIME_SET";
        public const string ID_UNITS_PA = "ID_UNITS_PA";
        public const string ID_USB = "ID_USB";
        public const string ID_USB_PARAMETERS = "ID_USB_PARAMETERS";
        public const string ID_USER_DEFINED_UNITS = "ID_USER_DEFINED_UNITS";
    }
}
