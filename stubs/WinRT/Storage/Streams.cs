// Stand-in for the Windows Phone 8.1 runtime (Windows.Storage.Streams, System.IO/System.Runtime.InteropServices.WindowsRuntime extensions): streams over .NET streams.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Streams;

namespace Windows.Storage.Streams
{
    public enum InputStreamOptions { None = 0, Partial = 1, ReadAhead = 2 }

    public enum UnicodeEncoding { Utf8 = 0, Utf16LE = 1, Utf16BE = 2 }

    public interface IBuffer
    {
        uint Capacity { get; }
        uint Length { get; set; }
    }

    /// <summary>A byte array with a length.</summary>
    public sealed class Buffer : IBuffer
    {
        internal byte[] Data;
        public Buffer(uint capacity) { Data = new byte[capacity]; }
        internal Buffer(byte[] data, uint length) { Data = data; Length = length; }
        public uint Capacity => (uint)Data.Length;
        public uint Length { get; set; }
    }

    public interface IInputStream : IDisposable { }

    public interface IOutputStream : IDisposable { }

    public interface IRandomAccessStream : IInputStream, IOutputStream
    {
        ulong Size { get; set; }
        ulong Position { get; }
        bool CanRead { get; }
        bool CanWrite { get; }
        void Seek(ulong position);
    }

    public interface IContentTypeProvider
    {
        string ContentType { get; }
    }

    public interface IRandomAccessStreamWithContentType : IRandomAccessStream, IContentTypeProvider { }

    public interface IRandomAccessStreamReference
    {
        IAsyncOperation<IRandomAccessStreamWithContentType> OpenReadAsync();
    }

    /// <summary>Any stand-in stream: the .NET stream under it.</summary>
    internal interface INetStream
    {
        Stream Stream { get; }
    }

    /// <summary>A WinRT stream over a .NET stream (files, AsRandomAccessStream, sockets).</summary>
    internal class RandomAccessStream : IRandomAccessStreamWithContentType, INetStream
    {
        private readonly bool _owns;
        public RandomAccessStream(Stream stream, string contentType = "application/octet-stream", bool owns = true)
        {
            Stream = stream; ContentType = contentType; _owns = owns;
        }
        public Stream Stream { get; }
        public string ContentType { get; }
        public ulong Size { get => (ulong)Stream.Length; set => Stream.SetLength((long)value); }
        public ulong Position => (ulong)Stream.Position;
        public bool CanRead => Stream.CanRead;
        public bool CanWrite => Stream.CanWrite;
        public void Seek(ulong position) => Stream.Position = (long)position;
        public void Dispose() { if (_owns) Stream.Dispose(); }
    }

    public sealed class InMemoryRandomAccessStream : IRandomAccessStream, INetStream
    {
        private readonly MemoryStream _m = new MemoryStream();
        Stream INetStream.Stream => _m;
        public ulong Size { get => (ulong)_m.Length; set => _m.SetLength((long)value); }
        public ulong Position => (ulong)_m.Position;
        public bool CanRead => true;
        public bool CanWrite => true;
        public void Seek(ulong position) => _m.Position = (long)position;
        public void Dispose() => _m.Dispose();
    }

    public sealed class RandomAccessStreamReference : IRandomAccessStreamReference
    {
        private readonly IStorageFile _file;
        private RandomAccessStreamReference(IStorageFile file) { _file = file; }
        public static RandomAccessStreamReference CreateFromFile(IStorageFile file) => new RandomAccessStreamReference(file);
        public IAsyncOperation<IRandomAccessStreamWithContentType> OpenReadAsync() => AsyncResult.Of<IRandomAccessStreamWithContentType>(() =>
            new RandomAccessStream(new FileStream(_file.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), ContentTypes.Of(_file.Path)));
    }

    public sealed class DataReaderLoadOperation : AsyncOperation<uint>
    {
        internal DataReaderLoadOperation(Task<uint> task) : base(task) { }
    }

    public sealed class DataWriterStoreOperation : AsyncOperation<uint>
    {
        internal DataWriterStoreOperation(Task<uint> task) : base(task) { }
    }

    /// <summary>Reads what LoadAsync brought from the stream (or a buffer) into its queue.</summary>
    public sealed class DataReader : IDisposable
    {
        private readonly IInputStream _input;
        private readonly Queue<byte> _loaded = new Queue<byte>();

        public DataReader(IInputStream inputStream) { _input = inputStream; }

        public static DataReader FromBuffer(IBuffer buffer)
        {
            var r = new DataReader(null);
            var b = (Buffer)buffer;
            for (int i = 0; i < b.Length; i++) r._loaded.Enqueue(b.Data[i]);
            return r;
        }

        public InputStreamOptions InputStreamOptions { get; set; }
        public UnicodeEncoding UnicodeEncoding { get; set; }
        public uint UnconsumedBufferLength => (uint)_loaded.Count;

        public DataReaderLoadOperation LoadAsync(uint count) => new DataReaderLoadOperation(Load(count));

        private async Task<uint> Load(uint count)
        {
            var s = ((INetStream)_input).Stream;
            var buf = new byte[count];
            int got = 0;
            while (got < count)
            {
                int n = await s.ReadAsync(buf, got, (int)count - got).ConfigureAwait(false);
                if (n == 0) break;
                got += n;
                if ((InputStreamOptions & InputStreamOptions.Partial) != 0) break;
            }
            for (int i = 0; i < got; i++) _loaded.Enqueue(buf[i]);
            return (uint)got;
        }

