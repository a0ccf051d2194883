/*
 * Shows one image at a time from the list split out of Source, and a four-second DispatcherTimer
 * moves to the next one. Setting Source stops the timer, shows the first image at once and
 * restarts the timer only when the list is not empty. Each index shown is reported through
 * SwichImage.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;

namespace BrareRo.Controls
{
    public delegate void SwichImageHandler(int curIndex);

    /// <summary>
    /// The home page's focus carousel: Source holds the image addresses joined by
    /// "%rfarrseparator%"; every few seconds the next one is shown and SwichImage tells its index.
    /// </summary>
    public class PhotoLiveTileBase : ContentControl
    {
        private const string Separator = "%rfarrseparator%";
        private readonly Image _image = new Image();
        private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(4) };
        private string[] _photos = new string[0];
        private string _source;

        public event SwichImageHandler SwichImage;

        public PhotoLiveTileBase()
        {
            this.Content = _image;
            // The modulo wraps after the last photo: with 3 photos, index 2 goes to 0. The timer
            // only runs while the list is not empty, so the length is never zero here.
            _timer.Tick += (sender, e) => ShowPhoto((CurrentPhotoIndex + 1) % _photos.Length);
        }

        public int CurrentPhotoIndex { get; private set; }

        public string Source
        {
            get { return _source; }
            set
            {
                _source = value;
                // Empty pieces are dropped, so a doubled separator adds no blank photo.
                _photos = string.IsNullOrEmpty(value) ? new string[0] : value.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries);
                _timer.Stop();
                if (_photos.Length > 0)
                {
                    ShowPhoto(0);
                    _timer.Start();
                }
            }
        }

        private void ShowPhoto(int index)
        {
            CurrentPhotoIndex = index;
            _image.Source = new BitmapImage(new Uri(_photos[index]));
            if (SwichImage != null)
            {
                SwichImage(index);
            }
        }
    }
}
