/*
 * Fixed request settings: the page size, kept as a string, plus a numeric key, a sign key and a
 * platform name for each of pad and phone.
 */
namespace TorleLio
{
    public class ConstValue
    {
        internal const string PAGESIZE = "10";

        public const long T_Key_Pad = 0L;

        public const long T_Key_Phone = 0L;

        public const string Sign_Key_Pad = "YOUR_SIGN_KEY_PAD";

        public const string Sign_Key_Phone = "YOUR_SIGN_KEY_PHONE";

        public const string Platform_Pad = "winPad";

        public const string Platform_Phone = "windowsphone";
    }
}
