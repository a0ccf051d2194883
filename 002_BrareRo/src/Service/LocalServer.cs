/*
 * Serves one video on a local port as one MP4 built from three parts: the header payload cut out
 * of a header file, the PfvMeta blob, and each segment from its MetaSize offset to its TotalSize.
 * InitF4vs must run first. It picks file or web mode, loads the video info, scans the header to
 * set headerBytes, headerLength and totalLength, and starts the listener. Each connection goes to
 * HandleRequest, which parses a Range header, writes a 200 or 206 head, maps the offset to a
 * segment and pumps data from disk or ranged downloads. A new connection, a new video or a failed
 * write stops a transfer through isSendData, cancelSource and the stored socket.
 */
using Newtonsoft.Json;
using VelveNix.Model;
using BrareRo.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Windows.Networking;
using Windows.Networking.Sockets;
using Windows.Storage;
using Windows.Storage.Streams;

namespace BrareRo.Service
{
    internal class LocalServer
    {
        /// <summary>
        /// Header payload sent at the start of every full response; filled by the backward record
        /// scan in GetLocalMP4HeaderSize or GetWebMP4HeaderSizeAsync.
        /// </summary>
        private byte[] headerBytes;
        /// <summary>
        /// 资源文件总大小
        /// </summary>
        private long totalLength;
        /// <summary>
        /// 资源文件头信息大小
        /// </summary>
        private long headerLength;
        /// <summary>
        /// 视频的配置文件
        /// </summary>
        private VelveNixInfo videoInfo;
       
        /// <summary>
        /// In local mode this is the InitF4vs argument, used as the folder under which the header,
        /// PfvMeta and segment files are looked up.
        /// </summary>
        private string fileDirectory;
        /// <summary>
        /// Cache of resolved segment addresses keyed by segment index; null until the first
        /// successful web init, and emptied on each later one.
        /// </summary>
        private Dictionary<ushort, string> segmentUrls;//下载过的Url地址
        /// <summary>
        /// True while a body is being pumped. It is cleared to stop the loops by a new connection,
        /// a failed write, a missing file or the end of the last segment.
        /// </summary>
        private bool isSendData = false;
        /// <summary>
        /// Chosen in InitF4vs and decides whether files or HTTP range downloads feed the stream.
        /// </summary>
        private bool isLocalFile = false;

        /// <summary>
        /// Created lazily by GetVideoBytesAsync; its default Range header is rewritten before each
        /// request.
        /// </summary>
        private HttpClient httpClient;
        /// <summary>
        /// Task of the connection currently being served; awaited before a new connection or a new
        /// video replaces the shared state.
        /// </summary>
        private Task handleRequestTask;

        /// <summary>
        /// Socket of the current connection, kept so that a new connection can close it.
        /// </summary>
        private StreamSocket streamSocket;
        private StreamSocketListener listener;
        /// <summary>
        /// Cancelled to stop the current transfer; a fresh source is made for each new connection.
        /// </summary>
        private CancellationTokenSource cancelSource;
        /// <summary>
        /// Single-slot lock that lets only one listener_ConnectionReceived call at a time swap the
        /// current connection.
        /// </summary>
        private readonly SemaphoreSlim connectionGate = new SemaphoreSlim(1);
       
