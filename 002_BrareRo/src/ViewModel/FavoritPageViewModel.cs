/*
 * Keeps favourite albums in a SQLite table whose rows are tagged with the signed-in user id, where
 * an empty id means no one was signed in. Each change is sent to the server when a user is signed
 * in, and afterwards the current user's rows are written as JSON to a local file. SyncFavorit
 * merges both ways with the server list and then rebuilds FavoritList, LocalFavoritList and
 * TempFavoritList from the table. The public operations catch their own exceptions and pass them
 * to the callback, or pass null. Mirror is async void and not awaited, so server-side failures
 * never reach those callbacks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BrareRo.DataService;
using SQLite;
using BrareRo.Helper;
using BrareRo.Model;
using Windows.Storage;

namespace BrareRo.ViewModel
{
    /// <summary>
    /// 收藏：按用户存于 FavoritDataBase 表，本地文件保存最近一次同步的列表
    /// </summary>
    public class FavoritPageViewModel : DORDATORViewModelBase
    {
        private const string LocalFileName = "favorit.json";

        /// <summary>
        /// The setter raises change notification when SyncFavorit swaps in a new collection. Adds
        /// and deletes change the existing collection in place, which it reports to bindings by
        /// itself.
        /// </summary>
        private ObservableCollection<AlbumModel> _favoritList = new ObservableCollection<AlbumModel>();
        public ObservableCollection<AlbumModel> FavoritList
        {
            get { return _favoritList; }
            set
            {
                _favoritList = value;
                NotifyPropertyChanged("FavoritList");
            }
        }

        /// <summary>
        /// The list last written to the local file.
        /// </summary>
        public ObservableCollection<AlbumModel> LocalFavoritList { get; set; } = new ObservableCollection<AlbumModel>();

        /// <summary>
        /// Favourites added while signed out, offered for merging after sign-in.
        /// </summary>
        public List<AlbumModel> TempFavoritList { get; set; } = new List<AlbumModel>();

        public bool NeedRefreshFavoritOffline { get; set; }

        private static SQLiteConnection Db
        {
            get { return DataBaseHelper.Db; }
        }

        private static string LocalFilePath
        {
            get { return Path.Combine(ApplicationData.Current.LocalFolder.Path, LocalFileName); }
        }

        private static string UserId
        {
            // An empty id marks signed-out use. Rows added then carry UserId "" and are the ones
            // TempFavoritList and MergeFavorit work with.
            get { return IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.uid) ?? string.Empty; }
        }

        /// <summary>
        /// The TvId column holds album id plus "_" plus user id, so album "a1" for user "u9" gives
        /// "a1_u9". That value becomes QidanKey, and TvIdQiPu becomes the current episode's TvId.
        /// </summary>
        private static AlbumModel ToAlbum(FavoritDataBase row)
        {
            return new AlbumModel
            {
                AlbumId = row.AlbumId,
                Title = row.AlbumName,
                CategoryId = Utility.ToInt32(row.ChannelId),
                ImgUrl = row.Img,
                QidanKey = row.TvId,
                CurrentTv = new TvModel { AlbumId = row.AlbumId, TvId = row.TvIdQiPu },
                IsCheckVisible = Windows.UI.Xaml.Visibility.Collapsed
            };
        }

        private static List<FavoritDataBase> Rows(string userId)
        {
            return Db.Query<FavoritDataBase>("SELECT * FROM FavoritDataBase WHERE UserId = ?", userId);
        }

        /// <summary>
        /// The file is built from the table rather than from FavoritList, so it matches exactly
        /// what is stored for the current user.
        /// </summary>
        private void WriteLocalFile()
        {
            File.WriteAllText(LocalFilePath, JsonConvert.SerializeObject(Rows(UserId)));
        }

        /// <summary>
        /// Mirrors a change on the server when a user is signed in.
        /// </summary>
        private static async void Mirror(string action, string albumIds)
        {
            // When signed out, nothing is sent, and the change exists only in the table until it
            // is merged after sign-in.
            if (UserId != string.Empty)
            {
                await CommonDataService.GetJsonData(UrlHelper.MakeFavoritUrl(action, albumIds));
            }
        }

        /// <summary>
        /// 同步：与服务器合并当前用户的收藏，读出并写入本地文件
        /// </summary>
        public async void SyncFavorit(Action<Exception> callback, bool showTip)
        {
            Exception error = null;
            try
            {
                if (UserId != string.Empty)
                {
                    string data = await CommonDataService.GetJsonData(UrlHelper.MakeFavoritUrl("list", string.Empty));
                    // A null response skips the merge but still rebuilds the lists below. A
                    // malformed response throws here and ends up in the callback.
                    JToken server = data == null ? null : JObject.Parse(data)["data"];
                    if (server != null)
                    {
                        // The local ids are captured before any server rows are inserted. For
                        // example, with local {a,b} and server {b,c}, "c" is inserted and only "a"
                        // is sent back as an add.
                        List<string> local = Rows(UserId).Select(r => r.AlbumId).ToList();
                        foreach (JToken item in server.Where(a => !local.Contains((string)a["_id"])))
                        {
                            // Server items carry no episode id, so these rows leave TvIdQiPu
                            // unset.
                            Db.InsertOrReplace(new FavoritDataBase
                            {
                                TvId = (string)item["_id"] + "_" + UserId,
                                AlbumId = (string)item["_id"],
                                AlbumName = (string)item["_t"],
                                ChannelId = (string)item["_cid"],
                                Img = (string)item["_img"],
                                UserId = UserId,
                                Addtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                            });
                        }
                        List<string> onServer = server.Select(a => (string)a["_id"]).ToList();
                        string missing = string.Join(",", local.Where(id => !onServer.Contains(id)));
                        if (missing != string.Empty)
                        {
                            Mirror("add", missing);
                        }
                    }
                }
                // The lists are rebuilt from the table, so they also include the merged server
                // rows. If anything above threw, this step and the file write are skipped.
                FavoritList = new ObservableCollection<AlbumModel>(Rows(UserId).Select(ToAlbum));
                LocalFavoritList = new ObservableCollection<AlbumModel>(FavoritList);
                // Signed-out rows only count as pending while someone is signed in. When signed
                // out, those same rows already form FavoritList.
                TempFavoritList = UserId == string.Empty ? new List<AlbumModel>() : Rows(string.Empty).Select(ToAlbum).ToList();
                WriteLocalFile();
            }
            catch (Exception ex)
            {
                error = ex;
            }
            // The callback runs outside the try block, so an exception it throws escapes this
            // async void method.
            callback(error);
        }

        public void InitFavoritListFromLocalFile()
        {
            LocalFavoritList = new ObservableCollection<AlbumModel>();
            if (File.Exists(LocalFilePath))
            {
                // Reads back the rows last written by WriteLocalFile and maps each one through the
                // same ToAlbum used for table rows.
                foreach (FavoritDataBase row in JsonConvert.DeserializeObject<List<FavoritDataBase>>(File.ReadAllText(LocalFilePath)))
                {
                    LocalFavoritList.Add(ToAlbum(row));
                }
            }
        }

        public void DelLocalFile()
        {
            File.Delete(LocalFilePath);
        }

        public void Add2Favorit(AlbumModel album, Action<Exception> callback)
        {
            Exception error = null;
            try
            {
                FavoritDataBase row = new FavoritDataBase
                {
                    TvId = album.AlbumId + "_" + UserId,
                    AlbumId = album.AlbumId,
                    AlbumName = album.Title,
                    ChannelId = album.CategoryId.ToString(),
                    Img = album.ImgUrl,
                    TvIdQiPu = album.CurrentTv == null ? null : album.CurrentTv.TvId,
                    UserId = UserId,
                    Addtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                };
                // InsertOrReplace makes adding an album that is already stored replace its row
                // rather than fail.
                Db.InsertOrReplace(row);
                Mirror("add", album.AlbumId);
                // Adding the same album again leaves a single entry, and a newly added album goes
                // to the top of the list.
                if (!FavoritList.Any(a => a.AlbumId == album.AlbumId))
                {
                    FavoritList.Insert(0, ToAlbum(row));
                }
                // LocalFavoritList receives a new copy, so later changes to FavoritList do not
                // flow into it.
                LocalFavoritList = new ObservableCollection<AlbumModel>(FavoritList);
                WriteLocalFile();
            }
            catch (Exception ex)
            {
                error = ex;
            }
            callback(error);
        }

        public void DeleteFromFavorit(List<AlbumModel> albums, Action<Exception> callback)
        {
            Exception error = null;
            try
            {
                // All ids go to the server in one comma-separated call, before any local row is
                // deleted.
                Mirror("delete", string.Join(",", albums.Select(a => a.AlbumId)));
                foreach (AlbumModel album in albums)
                {
                    Db.Execute("DELETE FROM FavoritDataBase WHERE AlbumId = ? AND UserId = ?", album.AlbumId, UserId);
                    // The matches are copied first because removing items from FavoritList while
                    // enumerating it would throw.
                    foreach (AlbumModel item in FavoritList.Where(a => a.AlbumId == album.AlbumId).ToList())
                    {
                        FavoritList.Remove(item);
                    }
                }
                LocalFavoritList = new ObservableCollection<AlbumModel>(FavoritList);
                WriteLocalFile();
            }
            catch (Exception ex)
            {
                error = ex;
            }
            callback(error);
        }

        public void ClearFavorit(Action<Exception> callback)
        {
            // Passing a copy lets DeleteFromFavorit remove items from FavoritList while it
            // iterates a separate list.
            DeleteFromFavorit(FavoritList.ToList(), callback);
        }

        /// <summary>
        /// 合并未同步（未登录时添加）的收藏到当前用户
        /// </summary>
        public void MergeFavorit(List<AlbumModel> albums, Action<Exception> callback)
        {
            Exception error = null;
            try
            {
                foreach (AlbumModel album in albums)
                {
                    // Deletes the signed-out row, then Add2Favorit re-inserts the album under the
                    // current user. The empty callback means any failure inside Add2Favorit is
                    // dropped.
                    Db.Execute("DELETE FROM FavoritDataBase WHERE AlbumId = ? AND UserId = ''", album.AlbumId);
                    Add2Favorit(album, e => { });
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            callback(error);
        }

        public override void ResetData()
        {
            // Only the in-memory lists are cleared. LocalFavoritList, the table and the local file
            // are left as they are.
            FavoritList.Clear();
            TempFavoritList.Clear();
        }
    }
}
