/*
 * Keeps the screen on or lets it turn off through one shared DisplayRequest, created lazily by
 * whichever method runs first.
 */
using System;
using Windows.System.Display;

namespace BrareRo.Helper
{
    public static class DisplayRequestHelper
    {
        private static DisplayRequest dispRequest=null;
        /// <summary>
        /// 保持屏幕常亮
        /// </summary>
        public static void KeepActive(){
            try{
            if (dispRequest == null)
            {
                dispRequest = new DisplayRequest();
            }
            // Each active request should be matched by one release; errors are swallowed.
            dispRequest.RequestActive();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 释放保持屏幕常亮
        /// </summary>
        public static void ReleaseActive()
        {
            try
            {
                if (dispRequest == null)
                {
                    dispRequest = new DisplayRequest();
                }
                // A release with no prior active request throws, which the catch discards.
                dispRequest.RequestRelease();
            }
            catch (Exception)
            {
            }
        }
    }
}
