/*
 * Holds fixed Chinese user-facing texts: network-cost warnings, a hint title, share messages, a
 * background-task description, tips and watch-history lines. Entries containing {0}, {1} or {2}
 * are composite format templates meant for string.Format.
 */
namespace BrareRo.Helper
{
    public class PromtMessage
    {
        public static readonly string GSMCDMA = "您确定使用2G/3G网络下观看和离线影片吗？这将耗费流量，建议您改用WLAN网络，流量产生的费由运营商收取。";
        public static readonly string GSMCDMA2 = "您现在使用2G/3G网络无法使用多屏模式，请切换至wifi网络。";
        public static readonly string MsgGSM = "正在使用数据网络！";
        public static readonly string AppHint = "提示";
        public static readonly string FXWeiBo = "我在星影视频Windows Phone客户端看了#{0}#，感觉还不错，推荐大家都来看！@星影 ";
        public static readonly string FXMessage = "我在星影视频Windows Phone客户端看了《{0}》，感觉还不错，推荐你也来看看！客户端下载地址: http://www.videoapp.example/common/download.html";
        /// <summary>
        /// Takes two arguments: {0} is the title, and {1} is inserted just before the download link
        /// text.
        /// </summary>
        public static readonly string FXEmail = "我在星影视频Windows Phone客户端看了《{0}》，感觉还不错，推荐你也来看看！{1} 客户端下载地址: http://www.videoapp.example/common/download.html";
        public static readonly string BackgroundAgentDes = "星影视频后台程序会定期向您推荐热门视频内容，还能便捷知晓电视剧、动漫的更新状态，悦享高清视频";
        public static readonly string MsgChangVideoLater = "看一会再换片吧";
        public static readonly string MsgShake = "摇一摇可便捷换片哦，可在设置中开启该功能";
        public static readonly string MsgHistoryDesc = "[{0}]已看完";
        public static readonly string MsgLessOneMinuters = "[{0}]观看时间小于1分钟";
        public static readonly string MsgNormalTime = "[{0}]观看至{1}分钟";
        /// <summary>
        /// Takes the title, hours and minutes in that order. MsgNormalTime takes only the title and
        /// minutes.
        /// </summary>
        public static readonly string MsgHourTime = "[{0}]观看至{1}小时{2}分钟";

    }
}
