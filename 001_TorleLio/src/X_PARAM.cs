//enum 的目的没有充分发挥出来，因为有些只是参数类型
namespace TorleLio
{
    /// <summary>
    /// Play or download mode values sent as the x parameter. The numbers are protocol values, so
    /// they must not be renumbered.
    /// </summary>
    public enum X_PARAM
    {
        ENORMAL_PLAY = 0, //正常播放
        EAUTO_PLAY = 1, //自动播放
        EDOWNLOAD = 2,  //下载
        ERESUME_DOWNLOAD = 3, //续下
        EOFFLINE_PLAY = 4,  //离线播放
        EPRELOAD = 5,   //连续播放预加载
        EGET_ALBUMINFO = 6, //仅请求专辑信息
        EINVOKE_PLAY = 7,    //第三方请求播放
        EINVOKE_DOWNLOAD = 8 //第三方请求下载
    }
}
