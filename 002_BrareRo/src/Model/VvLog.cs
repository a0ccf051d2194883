/*
 * Fields of one play (vv) log record, declared as public fields rather than properties. The string
 * fields start as null. PlayLog_Buffer_Cnt and PlayLog_Rpt are ints, so they start at 0 and are
 * never null. The class holds data only and runs no code of its own.
 */
namespace BrareRo.Model
{
    /// <summary>
    /// Fields of the play (vv) log that VvLogHelper joins into one tab-separated record.
    /// </summary>
    public class VvLog
    {
        public string PlayLog_Type;
        public string PlayLog_Create_Time;
        public string PlayLog_From_Type;
        public string PlayLog_From_Sub_Type;
        public string PlayLog_Category_ID;
        public string PlayLog_Leaf_Category_Id;
        public string PlayLog_IsVideo1;
        public string PlayLog_AD_Req_Time;
        public string PlayLog_IsVV2;
        public string PlayLog_IsVideo2;
        public string PlayLog_Load_Time;
        public string PlayLog_IsVideo3;
        public string PlayLog_Play_Duration;
        public string PlayLog_ResType;
        /// <summary>
        /// An int counter, unlike most of the text fields; it reads 0 until it is assigned.
        /// </summary>
        public int PlayLog_Buffer_Cnt;
        public string PlayLog_BufferTime;
        public string PlayLog_IsVV1;
        public string PlayLog_Api_LoadTime;
        public string PlayLog_Addr_LoadTime;
        public string PlayLog_GPS;
        public string PlayLog_Api_Response_Code;
        public string PlayLog_Album_Id;
        public string PlayLog_PayType;
        public string PlayLog_Player;
        public string PlayLog_CodeType;
        public string PlayLog_Uniqid;
        public string PlayLog_OpenUdid;
        public string PlayLog_PhoneNumber;
        public string PlayLog_IsVIP;
        public string PlayLog_UserType;
        public string PlayLog_IsFee;
        /// <summary>
        /// Also an int, so it starts at 0 rather than null.
        /// </summary>
        public int PlayLog_Rpt;
        public string PlayLog_PlayType;
        public string PlayLog_Client_Type;
        public string PlayLog_PassportID;
        public string idfv;
        public string YS;
    }
}
