// Stand-in for the Windows Phone 8.1 runtime (Windows.Storage): app data, settings, files and folders over a data root on disk.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using IOPath = System.IO.Path;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Storage.FileProperties;
using Windows.Storage.Streams;

namespace Windows.Foundation
{
    /// <summary>Completed async results for the stand-in's synchronous work (errors come back through the await).</summary>
    internal static class AsyncResult
    {
        public static IAsyncOperation<T> Of<T>(Func<T> f)
        {
            try { return Task.FromResult(f()).AsAsyncOperation(); }
            catch (Exception e) { return Task.FromException<T>(e).AsAsyncOperation(); }
        }

        public static IAsyncAction Of(Action f)
        {
            try { f(); return Task.CompletedTask.AsAsyncAction(); }
            catch (Exception e) { return Task.FromException(e).AsAsyncAction(); }
        }
    }
}

namespace Windows.Storage
{
    public enum CreationCollisionOption { GenerateUniqueName = 0, ReplaceExisting = 1, FailIfExists = 2, OpenIfExists = 3 }

    public enum NameCollisionOption { GenerateUniqueName = 0, ReplaceExisting = 1, FailIfExists = 2 }

    public enum StorageDeleteOption { Default = 0, PermanentDelete = 1 }

    public enum FileAccessMode { Read = 0, ReadWrite = 1 }

    public interface IStorageItem
    {
        string Name { get; }
        string Path { get; }
    }

    public interface IStorageFile : IStorageItem { }

    public interface IStorageFolder : IStorageItem { }

    /// <summary>
    /// Only the local and temporary folders and the local settings exist in this stub, while the
    /// Windows Runtime class also offers roaming folders and roaming settings, among others.
    /// </summary>
    public sealed class ApplicationData
    {
        private static ApplicationData _current;
        private static string _root;

        private ApplicationData(string root)
        {
            LocalFolder = new StorageFolder(Directory.CreateDirectory(IOPath.Combine(root, "Local")).FullName);
            TemporaryFolder = new StorageFolder(Directory.CreateDirectory(IOPath.Combine(root, "Temp")).FullName);
            LocalSettings = new ApplicationDataContainer(IOPath.Combine(root, "settings.json"));
        }

        /// <summary>Host hook: the folder that holds the app's data (default: BRARERO_DATA, else "BrareRoData" beside the program).</summary>
        public static string DataRoot => _root ??= Environment.GetEnvironmentVariable("BRARERO_DATA") is string s && s.Length > 0
            ? s : IOPath.Combine(AppContext.BaseDirectory, "BrareRoData");

        /// <summary>Host hook: use another data root; settings and folders are read again from it.</summary>
        public static void SetDataRoot(string path)
        {
            lock (typeof(ApplicationData)) { _root = path; _current = null; }
        }

        public static ApplicationData Current
        {
            get { lock (typeof(ApplicationData)) { return _current ??= new ApplicationData(DataRoot); } }
        }

        public StorageFolder LocalFolder { get; }
        public StorageFolder TemporaryFolder { get; }
        public ApplicationDataContainer LocalSettings { get; }
    }

    public sealed class ApplicationDataContainer
    {
        internal ApplicationDataContainer(string file) { Values = new SettingsSet(file); }
        public IPropertySet Values { get; }
    }

    /// <summary>The settings values, written to a JSON file (type name and invariant text per key) on every change.</summary>
    internal sealed class SettingsSet : IPropertySet
    {
        private readonly string _file;
        private readonly Dictionary<string, object> _d = new Dictionary<string, object>();