        /// <summary>
        /// 获取配置文件和头文件信息(在线地址)
        /// </summary>
        /// <returns>成功为true,失败为false</returns>
        public async Task<HttpResponseArgs<Tuple<TimeSpan?, TimeSpan?>>> InitF4vs(string dordatorF4vUrl)
        {
            #region 标准QIYI视频协议

            HttpResponseArgs<Tuple<TimeSpan?, TimeSpan?>> result = new HttpResponseArgs<Tuple<TimeSpan?, TimeSpan?>>();
            if (string.IsNullOrEmpty(dordatorF4vUrl))
            {
                result.Error = new Exception("F4v初始化参数无效");
                return result;
            }
            // Any argument beginning with "http" is treated as an online address; anything else is
            // taken as a folder name under Constant.DownloadDir.
            if (dordatorF4vUrl.StartsWith("http"))
            {
                this.isLocalFile = false;
            }
            else
            {
                this.isLocalFile = true;
            }
            //启动监听
            if (this.listener == null)
            {
                this.StartListening();
            }
            else if (this.cancelSource != null && !this.cancelSource.IsCancellationRequested)
            {
                // With a listener already running, the running transfer's token is cancelled so
                // its pump loops stop at their next check.
                this.cancelSource.Cancel();
            }
            // Waiting for the previous handler keeps it from reading videoInfo, headerBytes or
            // totalLength while they are reloaded below.
            if (this.handleRequestTask != null)
            {
                await this.handleRequestTask.ConfigureAwait(false);
            }
            if (isLocalFile)
            {
                this.fileDirectory = dordatorF4vUrl;
                // The metadata file sits in the folder named by the argument and has the same
                // name, so an argument abc gives DownloadDir\abc\abc.bin.
                var metaFile = Path.Combine(Constant.DownloadDir, string.Format("{0}\\{1}.bin",this.fileDirectory,this.fileDirectory));
                videoInfo = await ProtoBufSerializer.DeserializeAsync<VelveNixInfo>(metaFile).ConfigureAwait(false);
                if (videoInfo == null)
                {
                    result.Error = new Exception("获取配置文件失败");
                }
                else if (await GetLocalMP4HeaderSize())
                {
                    result.Result = Tuple.Create(videoInfo.StartTime, videoInfo.EndTime);
                }
                else
                {
                    result.Error = new Exception("获取文件头信息失败");
                }
            }
            else
            {
                // Web mode needs a live token because GetF4vRealUrl passes cancelSource.Token; a
                // token cancelled above is replaced here.
                if (this.cancelSource == null || this.cancelSource.IsCancellationRequested)
                {
                    this.cancelSource = new CancellationTokenSource();
                }
                var response = await VelveNixDataService.Instance.GetVideoInfoAsync(dordatorF4vUrl).ConfigureAwait(false);
                if (response.Error == null)
                {
                    this.videoInfo = response.Result;
                    if (this.videoInfo == null)
                    {
                        result.Error = new Exception("获取配置文件失败");
                    }
                    else if (await GetWebMP4HeaderSizeAsync())
                    {
                        // The address cache is reset only after a successful web init, so segment
                        // addresses resolved for the previous video are not reused.
                        if (segmentUrls == null)
                        {
                            segmentUrls = new Dictionary<ushort, string>();
                        }
                        else
                        {
                            segmentUrls.Clear();
                        }
                        result.Result = Tuple.Create(videoInfo.StartTime, videoInfo.EndTime);
                    }
                    else
                    {
                        result.Error = new Exception("获取文件头信息失败");
                    }
                }
                else
                {
                    result.Error = response.Error;
                }
            }
            return result;
             #endregion
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Clearing isSendData and cancelling lets a running pump loop exit; the handler task
            // is not awaited here.
            isSendData = false;
            if (segmentUrls != null)
            {
                segmentUrls.Clear();
            }
            if (listener != null)
            {
                listener.Dispose();
            }
            if (httpClient != null)
            {
                httpClient.Dispose();
            }
            if (cancelSource != null)
            {
                cancelSource.Cancel();
            }
            if (streamSocket != null)
            {
                streamSocket.Dispose();
            }
            // Nulling these makes a later InitF4vs start a new listener, and the HttpClient and
            // token are recreated on demand.
            listener = null;
            httpClient = null;
            headerBytes = null;
            cancelSource = null;
        }

        private void StartListening()
        {
            // The listener is created and bound on a pool thread, and this task is not awaited, so
            // InitF4vs goes on before the port is bound.
            Task.Run(async () =>
            {
                this.listener = new StreamSocketListener();
                this.listener.Control.QualityOfService = SocketQualityOfService.Normal;
                this.listener.ConnectionReceived += listener_ConnectionReceived;
                await this.listener.BindServiceNameAsync(App.Port);
            });
        }

