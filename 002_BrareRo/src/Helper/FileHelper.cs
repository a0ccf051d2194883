/*
 * Static helpers for the app's local storage folder, where every file sits either directly in that
 * folder or in one named subfolder below it. IsDirExists and IsFileExists list the folder contents
 * and compare names, and the create, get and delete helpers call them first, so a missing item is
 * skipped or created rather than left to make the storage call throw. Free space is read from the
 * local folder's "System.FreeSpace" property and compared with a fixed reserve. DeleteVideo turns
 * a FileType into one of the two video folder names and clears either that whole folder or a
 * single ".mp4" file in it.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Windows.Networking.Connectivity;
using Windows.Storage;
using Windows.UI.Popups;
using System.Xml.Linq;

namespace BrareRo.Helper
{
    public class FileHelper
    {
        private const string rootDir = "sylevoRoot";

        private const string downloadVideosDir = "downloadVideos";

        private const string downloadingVideosDir = "downloadingVideos";

        /// <summary>
        /// In bytes, 500 * 1024 * 1024 = 524288000, so 500 MB; NeedDeleteFileForSpace compares the
        /// free space against it.
        /// </summary>
        private const long ReserveSpace = 524288000;

        public enum FileType
        {
            DownloadedFile,
            DownloadingFile
        };

        /// <summary>
        /// Only direct children of the local folder are listed, so a nested path never matches. The
        /// comparison uses ==, which is ordinal and case-sensitive, so "Videos" does not find a
        /// folder named "videos".
        /// </summary>
        public static async Task<bool> IsDirExists(string fileDir)
        {
            var folders = await ApplicationData.Current.LocalFolder.GetFoldersAsync();
            foreach (var folder in folders)
            {
                if (folder.Name == fileDir) return true;
            }
            return false;
        }

        ///<summary> 检查某个文件是否存在。</summary>  
        ///<param name="fileName">文件名</param>
        ///<param name="fileDir">位置</param>
        public static async System.Threading.Tasks.Task<bool> IsFileExists(string fileName, string fileDir = null)
        {
            StorageFolder sampleFolder = ApplicationData.Current.LocalFolder;
            // A named folder that does not exist leaves sampleFolder null, which makes the method
            // return false without creating anything.
            if (fileDir != null)
            {
                if (await IsDirExists(fileDir))
                    sampleFolder = await sampleFolder.GetFolderAsync(fileDir);
                else
                    sampleFolder = null;
            }

            if (sampleFolder != null)
            {
                var files = await sampleFolder.GetFilesAsync();
                foreach (var file in files)
                {
                    if (file.Name == fileName)
                        return true;
                }
            }
            return false;
        }

        ///<summary> 生成新目录，把新目录返回。</summary>  
        ///<param name="fileDir">目录名</param>
        public static async System.Threading.Tasks.Task<StorageFolder> CreateDir(string fileDir)
        {
            var localFolder = ApplicationData.Current.LocalFolder;
            // The folder is created only when the check fails, because CreateFolderAsync with its
            // default collision option throws when the name is already taken.
            if (!await IsDirExists(fileDir))
                return await localFolder.CreateFolderAsync(fileDir);
            else
                return await localFolder.GetFolderAsync(fileDir);
        }

        /// <summary> 生成新的文件，文件不存在则创建，存在则不做处理。</summary>
        ///<param name="fileName">文件名</param>
        ///<param name="fileDir">文件目录</param>
        public static async System.Threading.Tasks.Task CreateFile(string fileName, string fileDir = null)
        {
            StorageFolder sampleFolder = ApplicationData.Current.LocalFolder;

            // An existing file is left as it is, so an XML file that already exists is not given a
            // root element here.
            if (!await IsFileExists(fileName, fileDir))
            {
                if (fileDir != null)
                {
                    sampleFolder = await CreateDir(fileDir);
                }
                if (sampleFolder != null)
                {
                    // CreateFileAsync with its default option throws on a duplicate name; the
                    // IsFileExists check above keeps that from happening.
                    StorageFile file = await sampleFolder.CreateFileAsync(fileName);
                    // Any name containing "xml" anywhere, not only as an extension, gets an empty
                    // "velvenix" root element written so later LINQ to XML loads have a document to
                    // parse.
                    if (fileName.Contains("xml"))
                    {
                        using (var stream = await file.OpenStreamForWriteAsync())
                        {
                            if (stream.Length == 0)
                            {
                                XElement xElement = new XElement("velvenix");
                                xElement.Save(stream);

                            }
                        }
                    }
                }
            }
        }

        /// <summary> 
        ///得到文件，返回空则表示没有文件。</summary>
        /// <param name="fileName">文件名</param>
        /// <param name="fileDir">文件目录</param>
        public static async System.Threading.Tasks.Task<StorageFile> GetFile(string fileName, string fileDir = null)
        {
            var localFolder = ApplicationData.Current.LocalFolder;
            StorageFile file = null;
            // Returns null when the file or its folder is missing, so callers must check for null
            // before using the result.
            if (await IsFileExists(fileName, fileDir))
            {
                if (fileDir == null)
                {
                    file = await localFolder.GetFileAsync(fileName);
                }
                else
                {
                    var folder = await localFolder.GetFolderAsync(fileDir);
                    file = await folder.GetFileAsync(fileName);
                }
            }
            return file;
        }

        // 删除目录，目录中的所有文件会被删除，所有请传入子目录。
        //使用folder.deleteasync（）删除文件夹，参数为StorageDeleteOption.PermanentDelete，windows8好像没有废纸篓选项

        /// <summary>  删除文件夹，文件夹下的所有文件也会被删除，慎用。。</summary>
        /// <param name="fileDir"> 不能为空。</param>
        private static async System.Threading.Tasks.Task DeleteDir(string fileDir)
        {
            var localFolder = ApplicationData.Current.LocalFolder;
            // PermanentDelete removes the folder and its contents without going to the recycle
            // bin. A folder that is not there is silently ignored.
            if (await IsDirExists(fileDir))
            {
                var folder = await localFolder.GetFolderAsync(fileDir);
                await folder.DeleteAsync(StorageDeleteOption.PermanentDelete);
            }
        }

        ///<summary> 删除文件，不能删除文件夹。将要删除的文件用get函数得到返回值，对返回值调用deleteasync。</summary>
        /// <param name="fileName">文件名</param> <param name="fileDir">为空时不进行判断，若为文件夹名则进行判断</param>
        public static async System.Threading.Tasks.Task DeleteFile(string fileName, string fileDir = null)
        {
            var localFolder = ApplicationData.Current.LocalFolder;
            // The existence check comes first so that deleting a missing file does nothing, where
            // GetFileAsync would otherwise throw.
            if (await IsFileExists(fileName, fileDir))
            {

                if (fileDir == null)
                {
                    var file = await localFolder.GetFileAsync(fileName);
                    if (file != null)
                        await file.DeleteAsync(StorageDeleteOption.PermanentDelete);
                }
                else
                {
                    var folder = await localFolder.GetFolderAsync(fileDir);
                    var file = await folder.GetFileAsync(fileName);
                    await file.DeleteAsync(StorageDeleteOption.PermanentDelete);
                }
            }
        }

        /// <summary>  删除文件夹。 </summary> <param name="fileDir">要删除的文件夹名，不能为空。。</param>
        public static async System.Threading.Tasks.Task DeleteFolder(string fileDir)
        {
            var localFolder = ApplicationData.Current.LocalFolder;

            if (await IsDirExists(fileDir))
            {
                var folder = await localFolder.GetFolderAsync(fileDir);
                // This uses the default delete option, unlike the permanent delete in DeleteDir
                // and DeleteFile.
                await folder.DeleteAsync();
            }
        }

        public static async Task<bool> NeedDeleteFileForSpace()
        {
            // True when the free bytes on the local folder's drive fall below the 500 MB reserve.
            return await GetFreeSpace() < ReserveSpace;
        }

        public static async Task<string> GetFormatFreeSpace()
        {
            // Converts bytes to gigabytes with two decimals. For example, 1610612736 / 1024 / 1024
            // / 1024 = 1.5, which is formatted as "1.50". The float division can round very large
            // values.
            return ((await GetFreeSpace()) / 1024f / 1024f / 1024f).ToString("#0.00");
        }

        ///<summary> 得到剩余手机空间。 </summary>
        public static async Task<long> GetFreeSpace()
        {
            //需要存于磁盘则使用localfolder
            var localFolder = ApplicationData.Current.LocalFolder;
            // The free space is not a basic property of the folder, so it is asked for by its
            // property name and read from the returned map.
            var basicProperties = await localFolder.GetBasicPropertiesAsync();
            var retrievedProperties = await basicProperties.RetrievePropertiesAsync(
                new[] { "System.FreeSpace" });
            //需要注意的是，Windows Phone要求必须判断持久化磁盘空间是否小于500MB。如果小于500MB，就不能进行下载，否则会报错。另外，系统会预留大概4MB左右。因此，下载之前，需要进行判断
            return Utility.ToLong(retrievedProperties["System.FreeSpace"].ToString());

        }

        /// <summary> 清空下载文件夹。 </summary> <param name="tvid">如果视频ID为空则清空整个目录，只删视频文件</param>
        public static async System.Threading.Tasks.Task DeleteVideo(FileType type, String tvid = null)
        {
            // DownloadedFile maps to downloadVideosDir; every other value maps to
            // downloadingVideosDir.
            string fileDir;
            if (type == FileType.DownloadedFile)
                fileDir = downloadVideosDir;
            else
                fileDir = downloadingVideosDir;
            // A null tvid permanently deletes the whole folder. Otherwise only "<tvid>.mp4" is
            // removed; for example, "123" with DownloadingFile deletes downloadingVideos/123.mp4.
            if (tvid == null)
                await DeleteDir(fileDir);
            else
                await DeleteFile(tvid + ".mp4", fileDir);
        }
    }
}
