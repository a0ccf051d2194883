// Stand-in for the Windows Phone 8.1 runtime (Windows.UI.Xaml.Controls.MediaElement, WebView): a plain player that
// reads the media bytes over HTTP (with Range on seek) or from a file as a player would, and moves Position with the
// clock; a web view that fetches pages over HTTP and raises its navigation events. No decoding, no rendering.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage.Streams;
using Windows.UI.Core;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace Windows.UI.Xaml.Controls
{
    public sealed partial class MediaElement : FrameworkElement
    {
        /// <summary>Bytes per second of media assumed when the server sends no duration header (the video service's
        /// media rate, 2048 bytes a second, so that a stream without the header lasts its length).</summary>
        public static double BytesPerSecond = 2048;
        /// <summary>How much faster than real time Position moves (the host may speed playback up).</summary>
        public static double TimeScale = 1;
        /// <summary>Each opening reads over a connection of its own, as a player does (no connection is used twice).</summary>
        private static readonly HttpClient Http = new HttpClient(new SocketsHttpHandler { PooledConnectionLifetime = TimeSpan.Zero });

        /// <summary>
        /// MediaElement reads the source's bytes on a background task and derives Position from a
        /// clock rather than from decoded media. Each opening is tagged with a generation number,
        /// so a later Source, SetSource or seek makes the running read stop. WebView fetches pages
        /// with an HttpClient and answers a few scripts by matching text in the fetched page.
        /// </summary>
        private Uri _source;
        private Stream _setStream;
        private int _generation;
        private MediaElementState _state = MediaElementState.Closed;
        private bool _wantPlay;
        private long _length, _read, _offset;
        private TimeSpan _basePosition;
        private DateTime _playStart;
        private bool _seekable;

        public bool AutoPlay { get; set; } = true;
        public double Volume { get; set; } = 0.5;
        public bool IsMuted { get; set; }
        public bool IsLooping { get; set; }
        public bool AreTransportControlsEnabled { get; set; }
        public Stretch Stretch { get; set; }
        public ImageSource PosterSource { get; set; }
        public double Balance { get; set; }
        public bool CanSeek { get { return _seekable; } }
        public bool CanPause { get { return _state != MediaElementState.Closed; } }
        public Duration NaturalDuration { get; private set; }
        public int NaturalVideoWidth { get; private set; }
        public int NaturalVideoHeight { get; private set; }
        public MediaElementState CurrentState { get { return _state; } }
        public double BufferingProgress { get { return _length <= 0 ? 0 : Math.Min(1, (double)(_offset + _read) / _length); } }
        public double DownloadProgress { get { return BufferingProgress; } }
        public double DownloadProgressOffset { get { return _length <= 0 ? 0 : (double)_offset / _length; } }
        /// <summary>Bytes the player has read so far (for the host's screen).</summary>
        public long BytesRead { get { return _read; } }

        public event RoutedEventHandler MediaOpened;
        public event RoutedEventHandler MediaEnded;
        public event ExceptionRoutedEventHandler MediaFailed;
        public event RoutedEventHandler CurrentStateChanged;
        public event RoutedEventHandler BufferingProgressChanged;
        public event RoutedEventHandler DownloadProgressChanged;
        public event RoutedEventHandler SeekCompleted;

        public Uri Source
        {
            get { return _source; }
            set
            {
                _source = value;
                _setStream = null;
                Open(0);
            }
        }

        /// <summary>
        /// mimeType is ignored here, whereas the platform uses it to choose how to decode the
        /// stream.
        /// </summary>
        public void SetSource(IRandomAccessStream stream, string mimeType)
        {
            _source = null;
            _setStream = stream != null ? stream.AsStreamForRead() : null;
            Open(0);
        }

        public TimeSpan Position
        {
            get
            {
                var p = _basePosition;
                if (_state == MediaElementState.Playing) p += TimeSpan.FromTicks((long)((DateTime.UtcNow - _playStart).Ticks * TimeScale));
                return NaturalDuration.HasTimeSpan && p > NaturalDuration.TimeSpan ? NaturalDuration.TimeSpan : p;
            }
            set
            {
                var from = Position;
                _basePosition = value < TimeSpan.Zero ? TimeSpan.Zero : value;
                _playStart = DateTime.UtcNow;
                if (_state == MediaElementState.Closed || _state == MediaElementState.Opening) return;
                // a seek reopens the stream at the matching byte (HTTP Range); a seek to where it already is reads on
                if (_basePosition != from && _source != null && _seekable && NaturalDuration.HasTimeSpan && NaturalDuration.TimeSpan.TotalSeconds > 0)
                    Open((long)(_length * Math.Min(1, _basePosition.TotalSeconds / NaturalDuration.TimeSpan.TotalSeconds)), true);
                Post(() => SeekCompleted?.Invoke(this, new RoutedEventArgs { OriginalSource = this }));
            }
        }

        public void Play()
        {
            _wantPlay = true;
            if (_state == MediaElementState.Closed || _state == MediaElementState.Opening || _state == MediaElementState.Playing) return;
            if (NaturalDuration.HasTimeSpan && Position >= NaturalDuration.TimeSpan) _basePosition = TimeSpan.Zero;
            _playStart = DateTime.UtcNow;
            SetState(MediaElementState.Playing);
        }

        public void Pause()
        {
            _wantPlay = false;
            if (_state != MediaElementState.Playing && _state != MediaElementState.Buffering) return;
            _basePosition = Position;
            SetState(MediaElementState.Paused);
        }

        public void Stop()
        {
            _wantPlay = false;
            if (_state == MediaElementState.Closed) return;
            _basePosition = TimeSpan.Zero;
            SetState(MediaElementState.Stopped);
        }

        private void SetState(MediaElementState state)
        {
            if (_state == state) return;
            _state = state;
            Post(() => CurrentStateChanged?.Invoke(this, new RoutedEventArgs { OriginalSource = this }));
        }

        private void Post(Action a)
        {
            if (UIThread.IsCurrent) a(); else UIThread.Run(a);
        }

        private void Open(long offset, bool seek = false)
        {
            int gen = Interlocked.Increment(ref _generation);
            if (!seek)
            {
                _basePosition = TimeSpan.Zero;
                _length = 0;
                _seekable = false;
                NaturalDuration = default(Duration);
                _wantPlay = AutoPlay;
            }
            _read = 0;
            _offset = offset;
            if (_source == null && _setStream == null)
            {
                SetState(MediaElementState.Closed);
                return;
            }
            if (!seek) SetState(MediaElementState.Opening);
            var uri = _source;
            var set = _setStream;
            Task.Run(() => ReadAsync(gen, uri, set, offset, seek));
        }

        private async Task ReadAsync(int gen, Uri uri, Stream set, long offset, bool seek)
        {
            Stream stream = null;
            HttpResponseMessage response = null;
            try
            {
                double? seconds = null;
                if (set != null) { stream = set; _length = set.CanSeek ? set.Length : 0; _seekable = set.CanSeek; if (set.CanSeek) set.Position = offset; }
                else if (uri.Scheme == "http" || uri.Scheme == "https")
                {
                    var req = new HttpRequestMessage(HttpMethod.Get, uri);
                    req.Headers.Range = new global::System.Net.Http.Headers.RangeHeaderValue(offset, null);
                    response = await Http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead);
                    if (!response.IsSuccessStatusCode) throw new IOException("HTTP " + (int)response.StatusCode + " " + response.ReasonPhrase);
                    var range = response.Content.Headers.ContentRange;
                    _seekable = range != null || response.Headers.AcceptRanges.Contains("bytes");
                    if (response.StatusCode != HttpStatusCode.PartialContent) _offset = offset = 0;
                    if (!seek) _length = range != null && range.Length.HasValue ? range.Length.Value : (response.Content.Headers.ContentLength ?? 0) + offset;
                    foreach (var h in new[] { "X-Content-Duration", "Content-Duration" })
                    {
                        global::System.Collections.Generic.IEnumerable<string> v;
                        double d;
                        if (response.Headers.TryGetValues(h, out v) && double.TryParse(v.First(), global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out d)) seconds = d;
                    }
                    stream = await response.Content.ReadAsStreamAsync();
                }
                else
                {
                    string path = uri.IsFile ? uri.LocalPath : Path.Combine(AppContext.BaseDirectory, Uri.UnescapeDataString(uri.AbsolutePath.TrimStart('/')));
                    stream = File.OpenRead(path);
                    _length = stream.Length;
                    _seekable = true;
                    stream.Position = offset;
                }
                if (gen != _generation) return;
                if (!seek)
                {
                    // The platform takes the duration from the media. This stub uses a duration
                    // header or, failing that, the byte length over BytesPerSecond: for example,
                    // 2048000 bytes at 2048 bytes a second gives 1000 seconds.
                    NaturalDuration = new Duration(TimeSpan.FromSeconds(seconds ?? _length / BytesPerSecond));
                    // The video size is always 640 by 360 here, unlike the platform, which reports
                    // the media's own frame size.
                    NaturalVideoWidth = 640;
                    NaturalVideoHeight = 360;
                    Post(() =>
                    {
                        if (gen != _generation) return;
                        SetState(MediaElementState.Stopped);
                        MediaOpened?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
                        if (_wantPlay) Play();
                    });
                }
                var buffer = new byte[64 * 1024];
                double bytesPerSecond = _length > 0 && NaturalDuration.TimeSpan.TotalSeconds > 0 ? _length / NaturalDuration.TimeSpan.TotalSeconds : BytesPerSecond;
                while (gen == _generation)
                {
                    // read ahead of the play position by at most 10 seconds, as a player's buffer does
                    if ((_offset + _read) / bytesPerSecond > Position.TotalSeconds + 10) { await Task.Delay(100); continue; }
                    int n = await stream.ReadAsync(buffer, 0, buffer.Length);
                    if (n <= 0) break;
                    _read += n;
                    if (_read % (1024 * 1024) < n) Post(() => { BufferingProgressChanged?.Invoke(this, new RoutedEventArgs()); DownloadProgressChanged?.Invoke(this, new RoutedEventArgs()); });
                }
                // all bytes read: play to the end
                while (gen == _generation && NaturalDuration.HasTimeSpan && Position < NaturalDuration.TimeSpan) await Task.Delay(50);
                if (gen != _generation) return;
                Post(() =>
                {
                    if (gen != _generation) return;
                    _basePosition = NaturalDuration.TimeSpan;
                    if (IsLooping) { Position = TimeSpan.Zero; return; }
                    SetState(MediaElementState.Stopped);
                    MediaEnded?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
                });
            }
            catch (Exception e)
            {
                if (gen != _generation) return;
                Post(() =>
                {
                    if (gen != _generation) return;
                    SetState(MediaElementState.Closed);
                    MediaFailed?.Invoke(this, new ExceptionRoutedEventArgs { ErrorMessage = e.Message, OriginalSource = this });
                });
            }
            finally
            {
                if (stream != null && stream != set) stream.Dispose();
                if (response != null) response.Dispose();
            }
        }

        public override string ToString()
        {
            return "MediaElement " + _state + " " + Position.ToString(@"hh\:mm\:ss") + "/" + NaturalDuration.TimeSpan.ToString(@"hh\:mm\:ss") + " " + (_source != null ? _source.ToString() : "");
        }
    }

    /// <summary>A web view: Navigate fetches the page (following redirects one by one, each raising
    /// NavigationStarting), then raises NavigationCompleted and LoadCompleted. InvokeScriptAsync answers the
    /// "eval" of document.body.innerHTML / document.title from the loaded page.</summary>
    public sealed partial class WebView : FrameworkElement
    {
        private static readonly CookieContainer Cookies = new CookieContainer();
        private static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = Cookies, UseCookies = true });
        private Uri _source;
        private int _generation;

        public Uri Source { get { return _source; } set { Navigate(value); } }
        /// <summary>The loaded document (for the host's screen and InvokeScriptAsync).</summary>
        public string DocumentText { get; private set; }
        public string DocumentTitle { get { var m = Regex.Match(DocumentText ?? "", "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline); return m.Success ? m.Groups[1].Value : ""; } }
        /// <summary>
        /// CanGoBack is always false and GoBack does nothing here, unlike the platform's WebView,
        /// which keeps a navigation history.
        /// </summary>
        public bool CanGoBack { get { return false; } }

        public event TypedEventHandler<WebView, WebViewNavigationStartingEventArgs> NavigationStarting;
        public event TypedEventHandler<WebView, WebViewNavigationCompletedEventArgs> NavigationCompleted;
        public event LoadCompletedEventHandler LoadCompleted;
        public event NotifyEventHandler ScriptNotify;
        public event WebViewNavigationFailedEventHandler NavigationFailed;

        public void Navigate(Uri source)
        {
            if (source == null) return;
            int gen = Interlocked.Increment(ref _generation);
            UIThread.Run(() => NavigateAsync(gen, source));
        }

        private async Task NavigateAsync(int gen, Uri uri)
        {
            for (int hop = 0; hop < 10 && gen == _generation; hop++)
            {
                var starting = new WebViewNavigationStartingEventArgs { Uri = uri };
                NavigationStarting?.Invoke(this, starting);
                if (starting.Cancel) return;
                _source = uri;
                string text = null;
                bool ok = false;
                try
                {
                    using (var response = await Http.GetAsync(uri))
                    {
                        if ((int)response.StatusCode >= 300 && (int)response.StatusCode < 400 && response.Headers.Location != null)
                        {
                            uri = new Uri(uri, response.Headers.Location);
                            continue;
                        }
                        text = await response.Content.ReadAsStringAsync();
                        ok = response.IsSuccessStatusCode;
                    }
                }
                catch (Exception e) { text = e.Message; }
                if (gen != _generation) return;
                DocumentText = text;
                Complete(uri, ok);
                return;
            }
        }

        /// <summary>The browser's user agent, which a page's script can read as navigator.userAgent.</summary>
        public static string UserAgent = "Mozilla/5.0 (Mobile; Windows Phone 8.1; Android 4.0; ARM; Trident/7.0; Touch; rv:11.0; IEMobile/11.0; NOKIA; Lumia 630) like Gecko";

        public void NavigateToString(string text)
        {
            Interlocked.Increment(ref _generation);
            DocumentText = text;
            UIThread.Run(() =>
            {
                Complete(null, true);
                // No script engine: the one script the app loads this way reports the user agent on load.
                if (text.Contains("window.external.notify(navigator.userAgent)"))
                    RaiseScriptNotify(UserAgent);
            });
        }

        private void Complete(Uri uri, bool ok)
        {
            // Every failure here reports WebErrorStatus.NotFound, whatever the HTTP status or
            // exception was, unlike the platform, which reports the actual error.
            NavigationCompleted?.Invoke(this, new WebViewNavigationCompletedEventArgs { Uri = uri, IsSuccess = ok, WebErrorStatus = ok ? 0 : Windows.Web.WebErrorStatus.NotFound });
            if (!ok) NavigationFailed?.Invoke(this, new WebViewNavigationFailedEventArgs { Uri = uri });
            LoadCompleted?.Invoke(this, new NavigationEventArgs(null, NavigationMode.New, null, null, uri));
        }

        /// <summary>
        /// No script runs here, unlike the platform. scriptName is ignored, a script naming
        /// document.title returns the title, and one naming innerHTML, outerHTML or innerText
        /// returns the raw markup between the body tags (or the whole document). Anything else
        /// returns an empty string.
        /// </summary>
        public IAsyncOperation<string> InvokeScriptAsync(string scriptName, global::System.Collections.Generic.IEnumerable<string> arguments)
        {
            string script = arguments != null ? string.Join(";", arguments) : "";
            string doc = DocumentText ?? "";
            string result = "";
            if (script.Contains("document.title")) result = DocumentTitle;
            else if (script.Contains("innerHTML") || script.Contains("outerHTML") || script.Contains("innerText"))
            {
                var m = Regex.Match(doc, "<body[^>]*>(.*)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                result = m.Success ? m.Groups[1].Value : doc;
            }
            return Task.FromResult(result).AsAsyncOperation();
        }

        /// <summary>The page's script calls window.external.notify(value) (raised by the host).</summary>
        public void RaiseScriptNotify(string value) { ScriptNotify?.Invoke(this, new NotifyEventArgs(value) { CallingUri = _source }); }

        public void Refresh() { Navigate(_source); }
        public void Stop() { Interlocked.Increment(ref _generation); }
        public void GoBack() { }

        public override string ToString() { return "WebView " + _source; }
    }

    public delegate void WebViewNavigationFailedEventHandler(object sender, WebViewNavigationFailedEventArgs e);

    public sealed partial class WebViewNavigationFailedEventArgs
    {
        public Uri Uri { get; set; }
        public Windows.Web.WebErrorStatus WebErrorStatus { get; set; }
    }
}