        private async void listener_ConnectionReceived(StreamSocketListener sender, StreamSocketListenerConnectionReceivedEventArgs args)
        {
            // Connections are taken one at a time. A new one stops the request in progress first,
            // whether it is still reading its headers or already sending, by cancelling, closing
            // its socket and waiting for its handler, because only one stream is served at a time.
            await this.connectionGate.WaitAsync().ConfigureAwait(false);
            // HandleRequest assigns streamSocket before its first await, so here the field holds
            // the socket of the handler being stopped.
            if (this.handleRequestTask != null && !this.handleRequestTask.IsCompleted)
            {
                this.isSendData = false;
                if (this.cancelSource != null)
                {
                    this.cancelSource.Cancel();
                    this.cancelSource = null;
                }
                this.streamSocket.Dispose();
                this.streamSocket = null;
                if (this.handleRequestTask != null)
                {
                    await this.handleRequestTask.ConfigureAwait(false);
                    this.handleRequestTask = null;
                }
            }
            // The token was nulled above or may have been cancelled by InitF4vs or a failed write,
            // so the new connection gets a fresh one.
            if (this.cancelSource == null || this.cancelSource.IsCancellationRequested)
            {
                this.cancelSource = new CancellationTokenSource();
            }
            // HandleRequest is not awaited. It runs synchronously up to its first await, which
            // sets streamSocket, and the gate is released while the transfer goes on in the
            // background.
            this.handleRequestTask = this.HandleRequest(args.Socket);
            this.connectionGate.Release();
        }