        public SettingsSet(string file)
        {
            _file = file;
            if (!File.Exists(file))
                return;
            foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)))
                _d[kv.Key] = FromText(kv.Value[0], kv.Value[1]);
        }

        private static object FromText(string type, string text)
        {
            var t = Type.GetType(type);
            if (t == typeof(DateTimeOffset)) return DateTimeOffset.Parse(text, global::System.Globalization.CultureInfo.InvariantCulture);
            if (t == typeof(TimeSpan)) return TimeSpan.Parse(text, global::System.Globalization.CultureInfo.InvariantCulture);
            if (t == typeof(Guid)) return Guid.Parse(text);
            return Convert.ChangeType(text, t, global::System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string ToText(object v) => v is DateTimeOffset d ? d.ToString("O") : v is DateTime dt ? dt.ToString("O")
            : Convert.ToString(v, global::System.Globalization.CultureInfo.InvariantCulture);

        private void Save()
        {
            var data = _d.ToDictionary(kv => kv.Key, kv => new[] { kv.Value.GetType().FullName, ToText(kv.Value) });
            File.WriteAllText(_file, JsonSerializer.Serialize(data));
        }

        /// <summary>A missing key reads as null, as on the phone.</summary>
        public object this[string key]
        {
            get { lock (_d) { return _d.TryGetValue(key, out var v) ? v : null; } }
            set { lock (_d) { if (value == null) _d.Remove(key); else _d[key] = value; Save(); } }
        }

        public ICollection<string> Keys { get { lock (_d) { return _d.Keys.ToList(); } } }
        public ICollection<object> Values { get { lock (_d) { return _d.Values.ToList(); } } }
        public int Count { get { lock (_d) { return _d.Count; } } }
        public bool IsReadOnly => false;
        public void Add(string key, object value) { lock (_d) { _d.Add(key, value); Save(); } }
        public void Add(KeyValuePair<string, object> item) => Add(item.Key, item.Value);
        public void Clear() { lock (_d) { _d.Clear(); Save(); } }
        public bool Contains(KeyValuePair<string, object> item) { lock (_d) { return ((ICollection<KeyValuePair<string, object>>)_d).Contains(item); } }
        public bool ContainsKey(string key) { lock (_d) { return _d.ContainsKey(key); } }
        public void CopyTo(KeyValuePair<string, object>[] array, int index) { lock (_d) { ((ICollection<KeyValuePair<string, object>>)_d).CopyTo(array, index); } }
        public bool Remove(string key) { lock (_d) { var r = _d.Remove(key); if (r) Save(); return r; } }
        public bool Remove(KeyValuePair<string, object> item) => Remove(item.Key);
        public bool TryGetValue(string key, out object value) { lock (_d) { return _d.TryGetValue(key, out value); } }
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() { lock (_d) { return _d.ToList().GetEnumerator(); } }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class StorageFolder : IStorageFolder
    {
        internal StorageFolder(string path) { Path = path; }

        public string Name => IOPath.GetFileName(Path.TrimEnd('/', '\\'));
        public string Path { get; }

        /// <summary>Phone paths use '\\'; here they name the same place.</summary>
        internal static string Local(string path) => path.Replace('\\', '/');

        private string Child(string name) => IOPath.Combine(Path, Local(name));

        public static IAsyncOperation<StorageFolder> GetFolderFromPathAsync(string path) => AsyncResult.Of(() =>
            Directory.Exists(Local(path)) ? new StorageFolder(IOPath.GetFullPath(Local(path))) : throw new FileNotFoundException("No such folder", path));

        public IAsyncOperation<StorageFile> CreateFileAsync(string desiredName) => CreateFileAsync(desiredName, CreationCollisionOption.FailIfExists);

        public IAsyncOperation<StorageFile> CreateFileAsync(string desiredName, CreationCollisionOption options) => AsyncResult.Of(() =>
        {
            string p = Child(desiredName);
            if (File.Exists(p))
            {
                if (options == CreationCollisionOption.FailIfExists) throw new IOException("Cannot create a file when that file already exists: " + desiredName);
                if (options == CreationCollisionOption.GenerateUniqueName) p = UniqueName(p);
                if (options == CreationCollisionOption.OpenIfExists) return new StorageFile(p);
            }
            File.Create(p).Dispose();
            return new StorageFile(p);
        });

        public IAsyncOperation<StorageFolder> CreateFolderAsync(string desiredName) => CreateFolderAsync(desiredName, CreationCollisionOption.FailIfExists);

        public IAsyncOperation<StorageFolder> CreateFolderAsync(string desiredName, CreationCollisionOption options) => AsyncResult.Of(() =>
        {
            string p = Child(desiredName);
            if (Directory.Exists(p))
            {
                if (options == CreationCollisionOption.FailIfExists) throw new IOException("Cannot create a folder when that folder already exists: " + desiredName);
                if (options == CreationCollisionOption.GenerateUniqueName) p = UniqueName(p);
                if (options == CreationCollisionOption.ReplaceExisting) Directory.Delete(p, true);
            }
            return new StorageFolder(Directory.CreateDirectory(p).FullName);
        });

        internal static string UniqueName(string p)
        {
            string dir = IOPath.GetDirectoryName(p), stem = IOPath.GetFileNameWithoutExtension(p), ext = IOPath.GetExtension(p);
            for (int i = 2; ; i++)
            {
                string q = IOPath.Combine(dir, stem + " (" + i + ")" + ext);
                if (!File.Exists(q) && !Directory.Exists(q)) return q;
            }
        }

        public IAsyncOperation<StorageFile> GetFileAsync(string name) => AsyncResult.Of(() =>
            File.Exists(Child(name)) ? new StorageFile(Child(name)) : throw new FileNotFoundException("The system cannot find the file specified.", Child(name)));

        public IAsyncOperation<StorageFolder> GetFolderAsync(string name) => AsyncResult.Of(() =>
            Directory.Exists(Child(name)) ? new StorageFolder(Child(name)) : throw new FileNotFoundException("The system cannot find the file specified.", Child(name)));

        public IAsyncOperation<IReadOnlyList<StorageFile>> GetFilesAsync() => AsyncResult.Of<IReadOnlyList<StorageFile>>(() =>
            Directory.GetFiles(Path).OrderBy(f => f, StringComparer.Ordinal).Select(f => new StorageFile(f)).ToList());

        public IAsyncOperation<IReadOnlyList<StorageFolder>> GetFoldersAsync() => AsyncResult.Of<IReadOnlyList<StorageFolder>>(() =>
            Directory.GetDirectories(Path).OrderBy(f => f, StringComparer.Ordinal).Select(f => new StorageFolder(f)).ToList());

        public IAsyncAction DeleteAsync() => DeleteAsync(StorageDeleteOption.Default);

        /// <summary>
        /// The option is ignored in this stub, so every call removes the folder and all it holds
        /// from disk for good. In the Windows Runtime, the Default option can send the item to the
        /// Recycle Bin where the system has one.
        /// </summary>
        public IAsyncAction DeleteAsync(StorageDeleteOption option) => AsyncResult.Of(() => Directory.Delete(Path, true));

        public IAsyncOperation<BasicProperties> GetBasicPropertiesAsync() => AsyncResult.Of(() => new BasicProperties(Path));
    }

    public sealed class StorageFile : IStorageFile, IRandomAccessStreamReference
    {
        internal StorageFile(string path) { Path = path; }

        public string Name => IOPath.GetFileName(Path);
        public string DisplayName => IOPath.GetFileNameWithoutExtension(Path);
        public string FileType => IOPath.GetExtension(Path);
        public string Path { get; private set; }
        public string ContentType => ContentTypes.Of(Path);

        /// <summary>ms-appx:///x is the program's output folder; ms-appdata:///local/x and /temp/x the app data folders.</summary>
        public static IAsyncOperation<StorageFile> GetFileFromApplicationUriAsync(Uri uri) => AsyncResult.Of(() =>
        {
            string rel = Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/');
            string p = uri.Scheme == "ms-appx" ? IOPath.Combine(AppContext.BaseDirectory, rel)
                : uri.Scheme == "ms-appdata" && rel.StartsWith("local/") ? IOPath.Combine(ApplicationData.Current.LocalFolder.Path, rel.Substring(6))
                : uri.Scheme == "ms-appdata" && rel.StartsWith("temp/") ? IOPath.Combine(ApplicationData.Current.TemporaryFolder.Path, rel.Substring(5))
                : throw new ArgumentException("Unsupported application URI: " + uri);
            return File.Exists(p) ? new StorageFile(p) : throw new FileNotFoundException("The system cannot find the file specified.", p);
        });

        public static IAsyncOperation<StorageFile> GetFileFromPathAsync(string path) => AsyncResult.Of(() =>
            File.Exists(StorageFolder.Local(path)) ? new StorageFile(IOPath.GetFullPath(StorageFolder.Local(path))) : throw new FileNotFoundException("The system cannot find the file specified.", path));

        public IAsyncAction DeleteAsync() => DeleteAsync(StorageDeleteOption.Default);

        /// <summary>
        /// The option is ignored here as well, so the file is always deleted permanently rather
        /// than, as the Windows Runtime may do for Default, moved to the Recycle Bin.
        /// </summary>
        public IAsyncAction DeleteAsync(StorageDeleteOption option) => AsyncResult.Of(() =>
        {
            if (!File.Exists(Path)) throw new FileNotFoundException("The system cannot find the file specified.", Path);
            File.Delete(Path);
        });

        public IAsyncAction MoveAsync(IStorageFolder destinationFolder) => MoveAsync(destinationFolder, Name, NameCollisionOption.FailIfExists);

        public IAsyncAction MoveAsync(IStorageFolder destinationFolder, string desiredNewName, NameCollisionOption option) => AsyncResult.Of(() =>
        {
            string p = IOPath.Combine(destinationFolder.Path, StorageFolder.Local(desiredNewName));
            if (File.Exists(p) && option == NameCollisionOption.GenerateUniqueName) p = StorageFolder.UniqueName(p);
            File.Move(Path, p, option == NameCollisionOption.ReplaceExisting);
            Path = p;
        });

        public IAsyncOperation<IRandomAccessStream> OpenAsync(FileAccessMode accessMode) => AsyncResult.Of<IRandomAccessStream>(() =>
            new RandomAccessStream(accessMode == FileAccessMode.Read
                ? new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)
                : new FileStream(Path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete), ContentType));

        public IAsyncOperation<IRandomAccessStreamWithContentType> OpenReadAsync() => AsyncResult.Of<IRandomAccessStreamWithContentType>(() =>
            new RandomAccessStream(new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete), ContentType));

        public IAsyncOperation<IInputStream> OpenSequentialReadAsync() => AsyncResult.Of<IInputStream>(() =>
            new RandomAccessStream(new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete), ContentType));

        IAsyncOperation<IRandomAccessStreamWithContentType> IRandomAccessStreamReference.OpenReadAsync() => OpenReadAsync();
    }

    public static class FileIO
    {
        public static IAsyncOperation<string> ReadTextAsync(IStorageFile file) => AsyncResult.Of(() => File.ReadAllText(file.Path));

        public static IAsyncAction WriteTextAsync(IStorageFile file, string contents) => AsyncResult.Of(() => File.WriteAllText(file.Path, contents));

        public static IAsyncAction WriteBytesAsync(IStorageFile file, byte[] buffer) => AsyncResult.Of(() => File.WriteAllBytes(file.Path, buffer));
    }

    internal static class ContentTypes
    {
        public static string Of(string path) => IOPath.GetExtension(path).ToLowerInvariant() switch
        {
            ".jpg" or ".jpeg" => "image/jpeg",
            ".png" => "image/png",
            ".gif" => "image/gif",
            ".mp4" => "video/mp4",
            ".xml" => "text/xml",
            ".txt" => "text/plain",
            _ => "application/octet-stream",
        };
    }
}

