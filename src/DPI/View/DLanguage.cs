/*
 * Gives text keys as string constants, so code names a key through an identifier the compiler
 * checks; the key string looked up in the language table is the constant's value.
 */
namespace DPI.View
{
    /// <summary>
    /// Language table keys; each constant holds its own name.
    /// </summary>
    public static class DLanguage
    {
        public const string ID_ADDRESS = "ID_ADDRESS";
        public const string ID_AUTO = "ID_AUTO";
        public const string ID_CHECKSUM = "ID_CHECKSUM";
        public const string ID_COMPUTER = "ID_COMPUTER";
        /// <summary>
        /// Being strings, these keys carry no order or numeric value, so adding or moving one
        /// changes no other key.
        /// </summary>
        public const string ID_CR_EOI = "ID_CR_EOI";
        public const string ID_CR_LF_EOI = "ID_CR_LF_EOI";
        public const string ID_DISABLED = "ID_DISABLED";
        public const string ID_DPI141 = "ID_DPI141";
        public const string ID_DPI142_150 = "ID_DPI142_150";
        public const string ID_ENABLED = "ID_ENABLED";
        public const string ID_IEEE488 = "ID_IEEE488";
        /// <summary>
        /// ID_LANGUAGE names the setting itself; the keys after it name the languages.
        /// </summary>
        public const string ID_LANGUAGE = "ID_LANGUAGE";
        public const string ID_LANGUAGE_CHINESE = "ID_LANGUAGE_CHINESE";
        public const string ID_LANGUAGE_ENGLISH = "ID_LANGUAGE_ENGLISH";
        public const string ID_LANGUAGE_FRENCH = "ID_LANGUAGE_FRENCH";
        public const string ID_LANGUAGE_GERMAN = "ID_LANGUAGE_GERMAN";
        public const string ID_LANGUAGE_ITALIAN = "ID_LANGUAGE_ITALIAN";
        public const string ID_LANGUAGE_JAPANESE = "ID_LANGUAGE_JAPANESE";
        public const string ID_LANGUAGE_PORTUGUESE = "ID_LANGUAGE_PORTUGUESE";
        public const string ID_LANGUAGE_RUSSIAN = "ID_LANGUAGE_RUSSIAN";
        public const string ID_LANGUAGE_SPANISH = "ID_LANGUAGE_SPANISH";
        /// <summary>
        /// Seven user language keys, numbered 1 to 7.
        /// </summary>
        public const string ID_LANGUAGE_USER_1 = "ID_LANGUAGE_USER_1";
        public const string ID_LANGUAGE_USER_2 = "ID_LANGUAGE_USER_2";
        public const string ID_LANGUAGE_USER_3 = "ID_LANGUAGE_USER_3";
        public const string ID_LANGUAGE_USER_4 = "ID_LANGUAGE_USER_4";
        public const string ID_LANGUAGE_USER_5 = "ID_LANGUAGE_USER_5";
        public const string ID_LANGUAGE_USER_6 = "ID_LANGUAGE_USER_6";
        public const string ID_LANGUAGE_USER_7 = "ID_LANGUAGE_USER_7";
        public const string ID_LF_EOI = "ID_LF_EOI";
        public const string ID_MODE = "ID_MODE";
        public const string ID_OFF = "ID_OFF";
        public const string ID_ON = "ID_ON";
        public const string ID_PRINTER = "ID_PRINTER";
        public const string ID_PROTOCOL = "ID_PROTOCOL";
        /// <summary>
        /// The value must match the table's key letter for letter, so the name and the string stay
        /// exactly as written.
        /// </summary>
        public const string ID_RS232_PESUDO_HASH_TAG = "ID_RS232_PESUDO_HASH_TAG";
        public const string ID_SCPI = "ID_SCPI";
        public const string ID_TERMINATOR = "ID_TERMINATOR";
    }
}
