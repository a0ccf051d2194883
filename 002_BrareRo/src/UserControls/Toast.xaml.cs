/*
 * Shows a short message overlay from any thread through static methods that act on one shared
 * control instance. The first Toast constructed becomes that instance; each call marshals onto the
 * current window's UI thread and sets the storyboard's keyframe times from the duration. It then
 * restarts the storyboard with the new text. When the storyboard finishes, the static Completed
 * event is raised.
 */
using System;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Animation;
using BrareRo.Helper;

namespace BrareRo.UserControls
{
    public sealed partial class Toast : UserControl
    {
        /// <summary>
        /// Set only by the first constructed Toast and never cleared; later instances do not
        /// replace it.
        /// </summary>
        private static Toast _instance = null;

        public static event EventHandler<object> Completed;

        public Toast()
        {
            InitializeComponent();

            if (null == _instance)
            {
                _instance = this;
                // Only the first instance's storyboard is hooked, so Completed reports that
                // storyboard alone.
                _instance.ShowStoryBoard.Completed += ShowStoryBoard_Completed;
            }
        }

        /// <summary>
        /// 单例
        /// </summary>
        private static Toast Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 显示Toast
        /// </summary>
        /// <param name="message">显示的消息</param>
        /// <param name="time">显示倒计时 单位:秒</param>
        public static async void ShowMessage(string message, float time = 3f)
        {
            // With no current window there is no dispatcher to post to, so the call does nothing.
            if (Window.Current == null)
            {
                return;
            }

            await Window.Current.Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
                {
                    if (Instance == null)
                    {
                        return;
                    }
                    // Keyframes end their hold at the given duration, e.g. time 3 puts them at 3
                    // seconds.
                    Instance.lastKeyTime_O.KeyTime = Instance.lastKeyTime_Y.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(time));
                    // The end keyframes sit 0.3 seconds later, e.g. 3.3 seconds for time 3.
                    Instance.endKeyTime_O.KeyTime = Instance.endKeyTime_Y.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(time + 0.3));

                    // Stopping first restarts the animation from the start, so a newer message
                    // replaces one still showing.
                    Instance.ShowStoryBoard.Stop();
                    Instance.txtToast.Text = message;
                    Instance.ShowStoryBoard.Begin();
                });
        }

        /// <summary>
        /// 处理showStoryBoard完成事件
        /// </summary>
        private static void ShowStoryBoard_Completed(object sender, object e)
        {
            // Copying to a local keeps the null check and the call on the same handler list.
            var handler = Completed;
            if (null != handler) handler(sender, e);
        }

        /// <summary>
        /// 显示无网络Toast
        /// </summary>
        /// <param name="time">显示时长</param>
        public static async void ShowNoNetworkTip(float time = 2f)
        {
            if (Window.Current == null)
            {
                return;
            }

            await Window.Current.Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                if (Instance == null)
                {
                    return;
                }

                Instance.lastKeyTime_O.KeyTime = Instance.lastKeyTime_Y.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds((time)));
                Instance.endKeyTime_O.KeyTime = Instance.endKeyTime_Y.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds((time +0.3)));

                Instance.ShowStoryBoard.Stop();
                // The text comes from the localized string resource under this key.
                Instance.txtToast.Text = LoadString.GetString("NetworkIsNotVilable");
                Instance.ShowStoryBoard.Begin();
            });
        }
    }
}