namespace Windows.Storage.FileProperties
{
    public sealed class BasicProperties
    {
        private readonly string _path;
        internal BasicProperties(string path) { _path = path; }

        public ulong Size => File.Exists(_path) ? (ulong)new FileInfo(_path).Length : 0;
        public DateTimeOffset DateModified => File.Exists(_path) ? File.GetLastWriteTime(_path) : Directory.GetLastWriteTime(_path);

        /// <summary>Knows "System.FreeSpace" (free bytes on the data root's drive).</summary>
        public IAsyncOperation<IDictionary<string, object>> RetrievePropertiesAsync(IEnumerable<string> propertiesToRetrieve) => AsyncResult.Of<IDictionary<string, object>>(() =>
        {
            var d = new Dictionary<string, object>();
            foreach (var name in propertiesToRetrieve)
                if (name == "System.FreeSpace")
                    d[name] = (ulong)new DriveInfo(IOPath.GetFullPath(_path)).AvailableFreeSpace;
            return d;
        });
    }
}

namespace Windows.Storage.AccessCache
{
    /// <summary>
    /// This is an empty class in this stub, unlike the Windows Runtime class, which holds the
    /// FutureAccessList and MostRecentlyUsedList.
    /// </summary>
    public static class StorageApplicationPermissions { }
}
