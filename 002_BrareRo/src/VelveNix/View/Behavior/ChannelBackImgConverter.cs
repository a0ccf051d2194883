/*
 * Maps a bound channel name to the path of a PNG image under "/resources/". Each of the listed
 * Chinese channel names is swapped for a fixed file name that starts with "Z". A name that matches
 * no case is used as it stands, so "abc" gives "/resources/abc.png". The binding is one-way:
 * ConvertBack returns DependencyProperty.UnsetValue, so nothing is written back to the source.
 */
using System;
using Windows.UI.Xaml.Data;

namespace VelveNix.View.Behavior
{
    public class ChannelBackImgConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // The cast throws InvalidCastException for a non-string value. A null string matches
            // no case and concatenates as empty, which gives "/resources/.png".
            string backImg = (string)value;
            // Matching is exact ordinal string equality, so spacing or any extra character makes a
            // name fall through unchanged.
            switch (backImg)
            {
                case "电影":
                    backImg = "ZMovie";
                    break;
                case "电视剧":
                    backImg = "ZTvDramas";
                    break;
                case "动漫":
                    backImg = "ZAnimation";
                    break;
                case "娱乐":
                    backImg = "ZEntertainment";
                    break;
                case "片花":
                    backImg = "ZFilmClips";
                    break;
                case "音乐":
                    backImg = "ZMusic";
                    break;
                case "爱奇艺出品":
                    backImg = "ZIqiyiproduct";
                    break;
                case "综艺":
                    backImg = "ZVariety";
                    break;
                case "纪录片":
                    backImg = "ZDocumentaries";
                    break;
                case "旅游":
                    backImg = "ZTravel";
                    break;
                case "公开课":
                    backImg = "ZOpenClass";
                    break;
                case "微电影":
                    backImg = "ZMicromovies";
                    break;
                case "时尚":
                    backImg = "ZFashion";
                    break;
                case "生活":
                    backImg = "ZLifes";
                    break;
                case "搞笑":
                    backImg = "ZFunny";
                    break;
                case "体育":
                    backImg = "ZSports";
                    break;
                case "教育":
                    backImg = "ZEducation";
                    break;
                case "财经":
                    backImg = "ZBusiness";
                    break;
                case "资讯":
                    backImg = "ZInfo";
                    break;
                case "广告":
                    backImg = "ZAd";
                    break;
                case "少儿":
                    backImg = "ZChild";
                    break;
                case "汽车":
                    backImg = "ZCar";
                    break;
                case "游戏":
                    backImg = "ZGame";
                    break;
                case "原创":
                    backImg = "ZOriginal";
                    break;
                case "热点":
                    backImg = "ZHot";
                    break;
                case "军事":
                    backImg = "ZMilitary";
                    break;
                case "杜比专区":
                    backImg = "ZDolby";
                    break;
            }
            // For example, "电影" becomes "ZMovie" above and yields "/resources/ZMovie.png".
            return "/resources/"+backImg+".png";
        }

        /// <summary>
        /// UnsetValue tells the binding engine that no value is produced, so a two-way binding
        /// leaves its source untouched.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return Windows.UI.Xaml.DependencyProperty.UnsetValue;
        }
    }
}