        public byte ReadByte()
        {
            if (_loaded.Count == 0) throw new InvalidOperationException("The operation attempted to access data outside the valid range");
            return _loaded.Dequeue();
        }

        public void ReadBytes(byte[] value)
        {
            if (_loaded.Count < value.Length) throw new InvalidOperationException("The operation attempted to access data outside the valid range");
            for (int i = 0; i < value.Length; i++) value[i] = _loaded.Dequeue();
        }

        /// <summary>
        /// The count is taken as bytes whatever the encoding. Under Utf16LE or Utf16BE,
        /// ReadString(4) therefore gives two characters here, while the Windows Runtime counts code
        /// units of the set encoding and would give four.
        /// </summary>
        public string ReadString(uint codeUnitCount)
        {
            var bytes = new byte[codeUnitCount];
            ReadBytes(bytes);
            return DataWriter.EncodingOf(UnicodeEncoding).GetString(bytes);
        }

        public void Dispose() => _input?.Dispose();
    }

    /// <summary>Collects bytes; StoreAsync writes them to the stream.</summary>
    public sealed class DataWriter : IDisposable
    {
        private readonly IOutputStream _output;
        private readonly MemoryStream _pending = new MemoryStream();

        public DataWriter(IOutputStream outputStream) { _output = outputStream; }

        public UnicodeEncoding UnicodeEncoding { get; set; }
        public uint UnstoredBufferLength => (uint)_pending.Length;

        internal static global::System.Text.Encoding EncodingOf(UnicodeEncoding e) => e == UnicodeEncoding.Utf16LE ? global::System.Text.Encoding.Unicode
            : e == UnicodeEncoding.Utf16BE ? global::System.Text.Encoding.BigEndianUnicode : new global::System.Text.UTF8Encoding(false);

        public uint WriteString(string value)
        {
            var bytes = EncodingOf(UnicodeEncoding).GetBytes(value);
            _pending.Write(bytes, 0, bytes.Length);
            return (uint)bytes.Length;
        }

        public void WriteBytes(byte[] value) => _pending.Write(value, 0, value.Length);

        public DataWriterStoreOperation StoreAsync() => new DataWriterStoreOperation(Store());

        private async Task<uint> Store()
        {
            var bytes = _pending.ToArray();
            _pending.SetLength(0);
            var s = ((INetStream)_output).Stream;
            await s.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
            await s.FlushAsync().ConfigureAwait(false);
            return (uint)bytes.Length;
        }

        public void Dispose() => _output?.Dispose();
    }
}

namespace System.IO
{
    public static class WindowsRuntimeStorageExtensions
    {
        /// <summary>Opens after the calling code has run on, as the phone's file broker answers.</summary>
        private static async Task<Stream> Run(Func<Stream> open)
        {
            await Task.Yield();
            return open();
        }

        public static Task<Stream> OpenStreamForReadAsync(this IStorageFile windowsRuntimeFile) =>
            Run(() => new FileStream(windowsRuntimeFile.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete));

        /// <summary>Opens for writing at position 0 without cutting the file.</summary>
        public static Task<Stream> OpenStreamForWriteAsync(this IStorageFile windowsRuntimeFile) =>
            Run(() => new FileStream(windowsRuntimeFile.Path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete));

        /// <summary>A missing file or folder is a FileNotFoundException, as on the phone.</summary>
        public static Task<Stream> OpenStreamForReadAsync(this IStorageFolder rootDirectory, string relativePath) => Run(() =>
        {
            string p = Path.Combine(rootDirectory.Path, StorageFolder.Local(relativePath));
            return File.Exists(p) ? new FileStream(p, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)
                : throw new FileNotFoundException("The system cannot find the file specified.", p);
        });

        public static Task<Stream> OpenStreamForWriteAsync(this IStorageFolder rootDirectory, string relativePath, CreationCollisionOption creationCollisionOption) => Run(() =>
        {
            string p = Path.Combine(rootDirectory.Path, StorageFolder.Local(relativePath));
            if (File.Exists(p) && creationCollisionOption == CreationCollisionOption.GenerateUniqueName) p = StorageFolder.UniqueName(p);
            var mode = creationCollisionOption == CreationCollisionOption.ReplaceExisting ? FileMode.Create
                : creationCollisionOption == CreationCollisionOption.OpenIfExists ? FileMode.OpenOrCreate : FileMode.CreateNew;
            return new FileStream(p, mode, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
        });
    }

    public static class WindowsRuntimeStreamExtensions
    {
        public static Stream AsStream(this IRandomAccessStream windowsRuntimeStream) => ((INetStream)windowsRuntimeStream).Stream;
        public static Stream AsStreamForRead(this IInputStream windowsRuntimeStream) => ((INetStream)windowsRuntimeStream).Stream;
        public static Stream AsStreamForWrite(this IOutputStream windowsRuntimeStream) => ((INetStream)windowsRuntimeStream).Stream;
        public static IRandomAccessStream AsRandomAccessStream(this Stream stream) => new RandomAccessStream(stream);
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    public static class WindowsRuntimeBufferExtensions
    {
        public static IBuffer AsBuffer(this byte[] source) => new global::Windows.Storage.Streams.Buffer(source, (uint)source.Length);

        public static byte[] ToArray(this IBuffer source)
        {
            var b = (global::Windows.Storage.Streams.Buffer)source;
            var a = new byte[b.Length];
            Array.Copy(b.Data, a, a.Length);
            return a;
        }
    }
}
