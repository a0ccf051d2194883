/*
 * Lets the user pan and pinch-zoom a picked image under a fixed centred square, then crops the
 * matching source pixels into an in-memory stream. The caller sets the static PickedFile before
 * navigating here. OnNavigatedTo loads that file and sizes it so its shorter side equals CropSize,
 * and InitMask re-centres the square rect on each size change. A non-inertial manipulation step is
 * undone whenever the square would leave the image. Crop maps the square from screen units to
 * source pixels through the image's on-screen bounds, transcodes into the static WriteStream and
 * previews the result. Accept rewinds that stream, sets IsImageAccepted and goes back, so the
 * previous page reads both statics.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;

using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Graphics.Imaging;
using Windows.Media.Capture;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.UI.Core;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;
using BrareRo.ViewModel;
using BrareRo.Common;
using BrareRo.Model;
using BrareRo.Helper;

using Windows.UI;
using Windows.UI.ViewManagement;

namespace BrareRo.View
{
    public sealed partial class PhotoChooserPage: Page
    {
        /// <summary>
        /// Static so it can be set before this page exists; it is read by OnNavigatedTo and
        /// reopened on every crop, and nothing on this page clears it.
        /// </summary>
        public static StorageFile PickedFile = null;
        private NavigationHelper navigationHelper;
        //裁剪图片的大小
        public double CropSize;

        //遮罩层的矩形
        private Rect cropRect;
        //源图尺寸缩放比例
         double scale = 1;

        /// <summary>
        /// Running totals of the gesture: deltas are added to these and to scale, then copied into
        /// img_transform, and a double tap resets them.
        /// </summary>
        double translate_x = 0, translate_y = 0;//平移变换的距离

        public PhotoChooserPage()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
            this.Loaded += PhotoChooserPage_Loaded;
            this.SizeChanged += PhotoChooserPage_SizeChanged;
            CropSize = 300;
        }

        private async void PhotoChooserPage_Loaded(object sender, RoutedEventArgs e)
        {
            var statusBar = StatusBar.GetForCurrentView();
            statusBar.BackgroundColor = Colors.Transparent;
            await statusBar.HideAsync();
        }

        private void PhotoChooserPage_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Re-runs on every size change so the square and the mask stay centred.
            InitMask();
        }

        //初始化遮罩层
        private void InitMask()
        {
            double w = Window.Current.Bounds.Width;
            double h = Window.Current.Bounds.Height;
            // The mask is laid out only when the window is larger than the frame on both sides;
            // otherwise cropRect keeps its previous value.
            if (w > CropSize && h > CropSize)
            {
                // Centres the frame; e.g. a 400-wide window with CropSize 300 gives a 50 margin on
                // each side.
                double left = (w - CropSize) / 2;
                double top = (h - CropSize) / 2;
                cropRect = new Rect(left, top, CropSize, CropSize);

                // Making the border's thickness equal to the margins fills everything outside the
                // centred square and leaves an open hole exactly at cropRect.
                borderMask.BorderThickness = new Thickness(left, top, left, top);
                borderMask.Width = w;
                borderMask.Height = h;
                // Aligns the untransformed image's top-left with the square's, so at scale 1 and
                // no translation an image whose shorter side is CropSize covers the square.
                Canvas.SetLeft(img, left);
                Canvas.SetTop(img, top);
                // Centres the preview horizontally from its current ActualWidth.
                Canvas.SetLeft(imgResult, (w - imgResult.ActualWidth) / 2);
            }
        }

        #region NavigationHelper,可以让此页面应对不同的视图状态
        private void NavigationHelper_LoadState(object sender, LoadStateEventArgs e)
        {
        }

        private void NavigationHelper_SaveState(object sender, SaveStateEventArgs e)
        {
        }

        /// <summary>
        /// 使用在导航过程中传递的内容填充页。  在从以前的会话
        /// 重新创建页时，也会提供任何已保存状态。
        /// </summary>
        /// <param name="e">事件数据，其中包含导航请求的最初传递的参数和
        /// 已保留的页状态。此参数值将为 null。
        /// 页。</param>
        protected async override void OnNavigatedTo(NavigationEventArgs e)
        {
            if (PickedFile != null)
            {
                BitmapImage bitmap = new BitmapImage();
                var stream = await PickedFile.OpenAsync(FileAccessMode.Read);
                bitmap.SetSource(stream);
                // The layout width or height is set only after the bitmap is known, because which
                // side is shorter decides which dimension gets CropSize.
                img.Source = bitmap;
                // Only the shorter side is set to CropSize, so the image covers the square frame at
                // scale 1 and the other side overflows rather than leaving gaps.
                if (bitmap.PixelHeight > bitmap.PixelWidth)
                {
                    img.Width = CropSize;
                }
                else
                {
                    img.Height = CropSize;
                }
                bitmap = null;
            }
            navigationHelper.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            navigationHelper.OnNavigatedFrom(e);
        }
        #endregion

        private void Image_ManipulationDelta(object sender, ManipulationDeltaRoutedEventArgs e)
        {
            e.Handled = true;

            lock (manipulationLock)
            {

                // Inertial deltas are ignored, so the image stops moving as soon as the finger
                // lifts.
                if (!e.IsInertial)
                {
                    translate_x += e.Delta.Translation.X;
                    translate_y += e.Delta.Translation.Y;
                    // Scale compounds by multiplication; for example, steps of 1.1 and then 0.9
                    // leave 0.99.
                    scale *= e.Delta.Scale;

                    #region 位移缩放
                    // The transform is applied before the check because IsValide measures the
                    // rendered position through TransformToVisual.
                    img_transform.TranslateX = translate_x;
                    img_transform.TranslateY = translate_y;
                    img_transform.ScaleX = img_transform.ScaleY = scale;

                    #endregion

                    //如果裁剪区域超出边界，则返回操作
                    if (!IsValide())
                    {
                        // The step is reverted by subtracting the translation and dividing the
                        // scale, so the image ends each step with the square still inside it.
                        translate_x -= e.Delta.Translation.X;
                        translate_y -= e.Delta.Translation.Y;
                        scale /= e.Delta.Scale;
                        #region 位移缩放
                        img_transform.TranslateX = translate_x;
                        img_transform.TranslateY = translate_y;
                        img_transform.ScaleX = img_transform.ScaleY = scale;


                        #endregion

                    }
                }
            }



        }

        /// <summary>
        /// 判断当前裁剪的区域是否位于图片内，如果超出了边界，则返回false
        /// </summary>
        /// <returns></returns>
        private bool IsValide()
        {
            // Image bounds in LayoutRoot coordinates, including img_transform. Intersect keeps
            // only the overlap, which equals cropRect only when the square lies wholly inside the
            // image. For example, with a square at x 50 of width 300, an image starting at x 40
            // passes, but one starting at x 60 overlaps only 290 wide and fails.
            Rect rect_img = this.GetBounds(img, LayoutRoot);
            rect_img.Intersect(cropRect);
            if (rect_img == cropRect)
            {
                return true;
            }

            return false;
        }

        public Rect GetBounds(FrameworkElement childElement, FrameworkElement parentElement)
        {
            // TransformBounds returns the axis-aligned box of the element's local rect after every
            // transform up to the parent, so scale and translation are included.
            return childElement.TransformToVisual(parentElement).TransformBounds(new

            Rect(0, 0, childElement.ActualWidth, childElement.ActualHeight));
        }

        /// <summary>
        /// 取消变换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LayoutRoot_DoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
        {
            e.Handled = true;
            // The chain also sets both translations to 1, and the next line sets them to 0, so
            // these two lines must stay in this order.
            img_transform.ScaleX = img_transform.ScaleY = translate_x = translate_y = scale = 1;
            img_transform.TranslateY = img_transform.TranslateX = translate_x = translate_y = 0;
        }

        /// <summary>
        /// 裁剪,并保存到流中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void AppBarButton_Crop_Click(object sender, RoutedEventArgs e)
        {
            //禁用按钮
            appBar.IsEnabled = false;
            try
            {
                if (PickedFile == null)
                    return;
                // The file is reopened so the decoder works on the original pixels, independent of
                // the displayed size.
                using (IRandomAccessStreamWithContentType sourceStream = await PickedFile.OpenReadAsync())
                {
                    //来源图片的解码器
                    BitmapDecoder bitmapDecoder = await BitmapDecoder.CreateAsync(sourceStream);
                    //内存流
                    if (WriteStream != null)
                        WriteStream.Dispose();
                    // A fresh stream is created for each crop, and the previous one is disposed
                    // just before.
                    WriteStream = new InMemoryRandomAccessStream();
                    //转码器
                    BitmapEncoder bitmapEncoder = await BitmapEncoder.CreateForTranscodingAsync(WriteStream, bitmapDecoder);

                    //计算出需要截下多大的图
                    Rect rect = GetBounds(img, LayoutRoot);
                    // Source pixels per layout unit, taken from the width alone, which relies on
                    // the uniform scale. For example, a 3000-pixel-wide source shown 600 units
                    // wide gives 5, so a square at x 50 over an image at x -10 starts at pixel 300
                    // and is 1500 pixels wide.
                    double pixelRatio = bitmapDecoder.PixelWidth / rect.Width;

                    //裁剪，配置转码器参数
                    bitmapEncoder.BitmapTransform.Bounds = new BitmapBounds()
                    {
                        X = (uint)Math.Round((cropRect.X - rect.X) * pixelRatio, 0),
                        Y = (uint)Math.Round((cropRect.Y - rect.Y) * pixelRatio, 0),
                        Width = (uint)Math.Round(cropRect.Width * pixelRatio, 0),
                        Height = (uint)Math.Round(cropRect.Height * pixelRatio, 0)

                    };
                    //进行转码，将截取的结果写入到写入流中
                    await bitmapEncoder.FlushAsync();
                    // The flush leaves the stream at its end: the preview reads it from the start.
                    WriteStream.Seek(0);

                    BitmapImage croppedBitmap = new BitmapImage();
                    croppedBitmap.SetSource(WriteStream);
                    imgResult.Source = croppedBitmap;

                    // Size divided by Constant.MB is compared with 5. The dialog only warns:
                    // WriteStream keeps the result, and Accept still allows it.
                    if (WriteStream.Size / Constant.MB > 5)//超过5M
                    {
                        await new MessageDialog(string.Format("图片大于 5MB（当前{0:0.0}MB),请重新选择", WriteStream.Size / Constant.MB)).ShowAsync();
                    }


                    bitmapDecoder = null;
                    
                }
            }
            catch (Exception ex)
            {
                // Failures in decoding, transcoding or preview all end here and are reported with
                // the exception message.
                new MessageDialog("截图区域超出边界了:" + ex.Message).ShowAsync();
            }

            //启用按钮
            appBar.IsEnabled = true;
        }

        //返回上页并将内存流传值
        private async void AppBarButton_Accept_Click(object sender, RoutedEventArgs e)
        {
            // Accepting needs a non-empty crop result, and navigation happens only when there is a
            // page to return to.
            if (WriteStream != null && WriteStream.Size > 0)
            {
                if (this.Frame.CanGoBack)
                {
                    // Rewound so the reader on the previous page starts at the first byte,
                    // wherever earlier reads left the position.
                    WriteStream.Seek(0);
                    IsImageAccepted = true;
                    this.Frame.GoBack();
                }
            }
            else
            {
                await new MessageDialog("您没有截取图片").ShowAsync();
            }

        }

        /// <summary>
        /// Static, so the latest crop outlives this page instance and is visible to the page that
        /// navigated here.
        /// </summary>
        public static InMemoryRandomAccessStream WriteStream;
        public static bool IsImageAccepted = false;

        /// <summary>
        /// A per-instance lock object held around each manipulation step's read, modify and
        /// possible revert of the transform values.
        /// </summary>
        object manipulationLock = new object();//锁

    }
}
