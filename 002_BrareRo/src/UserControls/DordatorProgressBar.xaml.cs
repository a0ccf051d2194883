/*
 * Shows an indeterminate progress bar with an optional caption beneath the parent view. Three
 * dependency properties drive it: Text supplies the caption, IsOnProgress starts and stops the
 * bar's animation, and IsShowText picks the caption's visibility while loading. The caption is
 * visible only when IsOnProgress is true and IsShowText is Visible; in every other case it is
 * collapsed. Each property uses a static callback that forwards to a protected virtual instance
 * method, so subclasses can override the reaction.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace BrareRo.UserControls
{
    /// <summary>
    /// VelveNix 加载进度条
    /// </summary>
    public partial class DordatorProgressBar
    {
        public DordatorProgressBar()
        {
            // Must run before any property callback, since the callbacks touch the named child
            // elements.
            this.InitializeComponent();
        }

        /// <summary>
        /// 加载进度条Text
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof (string), typeof (DordatorProgressBar), new PropertyMetadata(default(string), OnTextChanged));

        /// <summary>
        /// 加载进度条Text
        /// </summary>
        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        ///  加载进度条Text属性值变化回调
        /// </summary>
        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DordatorProgressBar) d).OnTextChanged(e);
        }

        /// <summary>
        /// 加载进度条Text属性值变化回调
        /// </summary>
        protected virtual void OnTextChanged(DependencyPropertyChangedEventArgs e)
        {
            // 获取变更的新值
            var newValue = e.NewValue;
            // A null value is ignored, so setting Text to null leaves the previous caption on
            // screen.
            if (newValue == null)
            {
                return;
            }

            txtProgressBarText.Text = newValue.ToString();
            // A new caption can change the control's desired size, so a fresh layout pass is
            // requested.
            this.InvalidateMeasure();
        }

        /// <summary>
        /// 是否显示Text
        /// </summary>
        public static readonly DependencyProperty IsShowTextProperty = DependencyProperty.Register(
            "IsShowText", typeof (Visibility), typeof (DordatorProgressBar), new PropertyMetadata(Visibility.Visible, OnIsShowTextChanged));

        /// <summary>
        /// 是否显示Text
        /// </summary>
        public Visibility IsShowText
        {
            get { return (Visibility) GetValue(IsShowTextProperty); }
            set { SetValue(IsShowTextProperty, value); }
        }

        /// <summary>
        /// 是否显示Text属性值变化回调
        /// </summary>
        private static void OnIsShowTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DordatorProgressBar)d).OnIsShowTextChanged(e);
        }

        /// <summary>
        /// 是否显示Text属性值变化回调
        /// </summary>
        protected virtual void OnIsShowTextChanged(DependencyPropertyChangedEventArgs e)
        {
            // While not loading the caption stays hidden, as OnIsOnProgressChanged keeps it.
            this.txtProgressBarText.Visibility = IsOnProgress ? IsShowText : Visibility.Collapsed;
        }

        /// <summary>
        /// 正在加载
        /// </summary>
        public static readonly DependencyProperty IsOnProgressProperty = DependencyProperty.Register(
            "IsOnProgress", typeof (bool), typeof (DordatorProgressBar), new PropertyMetadata(false, OnIsOnProgressChanged));

        /// <summary>
        /// 正在加载
        /// </summary>
        public bool IsOnProgress
        {
            get { return (bool) GetValue(IsOnProgressProperty); }
            set { SetValue(IsOnProgressProperty, value); }
        }

        /// <summary>
        /// 正在加载属性值变化回调
        /// </summary>
        private static void OnIsOnProgressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DordatorProgressBar)d).OnIsOnProgressChanged(e);
        }

        /// <summary>
        /// 正在加载属性值变化回调
        /// </summary>
        protected virtual void OnIsOnProgressChanged(DependencyPropertyChangedEventArgs e)
        {
            // Keeps the bar's animation running only while loading; when IsOnProgress is false the
            // bar stops animating.
            this.moreProgressBar.IsIndeterminate = IsOnProgress;
            if (!IsOnProgress)
            {
                // Stopping the load always hides the caption, whatever IsShowText holds.
                this.txtProgressBarText.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Starting the load restores the caption with the visibility chosen by IsShowText,
                // e.g. Collapsed keeps it hidden.
                this.txtProgressBarText.Visibility = IsShowText;
            }
        }
    }
}
