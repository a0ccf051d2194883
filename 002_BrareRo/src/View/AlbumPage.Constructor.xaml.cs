/*
 * Part of a video playback page: the constructor caches the page, builds its view model and
 * navigation helper, then applies display settings. The seek slider works as a percentage of the
 * media's natural duration, and its drag handlers turn that percentage into a time label and a
 * player position. The comment buttons show or hide a comment input panel and reset its text and
 * paging state.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Windows.Graphics.Display;
using Windows.Storage;
using Windows.System.Display;
using Windows.System.UserProfile;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;
using Newtonsoft.Json;
using BrareRo.Controls;
using Windows.UI;
// “空白页”项模板在 http://go.microsoft.com/fwlink/?LinkId=234238 上有介绍

namespace BrareRo.View
{
    /// <summary>
    /// 可用于自身或导航至 Frame 内部的空白页。
    /// </summary>
    public partial class AlbumPage : DORDATORBasePage
    {

        #region Metro官方推荐的事件处理方法

        /// <summary>
        /// 导航的帮助器。
        /// </summary>
        public Common.NavigationHelper NavigationHelper
        {
            get { return this.navigationHelper; }
        }

        #endregion

        /// <summary>
        /// 视频播放页面：数据字段。
        /// </summary>
        private string girlString = "";
        private int girlID = 0;
        private int selectedType = 0;
        private int selectedTag = 0;
        private bool isFavorit = false;
        private bool isLove = false;

        /// <summary>
        /// Order matters here: InitializeComponent must run before any XAML-named element is
        /// touched, and the navigation helper is created before the display settings are switched.
        /// </summary>
        public AlbumPage()
        {
            this.InitializeComponent();
            // 始终缓存页面（不占框架的CacheSize，其下的频道页、收藏页等仍被缓存）：登录后返回时评论与播放仍在
            this.NavigationCacheMode = NavigationCacheMode.Required;
            this.InitViewModel();
            #region Metro官方推荐的事件处理方法
            this.navigationHelper = new Common.NavigationHelper(this);
            #endregion
            this.switchDisplayInformation();
        }

        #region Metro官方推荐的事件处理方法
        private Common.NavigationHelper navigationHelper;
        #endregion

        private void AlbumPage_Loaded(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
        }
        #region 播放功能

        #region 工具栏

        #region <工具栏 - 播放io>

        private void toolBarSlide_DragStarted(object sender, Windows.UI.Xaml.Controls.Primitives.DragStartedEventArgs e)
        {
            // The slider runs from 0 to 100, so a 600 second video dragged to 25 gives 150
            // seconds, shown as 00:02:30. The old label text is kept in globePlayLeftTimeText
            // before it is overwritten.
            var timeSpan = TimeSpan.FromSeconds(this.syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds * this.toolBarSlide.Value / 100);
            this.globePlayLeftTimeText.Text = this.playTime.Text;
            this.playTime.Text = timeSpan.ToString(@"hh\:mm\:ss");
        }

        private void toolBarSlide_DragCompleted(object sender, Windows.UI.Xaml.Controls.Primitives.DragCompletedEventArgs e)
        {
            // A seek happens only when the player is Paused, Playing or Buffering. In any other
            // state the slider moves but Position stays unchanged.
            var state = this.syleVoPlayer.CurrentState;
            if (state == MediaElementState.Paused)
            {
                // A paused player shows the play icon, and a running one shows the pause icon.
                this.startOrPauseImg.Source = this.playIcon;

                this.syleVoPlayer.Position = TimeSpan.FromSeconds(this.syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds * this.toolBarSlide.Value / 100);
            }
            if (this.syleVoPlayer.CurrentState == MediaElementState.Playing || this.syleVoPlayer.CurrentState == MediaElementState.Buffering)
            {
                this.startOrPauseImg.Source = this.pauseIcon;
                this.syleVoPlayer.Position = TimeSpan.FromSeconds(this.syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds * this.toolBarSlide.Value / 100);
            }
            //slider start
            this.globePlayLeftTimeText.Text = this.playTime.Text;
            // On drag end, the total duration label is refreshed from the natural duration.
            this.globePlayTimeLeftText.Text = TimeSpan.FromSeconds(this.syleVoPlayer.NaturalDuration.TimeSpan.TotalSeconds).ToString(@"hh\:mm\:ss");
        }


        #endregion 工具栏slide

        #endregion 工具栏

        #region 改变海报机制

        public MediaElementState CurrentPlayState { get; private set; }
        public bool IsSeek { get; private set; }

        private bool firstCheck = true;
        private bool isPlayHalfRecord = false;

        #endregion

        #endregion


        #region 以下Test Code

        /// <summary>
        /// The comment box is cleared and the container's Y offset is reset only when its
        /// RenderTransform is a TranslateTransform. Otherwise the panel is just made visible.
        /// </summary>
        private async void commentButton_Click(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            var transform = this.commentButtonContainer.RenderTransform as TranslateTransform;
            if (transform != null)
            {
                this.commentButtonContainer.IsHoldingEnabled = true;
                this.commentBox.Text = "";
                transform.Y = 0;
            }
            this.commentContainer.Visibility = Visibility.Visible;
            // A short wait lets the panel become visible first, because a collapsed control cannot
            // take focus.
            await Task.Delay(10);
            this.commentBox.Focus(FocusState.Programmatic);
            // The animation starts after focus is set, so it runs on the visible, focused panel.
            this.sbCommentButton.Begin();
        }

        /// <summary>
        /// Cancelling closes the panel, returns comment paging to its first page, clears the typed
        /// text and sets isQuality back to false.
        /// </summary>
        private void cancelButton_Click(object sender, Windows.UI.Xaml.RoutedEventArgs e)
        {
            commentContainer.Visibility = Visibility.Collapsed;
            this.commentButtonContainer.IsHoldingEnabled = true;
            this.commentPage = 1;
            this.commentBox.Text = "";
            this.isQuality = false;
        }
    }
    #endregion
}
