/*
 * String constants: server result codes compared as strings, with "0" meaning success, plus two
 * request error messages.
 */
namespace BrareRo.Helper
{
    public class ResponseCode
    {
        public static readonly string Success = "0";
        public static readonly string NoRearchResult = "122";
        public static readonly string IllegalKeyWord = "121";
        public static readonly string RequestError = "Request Error!";
        public static readonly string RequestAlbumDataError = "Request Ablum Data Error!";
       
    }
}
