using System.Linq;
using System.Xml.Linq;
using BrareRo.Model;
using Newtonsoft.Json.Linq;

namespace BrareRo.Helper
{
    /// <summary>
    /// Reads the help document (iface15 XML) and the update reminders of the cloud history.
    /// </summary>
    public static class XmlDataParser
    {
        /// <summary>
        /// The document's "result" element, or its root when there is none.
        /// </summary>
        public static XElement GetResultNode(XDocument doc)
        {
            return doc.Root.Element("result") ?? doc.Root;
        }

        /// <summary>
        /// The questions and answers of the help text: faq elements with question and answer.
        /// </summary>
        public static MoreInfo GetDORDATORMoreInfo(XElement node)
        {
            MoreInfo info = new MoreInfo();
            info.FAQList = node.Descendants("faq").Select(f => new FAQ { Question = (string)f.Element("question"), Answer = (string)f.Element("answer") }).ToList();
            return info;
        }

        /// <summary>
        /// An album with new episodes (response.remind_result.data[i]).
        /// </summary>
        public static AlbumModel GetRemindSmallAlbum(JToken item)
        {
            if (item == null || item["albumId"] == null)
            {
                return null;
            }
            AlbumModel album = new AlbumModel();
            album.AlbumId = (string)item["albumId"];
            album.Title = (string)item["videoName"];
            album.ImgUrl = (string)item["videoImageUrl"];
            album.CategoryId = Utility.ToInt32((string)item["channelId"]);
            album.First_Tv_ID = (string)item["tvId"];
            album.Desc = (string)item["remindWords"];
            album.AddTime = (string)item["addtime"] ?? "";
            return album;
        }
    }
}