        /// <summary>
        /// Serves one connection end to end. The response length comes from totalLength, so
        /// InitF4vs must have succeeded first. A request from offset 0 gets the header payload, the
        /// PfvMeta and then segment data; a Range request gets segment data only.
        /// </summary>
        private async Task HandleRequest(StreamSocket socket)
        {
            this.streamSocket = socket;
            long startPosition = 0, endPosition = 0;
            DataReader reader;
            try
            {
                using (reader = new DataReader(socket.InputStream))
                {
                    //这里获取信息，分解信息。。。
                    //判断是否请求视频头size
                    //其他判断bytes-range头部？表示第2次请求
                    reader.InputStreamOptions = InputStreamOptions.Partial;
                    // The first line is the request line and is discarded, so any method or path
                    // gets the same stream. Header lines follow until the empty string
                    // StreamReadLine returns for a blank line.
                    string line = await StreamReadLine(reader).ConfigureAwait(false);
                    line = await StreamReadLine(reader).ConfigureAwait(false);
                    while (line != string.Empty)
                    {
                        if (line.StartsWith("Range"))
                        {
                            // For "Range: bytes=5000-", splitting on '=' gives "5000-" and
                            // splitting on '-' gives "5000" and an empty end, so startPosition is
                            // 5000 and endPosition falls back to totalLength - 1. A start outside
                            // 0 to totalLength - 1 leaves startPosition at 0 and a full 200
                            // response is sent.
                            var rangeParts = line.Split('=');
                            if (rangeParts.Length == 2)
                            {
                                rangeParts = rangeParts[1].Split('-');
                                long rangeStart, rangeEnd;
                                if (rangeParts.Length >= 2 && long.TryParse(rangeParts[0], out rangeStart) && rangeStart >= 0 && rangeStart < totalLength)
                                {
                                    startPosition = rangeStart;
                                    endPosition = long.TryParse(rangeParts[1], out rangeEnd) && rangeEnd >= rangeStart && rangeEnd < totalLength
                                        ? rangeEnd
                                        : totalLength - 1;
                                }
                            }
                            // Reading stops at the Range header; any header lines after it are
                            // left unread.
                            break;
                        }
                        line = await StreamReadLine(reader).ConfigureAwait(false);
                    }
                }
            }
            catch {
                // Only this connection is dropped; the server goes on serving the next one.
                socket.Dispose();
                return;
            }
            DataWriter writer;
            try
            {
                using (writer = new DataWriter(socket.OutputStream))
                {
                    // The encoding only affects the string overload used for the response head;
                    // body data goes through WriteBytes.
                    writer.UnicodeEncoding = Windows.Storage.Streams.UnicodeEncoding.Utf8;
                    var sb = new StringBuilder();
                    // A Range starting at 0, or no Range at all, gets the full 200 response.
                    if (startPosition == 0)
                    {
                        sb.AppendLine("HTTP/1.1 200 OK");
                        sb.AppendLine("Content-Type: video/mp4");
                        sb.AppendLine(string.Format("Content-Length: {0}", totalLength));
                        sb.AppendLine("Connection: Keep-Alive");
                        sb.AppendLine("Accept-Ranges: bytes");
                        sb.AppendLine(string.Empty);
                        // AppendLine ends lines with Environment.NewLine, and the replacement
                        // makes sure the head uses CRLF line endings, including the blank line
                        // that ends it.
                        await this.StoreDataAsync(socket, writer, sb.ToString().Replace(Environment.NewLine, "\r\n")).ConfigureAwait(false);
                    }
                    else
                    {
                        sb.AppendLine("HTTP/1.1 206 Partial Content");
                        sb.AppendLine("Content-Type: video/mp4");
                        // The body always runs to the end of the stream, so Content-Length and
                        // Content-Range use the last byte and not the requested end.
                        sb.AppendLine(string.Format("Content-Length: {0}", totalLength - startPosition));
                        sb.AppendLine("Connection: Keep-Alive");
                        sb.AppendLine(string.Format("Content-Range: bytes {0}-{1}/{2}", startPosition, totalLength - 1, totalLength));
                        sb.AppendLine(string.Empty);

                        await this.StoreDataAsync(socket, writer, sb.ToString().Replace(Environment.NewLine, "\r\n")).ConfigureAwait(false);
                    }
                    // segmentIndex stays 0 for a full response; for a Range request the search
                    // below sets it.
                    ushort segmentIndex = 0;
                    // The pump loops below run only while this stays true.
                    this.isSendData = true;
                    if (startPosition == 0)
                    {
                        bool isOk = false;
                        if (isLocalFile)
                        {
                            isOk = await GetLocalPfvMeta(socket, writer).ConfigureAwait(false);
                        }
                        else
                        {
                            isOk = await GetWebPfvMetaAsync(socket, writer).ConfigureAwait(false);
                        }
                        if (isOk)
                        {
                            // Segment data is read from offset MetaSize of each segment file, so
                            // the full stream goes on right after the first segment's own meta
                            // bytes.
                            startPosition = videoInfo.SegmentList[0].MetaSize;
                        }
                        else
                        {
                            socket.Dispose();
                            this.isSendData = false;
                            if (this.cancelSource != null)
                            {
                                this.cancelSource.Cancel();
                            }
                            return;
                        }

                    }
                    else
                    {
                        // The requested offset counts the header payload and the PfvMeta first, so
                        // both are subtracted to get an offset into the joined segment payloads,
                        // where each segment adds TotalSize - MetaSize bytes. Example:
                        // headerLength 1000, PfvMetaSize 500, segment 0 with TotalSize 10000 and
                        // MetaSize 200, segment 1 with TotalSize 8000 and MetaSize 100, and a
                        // Range start of 12000. The offset is 10500, which exceeds segment 0's
                        // 9800 bytes and leaves 700. In segment 1 the file position becomes 700 +
                        // 100 = 800, and segmentIndex is 1.
                        startPosition = startPosition - videoInfo.PfvMetaSize - headerLength;
                        for (var i = 0; i < videoInfo.SegmentList.Count; i++)
                        {
                            segmentIndex = (ushort)i;
                            if (startPosition + videoInfo.SegmentList[i].MetaSize <= videoInfo.SegmentList[i].TotalSize)
                            {
                                startPosition += videoInfo.SegmentList[i].MetaSize;
                                break;
                            }

                            startPosition = startPosition + videoInfo.SegmentList[i].MetaSize - videoInfo.SegmentList[i].TotalSize;
                        }
                    }
                    // A Range start inside the header or PfvMeta area gives a negative position
                    // here, and it is raised to 0. With the numbers above, a start of 1200 gives
                    // -100.
                    if (startPosition < 0)
                    {
                        startPosition = 0;
                    }
                    // Both pumps run until the last segment is sent, the token is cancelled or
                    // isSendData is cleared.
                    if (isLocalFile)
                    {
                        await this.GetMoreLocalFlvs(socket, writer, segmentIndex, startPosition).ConfigureAwait(false);
                    }
                    else
                    {
                        await this.GetMoreWebFlvsAsync(socket, writer, segmentIndex, startPosition).ConfigureAwait(false);
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// (获取文件头部信息的大小)更新headerLength,headerBytes,totalLength
        /// </summary>
        /// <returns></returns>
        private async Task<bool> GetLocalMP4HeaderSize()
        {
            if (videoInfo == null)
            {
                return false;
            }
            // Only the file name after the last '/' of Mp4HeaderUrl is used, looked up in the
            // video's folder.
            var file = await FileHelper.GetFile(videoInfo.Mp4HeaderUrl.Remove(0, videoInfo.Mp4HeaderUrl.LastIndexOf('/') + 1), this.fileDirectory);
            if (file != null)
            {
                using (var stream = await file.OpenStreamForReadAsync())
                {
                    // The scan walks backwards through records that each end with a 4-byte size.
                    // It reads the size at the end, jumps back that size plus 4 bytes to the
                    // record's first byte, and accepts the record if that byte is 22.
                    stream.Seek(-4, SeekOrigin.End);
                    using (var br = new BinaryReader(stream))
                    {
                        while (stream.Position >= 4)
                        {
                            this.headerLength = br.ReadBytes(4).ToUInt32();
                            
                            // A size larger than the bytes before it ends the scan; this also
                            // keeps the backward seek from going before the start of the stream.
                            if (stream.Position < headerLength + 4)
                            {
                                break;
                            }

                            stream.Seek(-4 - headerLength, SeekOrigin.Current);
                            // ToString() gives the decimal byte value, so this matches a byte
                            // equal to 22.
                            if (br.ReadByte().ToString() == "22")
                            {
                                // The size covers an 11-byte prefix: the byte just read plus the
                                // 10 skipped below. The payload is therefore size - 11 bytes, so a
                                // size of 111 yields a 100-byte headerBytes.
                                this.headerLength -= 11;
                                
                                //无关信息
                                stream.Seek(10, SeekOrigin.Current);
                                using (var reader = new BinaryReader(stream))
                                {
                                    this.headerBytes = reader.ReadBytes((int)this.headerLength);
                                    // totalLength is the length of the served stream: the header
                                    // payload, the whole PfvMeta, and each segment without its
                                    // first MetaSize bytes. It is the Content-Length of a 200
                                    // response and bounds Range starts.
                                    this.totalLength = this.headerLength + videoInfo.PfvMetaSize +
                                                       videoInfo.SegmentList.Sum(x => x.TotalSize - x.MetaSize);

                                }
                                return true;
                            }
                            // Otherwise the scan steps to the previous record. After the type
                            // byte, the position is one past the record start, so -5 lands on the
                            // size field ending the preceding record. Example: a 100-byte file
                            // ending in size 30 has its record start at 66; after the type byte is
                            // read, the next size is read at 62.
                            if (stream.Position >= 5)
                            {
                                stream.Seek(-5, SeekOrigin.Current);
                            }
                           
                        }
                    }

                }
                // Returns true even when no tag-22 box was found, so headerLength, headerBytes and
                // totalLength may keep values left by the scan or by an earlier video.
                return true;
            }
            // False only when the header file is not found in the folder.
            return false;
        }

        /// <summary>
        /// (传输文件头和PfvMeta的数据)
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="writer"></param>
        /// <returns></returns>
        private async Task<bool> GetLocalPfvMeta(StreamSocket socket, DataWriter writer)
        {
            if (videoInfo == null)
            {
                return false;
            }
            // The header payload is written first and then the whole PfvMeta file, the order the
            // stream layout and totalLength assume. Write failures are caught inside
            // StoreDataAsync and show only as a cleared isSendData, which ends the following pump
            // at once.
            var file = await FileHelper.GetFile(videoInfo.PfvMetaUrl.Remove(0, videoInfo.PfvMetaUrl.LastIndexOf('/') + 1), this.fileDirectory);
            if (file != null)
            {
                using (var stream = await file.OpenStreamForReadAsync())
                using (var reader = new BinaryReader(stream))
                {
                    await this.StoreDataAsync(socket, writer, this.headerBytes).ConfigureAwait(false);
                    await this.StoreDataAsync(socket, writer, reader.ReadBytes((int)stream.Length)).ConfigureAwait(false);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// (传输本地视频数据)更新startPosition和index
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="writer"></param>
        /// <param name="index"></param>
        /// <param name="startPosition"></param>
        /// <returns></returns>
        private async Task GetMoreLocalFlvs(StreamSocket socket, DataWriter writer, ushort index, long startPosition)
        {
            if (videoInfo != null)
            {
                // Each pass of this loop handles one segment file; index and startPosition are the
                // current segment and the byte position within its file.
                while (isSendData)
                {
                    if (cancelSource.IsCancellationRequested)
                    {
                        break;
                    }
                    var file = await FileHelper.GetFile(videoInfo.SegmentList[index].Url.Remove(0, videoInfo.SegmentList[index].Url.LastIndexOf('/') + 1), this.fileDirectory);
                    if (file == null)
                    {
                        // A missing segment file ends the stream by closing the socket and
                        // cancelling, so the client gets a response shorter than its
                        // Content-Length.
                        socket.Dispose();
                        this.isSendData = false;
                        if (this.cancelSource != null)
                        {
                            this.cancelSource.Cancel();
                        }
                        break;
                    }
                    using (var stream = await file.OpenStreamForReadAsync())
                    {
                        // startPosition is a position in the segment file, so it already includes
                        // the MetaSize offset.
                        stream.Position = startPosition;
                        using (BinaryReader reader = new BinaryReader(stream))
                        {
                            long readLength;
                            while (isSendData)
                            {
                                if (cancelSource.IsCancellationRequested)
                                {
                                    break;
                                }
                                readLength = stream.Length - stream.Position;
                                // Data goes out in 1048576-byte reads. Once no more than 1049600
                                // bytes remain, they go out in one final read, so after a full
                                // chunk the last one is never 1024 bytes or smaller. Example:
                                // 2500000 remaining bytes go out as 1048576, 1048576 and then
                                // 402848.
                                if (readLength <= 1049600L)
                                {
                                    if (readLength > 0)
                                    {
                                        await this.StoreDataAsync(socket, writer, reader.ReadBytes((int)readLength)).ConfigureAwait(false);
                                    }
                                    break;
                                }
                                await this.StoreDataAsync(socket, writer, reader.ReadBytes(1048576)).ConfigureAwait(false);
                            }
                            // Each following segment starts at its own MetaSize, skipping that
                            // file's meta bytes. After the last segment, or when sending was
                            // stopped, isSendData is cleared and the loop ends.
                            if (isSendData && index < videoInfo.SegmentList.Count - 1)
                            {
                                index++;
                                startPosition = videoInfo.SegmentList[index].MetaSize;
                                continue;
                            }
                            this.isSendData = false;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// (获取文件总大小)更新文件头的bytes
        /// </summary>
        /// <returns></returns>
        private async Task<bool> GetWebMP4HeaderSizeAsync()
        {
            if (this.videoInfo == null)
            {
                return false;
            }
            // The data service turns the header path into a downloadable address, and bytes 0
            // through Mp4HeaderSize are fetched; the HTTP range end is inclusive.
            var response = await VelveNixDataService.Instance.GetVideoUrlAsync(videoInfo.Mp4HeaderUrl).ConfigureAwait(false);
            if (response.Error == null)
            {
                headerBytes = await this.GetVideoBytesAsync(response.Result, 0L, videoInfo.Mp4HeaderSize);
                if (headerBytes != null)
                {
                    using (var stream = new MemoryStream(headerBytes))
                    {
                        stream.Seek(-4, SeekOrigin.End);
                        using (BinaryReader br = new BinaryReader(stream))
                        {
                            // The same backward record scan as GetLocalMP4HeaderSize, run in
                            // memory over the downloaded bytes.
                            while (stream.Position >= 4)
                            {
                                this.headerLength = br.ReadBytes(4).ToUInt32();

                                if (stream.Position < headerLength + 4)
                                {
                                    break;
                                }

                                stream.Seek(-4 - headerLength, SeekOrigin.Current);
                                if (br.ReadByte().ToString() == "22")
                                {
                                    this.headerLength -= 11;

                                    //无关信息
                                    stream.Seek(10, SeekOrigin.Current);
                                    using (var reader = new BinaryReader(stream))
                                    {
                                        // headerBytes held the whole downloaded header file until
                                        // here; now it keeps only the payload.
                                        this.headerBytes = reader.ReadBytes((int)this.headerLength);
                                        this.totalLength = this.headerLength + videoInfo.PfvMetaSize +
                                                           videoInfo.SegmentList.Sum(x => x.TotalSize - x.MetaSize);

                                    }
                                    return true;
                                }
                                if (stream.Position >= 5)
                                {
                                    stream.Seek(-5, SeekOrigin.Current);
                                }

                            }
                            
                        }
                    }
                }
            }
            // Unlike the local variant, finding no record with type byte 22 returns false here,
            // and InitF4vs then reports a header error.
            return false;
        }


        /// <summary>
        /// (获取文件的PfvMeta的Size大小)传头部与PfvMeta数据
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="writer"></param>
        /// <returns></returns>
        private async Task<bool> GetWebPfvMetaAsync(StreamSocket socket, DataWriter writer)
        {
            if (this.videoInfo == null)
            {
                return false;
            }
            // headerBytes keeps the header for every request; the PfvMeta goes through a buffer of its own.
            await this.StoreDataAsync(socket, writer, this.headerBytes).ConfigureAwait(false);//先传头部数据
            // The PfvMeta address is resolved on every full-stream request and fetched as bytes 0
            // through PfvMetaSize. If either step fails, the header payload has already been sent,
            // and the false result makes HandleRequest close the socket.
            var response = await VelveNixDataService.Instance.GetVideoUrlAsync(videoInfo.PfvMetaUrl).ConfigureAwait(false);
            if (response.Error == null)
            {
                string pfvMetaUrl = response.Result;
                var metaBytes = await this.GetVideoBytesAsync(pfvMetaUrl, 0L, videoInfo.PfvMetaSize).ConfigureAwait(false);
                if (metaBytes != null)
                {
                    await this.StoreDataAsync(socket, writer, metaBytes).ConfigureAwait(false);//传pfv的meta头部数据
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// (获取视频数据流)更新startPosition和index
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="writer"></param>
        /// <param name="index"></param>
        /// <param name="startPosition"></param>
        /// <returns></returns>
        private async Task GetMoreWebFlvsAsync(StreamSocket socket, DataWriter writer, ushort index, long startPosition)
        {
            if (this.videoInfo != null)
            {
                while (isSendData)
                {
                    if (cancelSource.IsCancellationRequested)
                    {
                        break;
                    }
                    while (isSendData)
                    {
                        if (cancelSource.IsCancellationRequested)
                        {
                            break;
                        }
                        byte[] bytes;
                        // readLength is what remains of the segment from startPosition, measured
                        // against TotalSize.
                        long readLength = videoInfo.SegmentList[index].TotalSize - startPosition;
                        if (readLength > 1049600L)
                        {
                            // An inclusive range from startPosition to startPosition + 1048576
                            // returns 1048577 bytes, so the position then advances by 1048577.
                            // Example: with TotalSize 3000000 from position 200, the requests are
                            // 200-1048776, then 1048777-2097353, and then the remaining 902646
                            // bytes at once.
                            bytes = await this.GetVideoBytesAsync(index, startPosition, startPosition + 1048576L);
                            if (bytes != null)
                            {
                                await this.StoreDataAsync(socket, writer, bytes).ConfigureAwait(false);
                                startPosition += 1048577L;
                            }
                            // A failed download leaves startPosition unchanged, so the same range
                            // is requested again until it succeeds, sending stops or the token is
                            // cancelled.
                            continue;
                        }
                        if (readLength > 0)
                        {
                            bytes = await this.GetVideoBytesAsync(index, startPosition, startPosition + readLength);
                            
                            if (bytes == null)
                            {
                                // A failed final download is likewise requested again from the
                                // same position.
                                continue;
                            }
                            await this.StoreDataAsync(socket, writer, bytes).ConfigureAwait(false);
                        }
                        break;
                    }
                    // The same segment step as the local pump: the next segment starts at its
                    // MetaSize, and the loop ends after the last one.
                    if (isSendData && index < videoInfo.SegmentList.Count - 1)
                    {
                        index++;
                        startPosition = videoInfo.SegmentList[index].MetaSize;
                        continue;
                    }
                    this.isSendData = false;
                    break;
                }
            }
        }




        /// <summary>
        /// 获取视频的字节流
        /// </summary>
        /// <param name="realUrl">视频地址</param>
        /// <param name="startPosition">起始位置</param>
        /// <param name="endPosition">结束位置</param>
        /// <returns>视频字节流</returns>
        private async Task<byte[]> GetVideoBytesAsync(string realUrl, long startPosition, long endPosition)
        {
            // One HttpClient is created lazily and shared by both overloads; Dispose releases it.
            if (this.httpClient == null)
            {
                this.httpClient = new HttpClient();
            }
            try
            {
                // The range is set on DefaultRequestHeaders, which is client-wide state. Each call
                // therefore sets its own range right before sending.
                this.httpClient.DefaultRequestHeaders.Range = new RangeHeaderValue(startPosition, endPosition);
                return await this.httpClient.GetByteArrayAsync(realUrl).ConfigureAwait(false);
            }
            catch
            {

            }
            // Any failure, including a non-success status that GetByteArrayAsync turns into an
            // exception, yields null.
            return null;
        }

        /// <summary>
        /// 获取视频的字节流
        /// </summary>
        /// <param name="index">视频片段的索引</param>
        /// <param name="startPosition">起始位置</param>
        /// <param name="endPosition">结束位置</param>
        /// <returns>视频字节流</returns>
        private async Task<byte[]> GetVideoBytesAsync(ushort index, long startPosition, long endPosition)
        {
            // The segment's address comes through the cache in GetF4vRealUrl; when it cannot be
            // resolved, null is returned.
            var realUrl = await this.GetF4vRealUrl(index).ConfigureAwait(false);
            if (realUrl != null)
            {
                if (this.httpClient == null)
                {
                    this.httpClient = new HttpClient();
                }
                try
                {
                    this.httpClient.DefaultRequestHeaders.Range = new RangeHeaderValue(startPosition, endPosition);
                    using (var response = await this.httpClient.GetAsync(realUrl).ConfigureAwait(false))
                    {
                        // Only a 206 Partial Content answer yields data; any other status returns
                        // null.
                        if (response.StatusCode == HttpStatusCode.PartialContent)
                        {
                            return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        }
                        else if (response.StatusCode == HttpStatusCode.MethodNotAllowed)
                        {
                            // A 405 answer drops the cached address for this segment, so the next
                            // attempt from the retry loop asks the data service for a new one.
                            if (this.segmentUrls.ContainsKey(index))
                            {
                                this.segmentUrls.Remove(index);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                   
                }
            }
            return null;
        }

        /// <summary>
        /// 获取F4v地址的真实地址
        /// </summary>
        /// <param name="index">视频片段的索引</param>
        /// <returns>F4v的真实地址</returns>
        private async Task<string> GetF4vRealUrl(ushort index)
        {
            // Resolved addresses are cached per segment index for the current video. segmentUrls
            // exists only after a successful web InitF4vs; before that this returns null.
            if (this.videoInfo != null && segmentUrls != null)
            {
                if (this.segmentUrls.ContainsKey(index))
                {
                    return this.segmentUrls[index];
                }
                // The lookup is passed the token of the current transfer.
                var response = await VelveNixDataService.Instance.GetVideoUrlAsync(videoInfo.SegmentList[index].Url,this.cancelSource.Token).ConfigureAwait(false);
                if (response.Error == null)
                {
                    this.segmentUrls[index] = response.Result;
                    return response.Result;
                }
            }
            return null;
        }

        /// <summary>
        /// 分块传输视频数据
        /// </summary>
        /// <param name="socket"></param>
        /// <param name="writer"></param>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private async Task StoreDataAsync(StreamSocket socket, DataWriter writer, string buffer)
        {
            try
            {
                // WriteString only buffers the text; StoreAsync then writes it to the socket.
                writer.WriteString(buffer);
                await writer.StoreAsync();
                buffer = null;
            }
            catch
            {
                // A failed write closes the socket, clears isSendData and cancels the token. The
                // pump loops check these, so this is how a closed connection stops them.
                buffer = null;
                socket.Dispose();
                this.isSendData = false;
                if (this.cancelSource != null)
                {
                    this.cancelSource.Cancel();
                }
            }
        }

        private async Task StoreDataAsync(StreamSocket socket, DataWriter writer, byte[] buffer)
        {
            try
            {
                // Same as the string overload, for body data. Awaiting StoreAsync means the next
                // chunk is not read or downloaded until this one has been stored.
                writer.WriteBytes(buffer);
                await writer.StoreAsync();
                buffer = null;
            }
            catch
            {
                buffer = null;
                socket.Dispose();
                this.isSendData = false;
                if (this.cancelSource != null)
                {
                    this.cancelSource.Cancel();
                }
            }
        }

        /// <summary>
        /// 读取HTTP消息头
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private async Task<string> StreamReadLine(DataReader reader)
        {
            string line = string.Empty;
            while (true)
            {
                // Only one byte is loaded at a time. With InputStreamOptions.Partial, the load
                // returns as soon as data arrives.
                await reader.LoadAsync(1);
                int ch = reader.ReadByte();
                switch (ch)
                {
                    // CR (13) is skipped and LF (10) ends the line, so CRLF and bare LF endings
                    // both work, and a blank line comes back as an empty string.
                    case 13:
                        continue;
                    case 10:
                        return line;
                }
                // Each byte becomes one char, so only single-byte characters read correctly; that
                // covers header names and the Range value.
                line = line + Convert.ToChar(ch);
            }
        }
    }
}
