/*
 * Saves and loads objects as protobuf-net binary files in the app's local folder. Each
 * directory-and-file overload joins the two parts and delegates to the path overload. Failures are
 * swallowed: writing reports false and reading returns default(T), so callers cannot tell a
 * missing file from a corrupt one.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using ProtoBuf;
using Windows.Storage;

namespace BrareRo.Helper
{
    internal static class ProtoBufSerializer
    {
        public static async Task<bool> SerializeAsync<T>(string directoryName, string fileName, T instance)
        {
            if (string.IsNullOrEmpty(directoryName) || string.IsNullOrEmpty(fileName))
                return false;
            return await SerializeAsync(Path.Combine(directoryName, fileName), instance);
        }

        public static async Task<bool> SerializeAsync<T>(string filePath, T instance)
        {
            if (string.IsNullOrEmpty(filePath) || instance == null)
                return false;

            try
            {
                // ReplaceExisting overwrites any earlier file at this path. ConfigureAwait(false)
                // lets the rest run without returning to the captured context.
                using (Stream fileStream = await ApplicationData.Current.LocalFolder.OpenStreamForWriteAsync(filePath, CreationCollisionOption.ReplaceExisting).ConfigureAwait(false))
                {
                    Serializer.Serialize(fileStream, instance);
                    return true;
                }
            }
            catch
            {
            }

            // Reached only when opening the file or serializing throws.
            return false;
        }

        public static async Task<T> DeserializeAsync<T>(string directoryName, string fileName)
        {
            if (string.IsNullOrEmpty(directoryName) || string.IsNullOrEmpty(fileName))
                return default(T);
            return await DeserializeAsync<T>(Path.Combine(directoryName, fileName));
        }

        public static async Task<T> DeserializeAsync<T>(string filePath)
        {
            T value = default(T);

            if (string.IsNullOrEmpty(filePath))
                return value;
            try
            {
                using (Stream fileStream = await ApplicationData.Current.LocalFolder.OpenStreamForReadAsync(filePath).ConfigureAwait(false))
                {
                    // A missing or unreadable file leaves value at default(T), for example null
                    // for a class type.
                    value = Serializer.Deserialize<T>(fileStream);
                }
            }
            catch(FileNotFoundException) { }
            catch
            {
               
            }
            return value;
        }
    }
}
