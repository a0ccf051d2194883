using System;

namespace BrareRo.Model
{
    /// <summary>
    /// 更新版本
    /// </summary>
    public class AppVersion
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 本次更新内容
        /// </summary>
        public string Changes { get; set; }

        /// <summary>
        /// 下载路径
        /// </summary>
        public string DownLoadUrl { get; set; }

        /// <summary>
        /// 1强制更新，0非强制更新
        /// </summary>
        public string UpdateType { get; set; }

        /// <summary>
        /// 登录服务器地址
        /// </summary>
        public string P_Url { get; set; }

        /// <summary>
        /// 黑名单开关
        /// </summary>
        public string LoginCode { get; set; }
    }
}
