#pragma warning disable 1591

namespace BrareRo.BrareRo_WindowsPhone_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
private global::Windows.UI.Xaml.Markup.IXamlMember CreateXamlMember(string longMemberName)
        {
            XamlMember xamlMember = null;

            switch(longMemberName)
            {
                case "BrareRo.ViewModel.MainPageViewModel.CurrentChannelCategory":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "CurrentChannelCategory", "BrareRo.Model.Channel");
                    xamlMember.Getter = get_0_MainPageViewModel_CurrentChannelCategory;
                    xamlMember.Setter = set_0_MainPageViewModel_CurrentChannelCategory;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.FocusSource":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "FocusSource", "String");
                    xamlMember.Getter = get_1_MainPageViewModel_FocusSource;
                    xamlMember.Setter = set_1_MainPageViewModel_FocusSource;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.FocusTitle":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "FocusTitle", "String");
                    xamlMember.Getter = get_2_MainPageViewModel_FocusTitle;
                    xamlMember.Setter = set_2_MainPageViewModel_FocusTitle;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.IndexChannels":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "IndexChannels", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.Channel>");
                    xamlMember.Getter = get_3_MainPageViewModel_IndexChannels;
                    xamlMember.Setter = set_3_MainPageViewModel_IndexChannels;
                    break;
                case "BrareRo.Model.Channel.EventId":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "EventId", "String");
                    xamlMember.Getter = get_4_Channel_EventId;
                    xamlMember.Setter = set_4_Channel_EventId;
                    break;
                case "BrareRo.Model.Channel.From_rec":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "From_rec", "String");
                    xamlMember.Getter = get_5_Channel_From_rec;
                    xamlMember.Setter = set_5_Channel_From_rec;
                    break;
                case "BrareRo.Model.Channel.Bkt":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "Bkt", "String");
                    xamlMember.Getter = get_6_Channel_Bkt;
                    xamlMember.Setter = set_6_Channel_Bkt;
                    break;
                case "BrareRo.Model.Channel.StartHeight":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "StartHeight", "Double");
                    xamlMember.Getter = get_7_Channel_StartHeight;
                    xamlMember.Setter = set_7_Channel_StartHeight;
                    break;
                case "BrareRo.Model.Channel.Id":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "Id", "Int32");
                    xamlMember.Getter = get_8_Channel_Id;
                    xamlMember.Setter = set_8_Channel_Id;
                    break;
                case "BrareRo.Model.Channel.ResultCount":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "ResultCount", "Int32");
                    xamlMember.Getter = get_9_Channel_ResultCount;
                    xamlMember.Setter = set_9_Channel_ResultCount;
                    break;
                case "BrareRo.Model.Channel.Name":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "Name", "String");
                    xamlMember.Getter = get_10_Channel_Name;
                    xamlMember.Setter = set_10_Channel_Name;
                    break;
                case "BrareRo.Model.Channel.CanPin":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "CanPin", "Boolean");
                    xamlMember.Getter = get_11_Channel_CanPin;
                    xamlMember.Setter = set_11_Channel_CanPin;
                    break;
                case "BrareRo.Model.Channel.Width":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "Width", "Double");
                    xamlMember.Getter = get_12_Channel_Width;
                    xamlMember.Setter = set_12_Channel_Width;
                    break;
                case "BrareRo.Model.Channel.Height":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "Height", "Double");
                    xamlMember.Getter = get_13_Channel_Height;
                    xamlMember.Setter = set_13_Channel_Height;
                    break;
                case "BrareRo.Model.Channel.NameEn":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "NameEn", "String");
                    xamlMember.Getter = get_14_Channel_NameEn;
                    xamlMember.Setter = set_14_Channel_NameEn;
                    break;
                case "BrareRo.Model.Channel.AlbumList":
                    GetXamlTypeByName("BrareRo.Model.Channel");
                    xamlMember = new XamlMember(this, "AlbumList", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_15_Channel_AlbumList;
                    xamlMember.Setter = set_15_Channel_AlbumList;
                    break;
                case "BrareRo.Model.AlbumModel.NextTv":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "NextTv", "BrareRo.Model.TvModel");
                    xamlMember.Getter = get_16_AlbumModel_NextTv;
                    xamlMember.Setter = set_16_AlbumModel_NextTv;
                    break;
                case "BrareRo.Model.AlbumModel.CategoryId":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "CategoryId", "Int32");
                    xamlMember.Getter = get_17_AlbumModel_CategoryId;
                    xamlMember.Setter = set_17_AlbumModel_CategoryId;
                    break;
                case "BrareRo.Model.AlbumModel.AlbumId":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "AlbumId", "String");
                    xamlMember.Getter = get_18_AlbumModel_AlbumId;
                    xamlMember.Setter = set_18_AlbumModel_AlbumId;
                    break;
                case "BrareRo.Model.AlbumModel.First_Tv_ID":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "First_Tv_ID", "String");
                    xamlMember.Getter = get_19_AlbumModel_First_Tv_ID;
                    xamlMember.Setter = set_19_AlbumModel_First_Tv_ID;
                    break;
                case "BrareRo.Model.AlbumModel.Need_juhe":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Need_juhe", "String");
                    xamlMember.Getter = get_20_AlbumModel_Need_juhe;
                    xamlMember.Setter = set_20_AlbumModel_Need_juhe;
                    break;
                case "BrareRo.Model.AlbumModel.DownLoad":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "DownLoad", "String");
                    xamlMember.Getter = get_21_AlbumModel_DownLoad;
                    xamlMember.Setter = set_21_AlbumModel_DownLoad;
                    break;
                case "BrareRo.Model.AlbumModel.MobileCopyright":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "MobileCopyright", "String");
                    xamlMember.Getter = get_22_AlbumModel_MobileCopyright;
                    xamlMember.Setter = set_22_AlbumModel_MobileCopyright;
                    break;
                case "BrareRo.Model.AlbumModel.Vid":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Vid", "String");
                    xamlMember.Getter = get_23_AlbumModel_Vid;
                    xamlMember.Setter = set_23_AlbumModel_Vid;
                    break;
                case "BrareRo.Model.AlbumModel.Docid":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Docid", "String");
                    xamlMember.Getter = get_24_AlbumModel_Docid;
                    xamlMember.Setter = set_24_AlbumModel_Docid;
                    break;
                case "BrareRo.Model.AlbumModel.QisoSort":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "QisoSort", "String");
                    xamlMember.Getter = get_25_AlbumModel_QisoSort;
                    xamlMember.Setter = set_25_AlbumModel_QisoSort;
                    break;
                case "BrareRo.Model.AlbumModel.AddTime":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "AddTime", "String");
                    xamlMember.Getter = get_26_AlbumModel_AddTime;
                    xamlMember.Setter = set_26_AlbumModel_AddTime;
                    break;
                case "BrareRo.Model.AlbumModel.SortedKey":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "SortedKey", "String");
                    xamlMember.Getter = get_27_AlbumModel_SortedKey;
                    xamlMember.Setter = set_27_AlbumModel_SortedKey;
                    break;
                case "BrareRo.Model.AlbumModel.OrderKey":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "OrderKey", "String");
                    xamlMember.Getter = get_28_AlbumModel_OrderKey;
                    xamlMember.Setter = set_28_AlbumModel_OrderKey;
                    break;
                case "BrareRo.Model.AlbumModel.QidanKey":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "QidanKey", "String");
                    xamlMember.Getter = get_29_AlbumModel_QidanKey;
                    xamlMember.Setter = set_29_AlbumModel_QidanKey;
                    break;
                case "BrareRo.Model.AlbumModel.IsSkip":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "IsSkip", "String");
                    xamlMember.Getter = get_30_AlbumModel_IsSkip;
                    xamlMember.Setter = set_30_AlbumModel_IsSkip;
                    break;
                case "BrareRo.Model.AlbumModel.VideoUrl":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "VideoUrl", "String");
                    xamlMember.Getter = get_31_AlbumModel_VideoUrl;
                    xamlMember.Setter = set_31_AlbumModel_VideoUrl;
                    break;
                case "BrareRo.Model.AlbumModel.ImgUrl":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "ImgUrl", "String");
                    xamlMember.Getter = get_32_AlbumModel_ImgUrl;
                    xamlMember.Setter = set_32_AlbumModel_ImgUrl;
                    break;
                case "BrareRo.Model.AlbumModel.AddImgUrl":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "AddImgUrl", "String");
                    xamlMember.Getter = get_33_AlbumModel_AddImgUrl;
                    xamlMember.Setter = set_33_AlbumModel_AddImgUrl;
                    break;
                case "BrareRo.Model.AlbumModel.RealMp4Url":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "RealMp4Url", "String");
                    xamlMember.Getter = get_34_AlbumModel_RealMp4Url;
                    xamlMember.Setter = set_34_AlbumModel_RealMp4Url;
                    break;
                case "BrareRo.Model.AlbumModel.VideoPlayTime":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "VideoPlayTime", "Double");
                    xamlMember.Getter = get_35_AlbumModel_VideoPlayTime;
                    xamlMember.Setter = set_35_AlbumModel_VideoPlayTime;
                    break;
                case "BrareRo.Model.AlbumModel.IsPlayerVisible":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "IsPlayerVisible", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_36_AlbumModel_IsPlayerVisible;
                    xamlMember.Setter = set_36_AlbumModel_IsPlayerVisible;
                    break;
                case "BrareRo.Model.AlbumModel.IsProgressVisible":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "IsProgressVisible", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_37_AlbumModel_IsProgressVisible;
                    xamlMember.Setter = set_37_AlbumModel_IsProgressVisible;
                    break;
                case "BrareRo.Model.AlbumModel.IsPlayIconVisible":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "IsPlayIconVisible", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_38_AlbumModel_IsPlayIconVisible;
                    xamlMember.Setter = set_38_AlbumModel_IsPlayIconVisible;
                    break;
                case "BrareRo.Model.AlbumModel.IsProgress":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "IsProgress", "Boolean");
                    xamlMember.Getter = get_39_AlbumModel_IsProgress;
                    xamlMember.Setter = set_39_AlbumModel_IsProgress;
                    break;
                case "BrareRo.Model.AlbumModel.ImageDing":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "ImageDing", "String");
                    xamlMember.Getter = get_40_AlbumModel_ImageDing;
                    xamlMember.Setter = set_40_AlbumModel_ImageDing;
                    break;
                case "BrareRo.Model.AlbumModel.ImageCai":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "ImageCai", "String");
                    xamlMember.Getter = get_41_AlbumModel_ImageCai;
                    xamlMember.Setter = set_41_AlbumModel_ImageCai;
                    break;
                case "BrareRo.Model.AlbumModel.EpisodeCount":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "EpisodeCount", "Int32");
                    xamlMember.Getter = get_42_AlbumModel_EpisodeCount;
                    xamlMember.Setter = set_42_AlbumModel_EpisodeCount;
                    break;
                case "BrareRo.Model.AlbumModel.PlayRecordName":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "PlayRecordName", "String");
                    xamlMember.Getter = get_43_AlbumModel_PlayRecordName;
                    xamlMember.Setter = set_43_AlbumModel_PlayRecordName;
                    break;
                case "BrareRo.Model.AlbumModel.DownloadedVideoSize":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "DownloadedVideoSize", "String");
                    xamlMember.Getter = get_44_AlbumModel_DownloadedVideoSize;
                    xamlMember.Setter = set_44_AlbumModel_DownloadedVideoSize;
                    break;
                case "BrareRo.Model.AlbumModel.Up":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Up", "String");
                    xamlMember.Getter = get_45_AlbumModel_Up;
                    xamlMember.Setter = set_45_AlbumModel_Up;
                    break;
                case "BrareRo.Model.AlbumModel.Down":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Down", "String");
                    xamlMember.Getter = get_46_AlbumModel_Down;
                    xamlMember.Setter = set_46_AlbumModel_Down;
                    break;
                case "BrareRo.Model.AlbumModel.CanTap":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "CanTap", "Boolean");
                    xamlMember.Getter = get_47_AlbumModel_CanTap;
                    xamlMember.Setter = set_47_AlbumModel_CanTap;
                    break;
                case "BrareRo.Model.AlbumModel.V2_img":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "V2_img", "String");
                    xamlMember.Getter = get_48_AlbumModel_V2_img;
                    xamlMember.Setter = set_48_AlbumModel_V2_img;
                    break;
                case "BrareRo.Model.AlbumModel.V3_img":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "V3_img", "String");
                    xamlMember.Getter = get_49_AlbumModel_V3_img;
                    xamlMember.Setter = set_49_AlbumModel_V3_img;
                    break;
                case "BrareRo.Model.AlbumModel.Tv_focus":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Tv_focus", "String");
                    xamlMember.Getter = get_50_AlbumModel_Tv_focus;
                    xamlMember.Setter = set_50_AlbumModel_Tv_focus;
                    break;
                case "BrareRo.Model.AlbumModel.Column_name":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Column_name", "String");
                    xamlMember.Getter = get_51_AlbumModel_Column_name;
                    xamlMember.Setter = set_51_AlbumModel_Column_name;
                    break;
                case "BrareRo.Model.AlbumModel.CurrentTv":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "CurrentTv", "BrareRo.Model.TvModel");
                    xamlMember.Getter = get_52_AlbumModel_CurrentTv;
                    xamlMember.Setter = set_52_AlbumModel_CurrentTv;
                    break;
                case "BrareRo.Model.AlbumModel.Score":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Score", "Double");
                    xamlMember.Getter = get_53_AlbumModel_Score;
                    xamlMember.Setter = set_53_AlbumModel_Score;
                    break;
                case "BrareRo.Model.AlbumModel.Title":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Title", "String");
                    xamlMember.Getter = get_54_AlbumModel_Title;
                    xamlMember.Setter = set_54_AlbumModel_Title;
                    break;
                case "BrareRo.Model.AlbumModel.Desc":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Desc", "String");
                    xamlMember.Getter = get_55_AlbumModel_Desc;
                    xamlMember.Setter = set_55_AlbumModel_Desc;
                    break;
                case "BrareRo.Model.AlbumModel.Year":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Year", "String");
                    xamlMember.Getter = get_56_AlbumModel_Year;
                    xamlMember.Setter = set_56_AlbumModel_Year;
                    break;
                case "BrareRo.Model.AlbumModel.Tags":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Tags", "String");
                    xamlMember.Getter = get_57_AlbumModel_Tags;
                    xamlMember.Setter = set_57_AlbumModel_Tags;
                    break;
                case "BrareRo.Model.AlbumModel.Directors":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Directors", "String");
                    xamlMember.Getter = get_58_AlbumModel_Directors;
                    xamlMember.Setter = set_58_AlbumModel_Directors;
                    break;
                case "BrareRo.Model.AlbumModel.Mainactors":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Mainactors", "String");
                    xamlMember.Getter = get_59_AlbumModel_Mainactors;
                    xamlMember.Setter = set_59_AlbumModel_Mainactors;
                    break;
                case "BrareRo.Model.AlbumModel.Actors":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Actors", "String");
                    xamlMember.Getter = get_60_AlbumModel_Actors;
                    xamlMember.Setter = set_60_AlbumModel_Actors;
                    break;
                case "BrareRo.Model.AlbumModel.CreateTime":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "CreateTime", "String");
                    xamlMember.Getter = get_61_AlbumModel_CreateTime;
                    xamlMember.Setter = set_61_AlbumModel_CreateTime;
                    break;
                case "BrareRo.Model.AlbumModel.Tv_sets":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Tv_sets", "String");
                    xamlMember.Getter = get_62_AlbumModel_Tv_sets;
                    xamlMember.Setter = set_62_AlbumModel_Tv_sets;
                    break;
                case "BrareRo.Model.AlbumModel.TvSets":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "TvSets", "String");
                    xamlMember.Getter = get_63_AlbumModel_TvSets;
                    xamlMember.Setter = set_63_AlbumModel_TvSets;
                    break;
                case "BrareRo.Model.AlbumModel.Publish_sets":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Publish_sets", "String");
                    xamlMember.Getter = get_64_AlbumModel_Publish_sets;
                    xamlMember.Setter = set_64_AlbumModel_Publish_sets;
                    break;
                case "BrareRo.Model.AlbumModel.Duration":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Duration", "String");
                    xamlMember.Getter = get_65_AlbumModel_Duration;
                    xamlMember.Setter = set_65_AlbumModel_Duration;
                    break;
                case "BrareRo.Model.AlbumModel.Voters":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Voters", "String");
                    xamlMember.Getter = get_66_AlbumModel_Voters;
                    xamlMember.Setter = set_66_AlbumModel_Voters;
                    break;
                case "BrareRo.Model.AlbumModel.Vv":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Vv", "String");
                    xamlMember.Getter = get_67_AlbumModel_Vv;
                    xamlMember.Setter = set_67_AlbumModel_Vv;
                    break;
                case "BrareRo.Model.AlbumModel.Iplimit":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Iplimit", "String");
                    xamlMember.Getter = get_68_AlbumModel_Iplimit;
                    xamlMember.Setter = set_68_AlbumModel_Iplimit;
                    break;
                case "BrareRo.Model.AlbumModel.Purchase_type":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Purchase_type", "String");
                    xamlMember.Getter = get_69_AlbumModel_Purchase_type;
                    xamlMember.Setter = set_69_AlbumModel_Purchase_type;
                    break;
                case "BrareRo.Model.AlbumModel.Is_zb":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "Is_zb", "String");
                    xamlMember.Getter = get_70_AlbumModel_Is_zb;
                    xamlMember.Setter = set_70_AlbumModel_Is_zb;
                    break;
                case "BrareRo.Model.AlbumModel.BlockList":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "BlockList", "System.Collections.ObjectModel.ObservableCollection`1<String>");
                    xamlMember.Getter = get_71_AlbumModel_BlockList;
                    xamlMember.Setter = set_71_AlbumModel_BlockList;
                    break;
                case "BrareRo.Model.AlbumModel.EpisodeList":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "EpisodeList", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.TvModel>");
                    xamlMember.Getter = get_72_AlbumModel_EpisodeList;
                    xamlMember.Setter = set_72_AlbumModel_EpisodeList;
                    break;
                case "BrareRo.Model.TvModel.Order":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "Order", "Int32");
                    xamlMember.Getter = get_73_TvModel_Order;
                    xamlMember.Setter = set_73_TvModel_Order;
                    break;
                case "BrareRo.Model.TvModel.StartTime":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "StartTime", "String");
                    xamlMember.Getter = get_74_TvModel_StartTime;
                    xamlMember.Setter = set_74_TvModel_StartTime;
                    break;
                case "BrareRo.Model.TvModel.EndTime":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "EndTime", "String");
                    xamlMember.Getter = get_75_TvModel_EndTime;
                    xamlMember.Setter = set_75_TvModel_EndTime;
                    break;
                case "BrareRo.Model.TvModel.Length":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "Length", "Int32");
                    xamlMember.Getter = get_76_TvModel_Length;
                    xamlMember.Setter = set_76_TvModel_Length;
                    break;
                case "BrareRo.Model.TvModel.DownloadLength":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "DownloadLength", "Int32");
                    xamlMember.Getter = get_77_TvModel_DownloadLength;
                    xamlMember.Setter = set_77_TvModel_DownloadLength;
                    break;
                case "BrareRo.Model.TvModel.Url":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "Url", "String");
                    xamlMember.Getter = get_78_TvModel_Url;
                    xamlMember.Setter = set_78_TvModel_Url;
                    break;
                case "BrareRo.Model.TvModel.DownloadUrl":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "DownloadUrl", "String");
                    xamlMember.Getter = get_79_TvModel_DownloadUrl;
                    xamlMember.Setter = set_79_TvModel_DownloadUrl;
                    break;
                case "BrareRo.Model.TvModel.Vid":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "Vid", "String");
                    xamlMember.Getter = get_80_TvModel_Vid;
                    xamlMember.Setter = set_80_TvModel_Vid;
                    break;
                case "BrareRo.Model.TvModel.TvResources":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "TvResources", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.Resource>");
                    xamlMember.Getter = get_81_TvModel_TvResources;
                    xamlMember.Setter = set_81_TvModel_TvResources;
                    break;
                case "BrareRo.Model.Resource.Sort":
                    GetXamlTypeByName("BrareRo.Model.Resource");
                    xamlMember = new XamlMember(this, "Sort", "Int32");
                    xamlMember.Getter = get_82_Resource_Sort;
                    xamlMember.Setter = set_82_Resource_Sort;
                    break;
                case "BrareRo.Model.Resource.Title":
                    GetXamlTypeByName("BrareRo.Model.Resource");
                    xamlMember = new XamlMember(this, "Title", "String");
                    xamlMember.Getter = get_83_Resource_Title;
                    xamlMember.Setter = set_83_Resource_Title;
                    break;
                case "BrareRo.Model.Resource.Vid":
                    GetXamlTypeByName("BrareRo.Model.Resource");
                    xamlMember = new XamlMember(this, "Vid", "String");
                    xamlMember.Getter = get_84_Resource_Vid;
                    xamlMember.Setter = set_84_Resource_Vid;
                    break;
                case "BrareRo.Model.Resource.Type":
                    GetXamlTypeByName("BrareRo.Model.Resource");
                    xamlMember = new XamlMember(this, "Type", "String");
                    xamlMember.Getter = get_85_Resource_Type;
                    xamlMember.Setter = set_85_Resource_Type;
                    break;
                case "BrareRo.Model.Resource.Url":
                    GetXamlTypeByName("BrareRo.Model.Resource");
                    xamlMember = new XamlMember(this, "Url", "String");
                    xamlMember.Getter = get_86_Resource_Url;
                    xamlMember.Setter = set_86_Resource_Url;
                    break;
                case "BrareRo.Model.Resource.Length":
                    GetXamlTypeByName("BrareRo.Model.Resource");
                    xamlMember = new XamlMember(this, "Length", "Int32");
                    xamlMember.Getter = get_87_Resource_Length;
                    xamlMember.Setter = set_87_Resource_Length;
                    break;
                case "BrareRo.Model.Resource.F4v_url":
                    GetXamlTypeByName("BrareRo.Model.Resource");
                    xamlMember = new XamlMember(this, "F4v_url", "String");
                    xamlMember.Getter = get_88_Resource_F4v_url;
                    xamlMember.Setter = set_88_Resource_F4v_url;
                    break;
                case "BrareRo.Model.Resource.ShowType":
                    GetXamlTypeByName("BrareRo.Model.Resource");
                    xamlMember = new XamlMember(this, "ShowType", "String");
                    xamlMember.Getter = get_89_Resource_ShowType;
                    xamlMember.Setter = set_89_Resource_ShowType;
                    break;
                case "BrareRo.Model.Resource.ItemBackground":
                    GetXamlTypeByName("BrareRo.Model.Resource");
                    xamlMember = new XamlMember(this, "ItemBackground", "String");
                    xamlMember.Getter = get_90_Resource_ItemBackground;
                    xamlMember.Setter = set_90_Resource_ItemBackground;
                    break;
                case "BrareRo.Model.Resource.ItemForeground":
                    GetXamlTypeByName("BrareRo.Model.Resource");
                    xamlMember = new XamlMember(this, "ItemForeground", "String");
                    xamlMember.Getter = get_91_Resource_ItemForeground;
                    xamlMember.Setter = set_91_Resource_ItemForeground;
                    break;
                case "BrareRo.Model.TvModel.DbResources":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "DbResources", "System.Collections.Generic.List`1<BrareRo.Model.Resource>");
                    xamlMember.Getter = get_92_TvModel_DbResources;
                    xamlMember.Setter = set_92_TvModel_DbResources;
                    break;
                case "BrareRo.Model.TvModel.TvId":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "TvId", "String");
                    xamlMember.Getter = get_93_TvModel_TvId;
                    xamlMember.Setter = set_93_TvModel_TvId;
                    break;
                case "BrareRo.Model.TvModel.AlbumId":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "AlbumId", "String");
                    xamlMember.Getter = get_94_TvModel_AlbumId;
                    xamlMember.Setter = set_94_TvModel_AlbumId;
                    break;
                case "BrareRo.Model.TvModel.Block_now":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "Block_now", "String");
                    xamlMember.Getter = get_95_TvModel_Block_now;
                    xamlMember.Setter = set_95_TvModel_Block_now;
                    break;
                case "BrareRo.Model.TvModel.SubTitle":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "SubTitle", "String");
                    xamlMember.Getter = get_96_TvModel_SubTitle;
                    xamlMember.Setter = set_96_TvModel_SubTitle;
                    break;
                case "BrareRo.Model.TvModel.ResType":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "ResType", "String");
                    xamlMember.Getter = get_97_TvModel_ResType;
                    xamlMember.Setter = set_97_TvModel_ResType;
                    break;
                case "BrareRo.Model.TvModel.WebUrl":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "WebUrl", "String");
                    xamlMember.Getter = get_98_TvModel_WebUrl;
                    xamlMember.Setter = set_98_TvModel_WebUrl;
                    break;
                case "BrareRo.Model.TvModel.DefaultVid":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "DefaultVid", "String");
                    xamlMember.Getter = get_99_TvModel_DefaultVid;
                    xamlMember.Setter = set_99_TvModel_DefaultVid;
                    break;
                case "BrareRo.Model.TvModel.Auth":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "Auth", "String");
                    xamlMember.Getter = get_100_TvModel_Auth;
                    xamlMember.Setter = set_100_TvModel_Auth;
                    break;
                case "BrareRo.Model.TvModel.Msg":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "Msg", "String");
                    xamlMember.Getter = get_101_TvModel_Msg;
                    xamlMember.Setter = set_101_TvModel_Msg;
                    break;
                case "BrareRo.Model.TvModel.Description":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "Description", "String");
                    xamlMember.Getter = get_102_TvModel_Description;
                    xamlMember.Setter = set_102_TvModel_Description;
                    break;
                case "BrareRo.Model.TvModel.Year":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "Year", "String");
                    xamlMember.Getter = get_103_TvModel_Year;
                    xamlMember.Setter = set_103_TvModel_Year;
                    break;
                case "BrareRo.Model.TvModel.Duration":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "Duration", "String");
                    xamlMember.Getter = get_104_TvModel_Duration;
                    xamlMember.Setter = set_104_TvModel_Duration;
                    break;
                case "BrareRo.Model.TvModel.TvTitle":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "TvTitle", "String");
                    xamlMember.Getter = get_105_TvModel_TvTitle;
                    xamlMember.Setter = set_105_TvModel_TvTitle;
                    break;
                case "BrareRo.Model.TvModel.TvBgColor":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "TvBgColor", "String");
                    xamlMember.Getter = get_106_TvModel_TvBgColor;
                    xamlMember.Setter = set_106_TvModel_TvBgColor;
                    break;
                case "BrareRo.Model.TvModel.MyBackColor":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "MyBackColor", "String");
                    xamlMember.Getter = get_107_TvModel_MyBackColor;
                    xamlMember.Setter = set_107_TvModel_MyBackColor;
                    break;
                case "BrareRo.Model.TvModel.IsPrevue":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "IsPrevue", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_108_TvModel_IsPrevue;
                    xamlMember.Setter = set_108_TvModel_IsPrevue;
                    break;
                case "BrareRo.Model.TvModel.IsOffline":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "IsOffline", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_109_TvModel_IsOffline;
                    xamlMember.Setter = set_109_TvModel_IsOffline;
                    break;
                case "BrareRo.Model.TvModel.ImgUrl":
                    GetXamlTypeByName("BrareRo.Model.TvModel");
                    xamlMember = new XamlMember(this, "ImgUrl", "String");
                    xamlMember.Getter = get_110_TvModel_ImgUrl;
                    xamlMember.Setter = set_110_TvModel_ImgUrl;
                    break;
                case "BrareRo.Model.AlbumModel.PrevueList":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "PrevueList", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.TvModel>");
                    xamlMember.Getter = get_111_AlbumModel_PrevueList;
                    xamlMember.Setter = set_111_AlbumModel_PrevueList;
                    break;
                case "BrareRo.Model.AlbumModel.RecommendList":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "RecommendList", "System.Collections.Generic.List`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_112_AlbumModel_RecommendList;
                    xamlMember.Setter = set_112_AlbumModel_RecommendList;
                    break;
                case "BrareRo.Model.AlbumModel.VvFromType":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "VvFromType", "String");
                    xamlMember.Getter = get_113_AlbumModel_VvFromType;
                    xamlMember.Setter = set_113_AlbumModel_VvFromType;
                    break;
                case "BrareRo.Model.AlbumModel.IsAlbumpintostart":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "IsAlbumpintostart", "Boolean");
                    xamlMember.Getter = get_114_AlbumModel_IsAlbumpintostart;
                    xamlMember.Setter = set_114_AlbumModel_IsAlbumpintostart;
                    break;
                case "BrareRo.Model.AlbumModel.IsVisibility":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "IsVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_115_AlbumModel_IsVisibility;
                    xamlMember.Setter = set_115_AlbumModel_IsVisibility;
                    break;
                case "BrareRo.Model.AlbumModel.IsQimoFocus":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "IsQimoFocus", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_116_AlbumModel_IsQimoFocus;
                    xamlMember.Setter = set_116_AlbumModel_IsQimoFocus;
                    break;
                case "BrareRo.Model.AlbumModel.IsFirstShow":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "IsFirstShow", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_117_AlbumModel_IsFirstShow;
                    xamlMember.Setter = set_117_AlbumModel_IsFirstShow;
                    break;
                case "BrareRo.Model.AlbumModel.ItemTitle":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "ItemTitle", "String");
                    xamlMember.Getter = get_118_AlbumModel_ItemTitle;
                    xamlMember.Setter = set_118_AlbumModel_ItemTitle;
                    break;
                case "BrareRo.Model.AlbumModel.ItemDetail":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "ItemDetail", "String");
                    xamlMember.Getter = get_119_AlbumModel_ItemDetail;
                    xamlMember.Setter = set_119_AlbumModel_ItemDetail;
                    break;
                case "BrareRo.Model.AlbumModel.ItemTags":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "ItemTags", "String");
                    xamlMember.Getter = get_120_AlbumModel_ItemTags;
                    xamlMember.Setter = set_120_AlbumModel_ItemTags;
                    break;
                case "BrareRo.Model.AlbumModel.FocusImgUrl":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "FocusImgUrl", "String");
                    xamlMember.Getter = get_121_AlbumModel_FocusImgUrl;
                    xamlMember.Setter = set_121_AlbumModel_FocusImgUrl;
                    break;
                case "BrareRo.Model.AlbumModel.FocusTitle":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "FocusTitle", "String");
                    xamlMember.Getter = get_122_AlbumModel_FocusTitle;
                    xamlMember.Setter = set_122_AlbumModel_FocusTitle;
                    break;
                case "BrareRo.Model.AlbumModel.IsChecked":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "IsChecked", "Boolean");
                    xamlMember.Getter = get_123_AlbumModel_IsChecked;
                    xamlMember.Setter = set_123_AlbumModel_IsChecked;
                    break;
                case "BrareRo.Model.AlbumModel.IsCheckVisible":
                    GetXamlTypeByName("BrareRo.Model.AlbumModel");
                    xamlMember = new XamlMember(this, "IsCheckVisible", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_124_AlbumModel_IsCheckVisible;
                    xamlMember.Setter = set_124_AlbumModel_IsCheckVisible;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.UserHeader":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "UserHeader", "String");
                    xamlMember.Getter = get_125_MainPageViewModel_UserHeader;
                    xamlMember.Setter = set_125_MainPageViewModel_UserHeader;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.Credit":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "Credit", "String");
                    xamlMember.Getter = get_126_MainPageViewModel_Credit;
                    xamlMember.Setter = set_126_MainPageViewModel_Credit;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.Nickname":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "Nickname", "String");
                    xamlMember.Getter = get_127_MainPageViewModel_Nickname;
                    xamlMember.Setter = set_127_MainPageViewModel_Nickname;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.IsVip":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "IsVip", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_128_MainPageViewModel_IsVip;
                    xamlMember.Setter = set_128_MainPageViewModel_IsVip;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.IsShowTip":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "IsShowTip", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_129_MainPageViewModel_IsShowTip;
                    xamlMember.Setter = set_129_MainPageViewModel_IsShowTip;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.MainPageChannels":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "MainPageChannels", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.Channel>");
                    xamlMember.Getter = get_130_MainPageViewModel_MainPageChannels;
                    xamlMember.Setter = set_130_MainPageViewModel_MainPageChannels;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.MainFocusList":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "MainFocusList", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_131_MainPageViewModel_MainFocusList;
                    xamlMember.Setter = set_131_MainPageViewModel_MainFocusList;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.SearchHotKeys":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "SearchHotKeys", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.HotKey>");
                    xamlMember.Getter = get_132_MainPageViewModel_SearchHotKeys;
                    xamlMember.Setter = set_132_MainPageViewModel_SearchHotKeys;
                    break;
                case "BrareRo.Model.HotKey.ID":
                    GetXamlTypeByName("BrareRo.Model.HotKey");
                    xamlMember = new XamlMember(this, "ID", "String");
                    xamlMember.Getter = get_133_HotKey_ID;
                    xamlMember.Setter = set_133_HotKey_ID;
                    break;
                case "BrareRo.Model.HotKey.Name":
                    GetXamlTypeByName("BrareRo.Model.HotKey");
                    xamlMember = new XamlMember(this, "Name", "String");
                    xamlMember.Getter = get_134_HotKey_Name;
                    xamlMember.Setter = set_134_HotKey_Name;
                    break;
                case "BrareRo.Model.HotKey.Name1":
                    GetXamlTypeByName("BrareRo.Model.HotKey");
                    xamlMember = new XamlMember(this, "Name1", "String");
                    xamlMember.Getter = get_135_HotKey_Name1;
                    xamlMember.Setter = set_135_HotKey_Name1;
                    break;
                case "BrareRo.Model.HotKey.IsPlayVisible":
                    GetXamlTypeByName("BrareRo.Model.HotKey");
                    xamlMember = new XamlMember(this, "IsPlayVisible", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_136_HotKey_IsPlayVisible;
                    xamlMember.Setter = set_136_HotKey_IsPlayVisible;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.KeyWords":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "KeyWords", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.HotKey>");
                    xamlMember.Getter = get_137_MainPageViewModel_KeyWords;
                    xamlMember.Setter = set_137_MainPageViewModel_KeyWords;
                    break;
                case "BrareRo.ViewModel.MainPageViewModel.ImageType":
                    GetXamlTypeByName("BrareRo.ViewModel.MainPageViewModel");
                    xamlMember = new XamlMember(this, "ImageType", "String");
                    xamlMember.Getter = get_138_MainPageViewModel_ImageType;
                    xamlMember.Setter = set_138_MainPageViewModel_ImageType;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Loading":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Loading", "Boolean");
                    xamlMember.Getter = get_139_DORDATORViewModelBase_Loading;
                    xamlMember.Setter = set_139_DORDATORViewModelBase_Loading;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.NoData":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "NoData", "Boolean");
                    xamlMember.Getter = get_140_DORDATORViewModelBase_NoData;
                    xamlMember.Setter = set_140_DORDATORViewModelBase_NoData;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value26":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value26", "Double");
                    xamlMember.Getter = get_141_DORDATORViewModelBase_Value26;
                    xamlMember.Setter = set_141_DORDATORViewModelBase_Value26;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value24":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value24", "Double");
                    xamlMember.Getter = get_142_DORDATORViewModelBase_Value24;
                    xamlMember.Setter = set_142_DORDATORViewModelBase_Value24;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value30":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value30", "Double");
                    xamlMember.Getter = get_143_DORDATORViewModelBase_Value30;
                    xamlMember.Setter = set_143_DORDATORViewModelBase_Value30;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value22":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value22", "Double");
                    xamlMember.Getter = get_144_DORDATORViewModelBase_Value22;
                    xamlMember.Setter = set_144_DORDATORViewModelBase_Value22;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value20":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value20", "Double");
                    xamlMember.Getter = get_145_DORDATORViewModelBase_Value20;
                    xamlMember.Setter = set_145_DORDATORViewModelBase_Value20;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value18":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value18", "Double");
                    xamlMember.Getter = get_146_DORDATORViewModelBase_Value18;
                    xamlMember.Setter = set_146_DORDATORViewModelBase_Value18;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value33":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value33", "Double");
                    xamlMember.Getter = get_147_DORDATORViewModelBase_Value33;
                    xamlMember.Setter = set_147_DORDATORViewModelBase_Value33;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value35":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value35", "Double");
                    xamlMember.Getter = get_148_DORDATORViewModelBase_Value35;
                    xamlMember.Setter = set_148_DORDATORViewModelBase_Value35;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value48":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value48", "Double");
                    xamlMember.Getter = get_149_DORDATORViewModelBase_Value48;
                    xamlMember.Setter = set_149_DORDATORViewModelBase_Value48;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value50":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value50", "Double");
                    xamlMember.Getter = get_150_DORDATORViewModelBase_Value50;
                    xamlMember.Setter = set_150_DORDATORViewModelBase_Value50;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value60":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value60", "Double");
                    xamlMember.Getter = get_151_DORDATORViewModelBase_Value60;
                    xamlMember.Setter = set_151_DORDATORViewModelBase_Value60;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value72":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value72", "Double");
                    xamlMember.Getter = get_152_DORDATORViewModelBase_Value72;
                    xamlMember.Setter = set_152_DORDATORViewModelBase_Value72;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value110":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value110", "Double");
                    xamlMember.Getter = get_153_DORDATORViewModelBase_Value110;
                    xamlMember.Setter = set_153_DORDATORViewModelBase_Value110;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value120":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value120", "Double");
                    xamlMember.Getter = get_154_DORDATORViewModelBase_Value120;
                    xamlMember.Setter = set_154_DORDATORViewModelBase_Value120;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value160":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value160", "Double");
                    xamlMember.Getter = get_155_DORDATORViewModelBase_Value160;
                    xamlMember.Setter = set_155_DORDATORViewModelBase_Value160;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value190":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value190", "Double");
                    xamlMember.Getter = get_156_DORDATORViewModelBase_Value190;
                    xamlMember.Setter = set_156_DORDATORViewModelBase_Value190;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value182":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value182", "Double");
                    xamlMember.Getter = get_157_DORDATORViewModelBase_Value182;
                    xamlMember.Setter = set_157_DORDATORViewModelBase_Value182;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value230":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value230", "Double");
                    xamlMember.Getter = get_158_DORDATORViewModelBase_Value230;
                    xamlMember.Setter = set_158_DORDATORViewModelBase_Value230;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value350":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value350", "Double");
                    xamlMember.Getter = get_159_DORDATORViewModelBase_Value350;
                    xamlMember.Setter = set_159_DORDATORViewModelBase_Value350;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value250":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value250", "Double");
                    xamlMember.Getter = get_160_DORDATORViewModelBase_Value250;
                    xamlMember.Setter = set_160_DORDATORViewModelBase_Value250;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value300":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value300", "Double");
                    xamlMember.Getter = get_161_DORDATORViewModelBase_Value300;
                    xamlMember.Setter = set_161_DORDATORViewModelBase_Value300;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value320":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value320", "Double");
                    xamlMember.Getter = get_162_DORDATORViewModelBase_Value320;
                    xamlMember.Setter = set_162_DORDATORViewModelBase_Value320;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value335":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value335", "Double");
                    xamlMember.Getter = get_163_DORDATORViewModelBase_Value335;
                    xamlMember.Setter = set_163_DORDATORViewModelBase_Value335;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value360":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value360", "Double");
                    xamlMember.Getter = get_164_DORDATORViewModelBase_Value360;
                    xamlMember.Setter = set_164_DORDATORViewModelBase_Value360;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value384":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value384", "Double");
                    xamlMember.Getter = get_165_DORDATORViewModelBase_Value384;
                    xamlMember.Setter = set_165_DORDATORViewModelBase_Value384;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value460":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value460", "Double");
                    xamlMember.Getter = get_166_DORDATORViewModelBase_Value460;
                    xamlMember.Setter = set_166_DORDATORViewModelBase_Value460;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.Value440":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "Value440", "Double");
                    xamlMember.Getter = get_167_DORDATORViewModelBase_Value440;
                    xamlMember.Setter = set_167_DORDATORViewModelBase_Value440;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.MarginLeft10":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "MarginLeft10", "Windows.UI.Xaml.Thickness");
                    xamlMember.Getter = get_168_DORDATORViewModelBase_MarginLeft10;
                    xamlMember.Setter = set_168_DORDATORViewModelBase_MarginLeft10;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.MarginLeft20":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "MarginLeft20", "Windows.UI.Xaml.Thickness");
                    xamlMember.Getter = get_169_DORDATORViewModelBase_MarginLeft20;
                    xamlMember.Setter = set_169_DORDATORViewModelBase_MarginLeft20;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.MarginTop10":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "MarginTop10", "Windows.UI.Xaml.Thickness");
                    xamlMember.Getter = get_170_DORDATORViewModelBase_MarginTop10;
                    xamlMember.Setter = set_170_DORDATORViewModelBase_MarginTop10;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.MarginTop15":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "MarginTop15", "Windows.UI.Xaml.Thickness");
                    xamlMember.Getter = get_171_DORDATORViewModelBase_MarginTop15;
                    xamlMember.Setter = set_171_DORDATORViewModelBase_MarginTop15;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.MarginTop20":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "MarginTop20", "Windows.UI.Xaml.Thickness");
                    xamlMember.Getter = get_172_DORDATORViewModelBase_MarginTop20;
                    xamlMember.Setter = set_172_DORDATORViewModelBase_MarginTop20;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.MarginTop30":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "MarginTop30", "Windows.UI.Xaml.Thickness");
                    xamlMember.Getter = get_173_DORDATORViewModelBase_MarginTop30;
                    xamlMember.Setter = set_173_DORDATORViewModelBase_MarginTop30;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.MarginTop35":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "MarginTop35", "Windows.UI.Xaml.Thickness");
                    xamlMember.Getter = get_174_DORDATORViewModelBase_MarginTop35;
                    xamlMember.Setter = set_174_DORDATORViewModelBase_MarginTop35;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.MarginTitle":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "MarginTitle", "Windows.UI.Xaml.Thickness");
                    xamlMember.Getter = get_175_DORDATORViewModelBase_MarginTitle;
                    xamlMember.Setter = set_175_DORDATORViewModelBase_MarginTitle;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.MarginRight12":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "MarginRight12", "Windows.UI.Xaml.Thickness");
                    xamlMember.Getter = get_176_DORDATORViewModelBase_MarginRight12;
                    xamlMember.Setter = set_176_DORDATORViewModelBase_MarginRight12;
                    break;
                case "BrareRo.ViewModel.DORDATORViewModelBase.MarginTvTypeList":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORViewModelBase");
                    xamlMember = new XamlMember(this, "MarginTvTypeList", "Windows.UI.Xaml.Thickness");
                    xamlMember.Getter = get_177_DORDATORViewModelBase_MarginTvTypeList;
                    xamlMember.Setter = set_177_DORDATORViewModelBase_MarginTvTypeList;
                    break;
                case "BrareRo.ViewModel.AlbumCollectionViewModel.IsShow":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumCollectionViewModel");
                    xamlMember = new XamlMember(this, "IsShow", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_178_AlbumCollectionViewModel_IsShow;
                    xamlMember.Setter = set_178_AlbumCollectionViewModel_IsShow;
                    break;
                case "BrareRo.ViewModel.AlbumCollectionViewModel.AlbumCollectionNew":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumCollectionViewModel");
                    xamlMember = new XamlMember(this, "AlbumCollectionNew", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.DualAlbumModel>");
                    xamlMember.Getter = get_179_AlbumCollectionViewModel_AlbumCollectionNew;
                    xamlMember.Setter = set_179_AlbumCollectionViewModel_AlbumCollectionNew;
                    break;
                case "BrareRo.Model.DualAlbumModel.Left":
                    GetXamlTypeByName("BrareRo.Model.DualAlbumModel");
                    xamlMember = new XamlMember(this, "Left", "BrareRo.Model.AlbumModel");
                    xamlMember.Getter = get_180_DualAlbumModel_Left;
                    xamlMember.Setter = set_180_DualAlbumModel_Left;
                    break;
                case "BrareRo.Model.DualAlbumModel.Right":
                    GetXamlTypeByName("BrareRo.Model.DualAlbumModel");
                    xamlMember = new XamlMember(this, "Right", "BrareRo.Model.AlbumModel");
                    xamlMember.Getter = get_181_DualAlbumModel_Right;
                    xamlMember.Setter = set_181_DualAlbumModel_Right;
                    break;
                case "BrareRo.Model.DualAlbumModel.Middle":
                    GetXamlTypeByName("BrareRo.Model.DualAlbumModel");
                    xamlMember = new XamlMember(this, "Middle", "BrareRo.Model.AlbumModel");
                    xamlMember.Getter = get_182_DualAlbumModel_Middle;
                    xamlMember.Setter = set_182_DualAlbumModel_Middle;
                    break;
                case "BrareRo.ViewModel.AlbumCollectionViewModel.AlbumCollectionHot":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumCollectionViewModel");
                    xamlMember = new XamlMember(this, "AlbumCollectionHot", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.DualAlbumModel>");
                    xamlMember.Getter = get_183_AlbumCollectionViewModel_AlbumCollectionHot;
                    xamlMember.Setter = set_183_AlbumCollectionViewModel_AlbumCollectionHot;
                    break;
                case "BrareRo.ViewModel.AlbumCollectionViewModel.AlbumCollectionFavor":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumCollectionViewModel");
                    xamlMember = new XamlMember(this, "AlbumCollectionFavor", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.DualAlbumModel>");
                    xamlMember.Getter = get_184_AlbumCollectionViewModel_AlbumCollectionFavor;
                    xamlMember.Setter = set_184_AlbumCollectionViewModel_AlbumCollectionFavor;
                    break;
                case "BrareRo.ViewModel.AlbumCollectionViewModel.AlbumCollectionRank":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumCollectionViewModel");
                    xamlMember = new XamlMember(this, "AlbumCollectionRank", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.DualAlbumModel>");
                    xamlMember.Getter = get_185_AlbumCollectionViewModel_AlbumCollectionRank;
                    xamlMember.Setter = set_185_AlbumCollectionViewModel_AlbumCollectionRank;
                    break;
                case "BrareRo.ViewModel.AlbumCollectionViewModel.SearchResultMessage":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumCollectionViewModel");
                    xamlMember = new XamlMember(this, "SearchResultMessage", "String");
                    xamlMember.Getter = get_186_AlbumCollectionViewModel_SearchResultMessage;
                    xamlMember.Setter = set_186_AlbumCollectionViewModel_SearchResultMessage;
                    break;
                case "BrareRo.ViewModel.AlbumCollectionViewModel.SearchModel":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumCollectionViewModel");
                    xamlMember = new XamlMember(this, "SearchModel", "BrareRo.Model.SearchModel");
                    xamlMember.Getter = get_187_AlbumCollectionViewModel_SearchModel;
                    xamlMember.Setter = set_187_AlbumCollectionViewModel_SearchModel;
                    break;
                case "BrareRo.ViewModel.AlbumCollectionViewModel.CurrentChannelCategory":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumCollectionViewModel");
                    xamlMember = new XamlMember(this, "CurrentChannelCategory", "BrareRo.Model.Channel");
                    xamlMember.Getter = get_188_AlbumCollectionViewModel_CurrentChannelCategory;
                    xamlMember.Setter = set_188_AlbumCollectionViewModel_CurrentChannelCategory;
                    break;
                case "BrareRo.ViewModel.AlbumCollectionViewModel.IsVisibility":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumCollectionViewModel");
                    xamlMember = new XamlMember(this, "IsVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_189_AlbumCollectionViewModel_IsVisibility;
                    xamlMember.Setter = set_189_AlbumCollectionViewModel_IsVisibility;
                    break;
                case "BrareRo.ViewModel.AlbumCollectionViewModel.AllKeyWords":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumCollectionViewModel");
                    xamlMember = new XamlMember(this, "AllKeyWords", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.Category>");
                    xamlMember.Getter = get_190_AlbumCollectionViewModel_AllKeyWords;
                    xamlMember.Setter = set_190_AlbumCollectionViewModel_AllKeyWords;
                    break;
                case "BrareRo.Model.Category.CategoryId":
                    GetXamlTypeByName("BrareRo.Model.Category");
                    xamlMember = new XamlMember(this, "CategoryId", "String");
                    xamlMember.Getter = get_191_Category_CategoryId;
                    xamlMember.Setter = set_191_Category_CategoryId;
                    break;
                case "BrareRo.Model.Category.CategoryName":
                    GetXamlTypeByName("BrareRo.Model.Category");
                    xamlMember = new XamlMember(this, "CategoryName", "String");
                    xamlMember.Getter = get_192_Category_CategoryName;
                    xamlMember.Setter = set_192_Category_CategoryName;
                    break;
                case "BrareRo.Model.Category.CategoryKeywords":
                    GetXamlTypeByName("BrareRo.Model.Category");
                    xamlMember = new XamlMember(this, "CategoryKeywords", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.CategoryKeyword>");
                    xamlMember.Getter = get_193_Category_CategoryKeywords;
                    xamlMember.Setter = set_193_Category_CategoryKeywords;
                    break;
                case "BrareRo.Model.CategoryKeyword.Id":
                    GetXamlTypeByName("BrareRo.Model.CategoryKeyword");
                    xamlMember = new XamlMember(this, "Id", "String");
                    xamlMember.Getter = get_194_CategoryKeyword_Id;
                    xamlMember.Setter = set_194_CategoryKeyword_Id;
                    break;
                case "BrareRo.Model.CategoryKeyword.Title":
                    GetXamlTypeByName("BrareRo.Model.CategoryKeyword");
                    xamlMember = new XamlMember(this, "Title", "String");
                    xamlMember.Getter = get_195_CategoryKeyword_Title;
                    xamlMember.Setter = set_195_CategoryKeyword_Title;
                    break;
                case "BrareRo.Model.CategoryKeyword.FgColor":
                    GetXamlTypeByName("BrareRo.Model.CategoryKeyword");
                    xamlMember = new XamlMember(this, "FgColor", "String");
                    xamlMember.Getter = get_196_CategoryKeyword_FgColor;
                    xamlMember.Setter = set_196_CategoryKeyword_FgColor;
                    break;
                case "BrareRo.Model.CategoryKeyword.SubCategory":
                    GetXamlTypeByName("BrareRo.Model.CategoryKeyword");
                    xamlMember = new XamlMember(this, "SubCategory", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.CategoryKeyword>");
                    xamlMember.Getter = get_197_CategoryKeyword_SubCategory;
                    xamlMember.Setter = set_197_CategoryKeyword_SubCategory;
                    break;
                case "BrareRo.Model.Category.Subtypes":
                    GetXamlTypeByName("BrareRo.Model.Category");
                    xamlMember = new XamlMember(this, "Subtypes", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.Subtype>");
                    xamlMember.Getter = get_198_Category_Subtypes;
                    xamlMember.Setter = set_198_Category_Subtypes;
                    break;
                case "BrareRo.Model.Subtype.SubTypeId":
                    GetXamlTypeByName("BrareRo.Model.Subtype");
                    xamlMember = new XamlMember(this, "SubTypeId", "String");
                    xamlMember.Getter = get_199_Subtype_SubTypeId;
                    xamlMember.Setter = set_199_Subtype_SubTypeId;
                    break;
                case "BrareRo.Model.Subtype.SubTypeName":
                    GetXamlTypeByName("BrareRo.Model.Subtype");
                    xamlMember = new XamlMember(this, "SubTypeName", "String");
                    xamlMember.Getter = get_200_Subtype_SubTypeName;
                    xamlMember.Setter = set_200_Subtype_SubTypeName;
                    break;
                case "BrareRo.ViewModel.AlbumCollectionViewModel.ListLeafCategory":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumCollectionViewModel");
                    xamlMember = new XamlMember(this, "ListLeafCategory", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.CategoryKeyword>");
                    xamlMember.Getter = get_201_AlbumCollectionViewModel_ListLeafCategory;
                    xamlMember.Setter = set_201_AlbumCollectionViewModel_ListLeafCategory;
                    break;
                case "BrareRo.ViewModel.FavoritPageViewModel.FavoritList":
                    GetXamlTypeByName("BrareRo.ViewModel.FavoritPageViewModel");
                    xamlMember = new XamlMember(this, "FavoritList", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_202_FavoritPageViewModel_FavoritList;
                    xamlMember.Setter = set_202_FavoritPageViewModel_FavoritList;
                    break;
                case "BrareRo.ViewModel.HotPageViewModel.HotPointVideo":
                    GetXamlTypeByName("BrareRo.ViewModel.HotPageViewModel");
                    xamlMember = new XamlMember(this, "HotPointVideo", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_203_HotPageViewModel_HotPointVideo;
                    xamlMember.Setter = set_203_HotPageViewModel_HotPointVideo;
                    break;
                case "BrareRo.ViewModel.PlayRecordPageVM.PlayRecords":
                    GetXamlTypeByName("BrareRo.ViewModel.PlayRecordPageVM");
                    xamlMember = new XamlMember(this, "PlayRecords", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_204_PlayRecordPageVM_PlayRecords;
                    xamlMember.Setter = set_204_PlayRecordPageVM_PlayRecords;
                    break;
                case "BrareRo.ViewModel.PlayRecordPageVM.RemindRecords":
                    GetXamlTypeByName("BrareRo.ViewModel.PlayRecordPageVM");
                    xamlMember = new XamlMember(this, "RemindRecords", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_205_PlayRecordPageVM_RemindRecords;
                    xamlMember.Setter = set_205_PlayRecordPageVM_RemindRecords;
                    break;
                case "BrareRo.ViewModel.PlayRecordPageVM.Groups":
                    GetXamlTypeByName("BrareRo.ViewModel.PlayRecordPageVM");
                    xamlMember = new XamlMember(this, "Groups", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.ViewModel.GroupInfoList`1<BrareRo.Model.AlbumModel>>");
                    xamlMember.Getter = get_206_PlayRecordPageVM_Groups;
                    xamlMember.Setter = set_206_PlayRecordPageVM_Groups;
                    break;
                case "BrareRo.ViewModel.GroupInfoList`1<BrareRo.Model.AlbumModel>.Key":
                    GetXamlTypeByName("BrareRo.ViewModel.GroupInfoList`1<BrareRo.Model.AlbumModel>");
                    xamlMember = new XamlMember(this, "Key", "Object");
                    xamlMember.Getter = get_207_GroupInfoList_Key;
                    xamlMember.Setter = set_207_GroupInfoList_Key;
                    break;
                case "System.Collections.Generic.List`1<Object>.Capacity":
                    GetXamlTypeByName("System.Collections.Generic.List`1<Object>");
                    xamlMember = new XamlMember(this, "Capacity", "Int32");
                    xamlMember.Getter = get_208_List_Capacity;
                    xamlMember.Setter = set_208_List_Capacity;
                    break;
                case "System.Collections.Generic.List`1<Object>.Count":
                    GetXamlTypeByName("System.Collections.Generic.List`1<Object>");
                    xamlMember = new XamlMember(this, "Count", "Int32");
                    xamlMember.Getter = get_209_List_Count;
                    xamlMember.SetIsReadOnly();
                    break;
                case "BrareRo.ViewModel.MessagePageViewModel.Messages":
                    GetXamlTypeByName("BrareRo.ViewModel.MessagePageViewModel");
                    xamlMember = new XamlMember(this, "Messages", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.Message>");
                    xamlMember.Getter = get_210_MessagePageViewModel_Messages;
                    xamlMember.Setter = set_210_MessagePageViewModel_Messages;
                    break;
                case "BrareRo.Model.Message.UserIcon":
                    GetXamlTypeByName("BrareRo.Model.Message");
                    xamlMember = new XamlMember(this, "UserIcon", "String");
                    xamlMember.Getter = get_211_Message_UserIcon;
                    xamlMember.Setter = set_211_Message_UserIcon;
                    break;
                case "BrareRo.Model.Message.Title":
                    GetXamlTypeByName("BrareRo.Model.Message");
                    xamlMember = new XamlMember(this, "Title", "String");
                    xamlMember.Getter = get_212_Message_Title;
                    xamlMember.Setter = set_212_Message_Title;
                    break;
                case "BrareRo.Model.Message.PublishTime":
                    GetXamlTypeByName("BrareRo.Model.Message");
                    xamlMember = new XamlMember(this, "PublishTime", "String");
                    xamlMember.Getter = get_213_Message_PublishTime;
                    xamlMember.Setter = set_213_Message_PublishTime;
                    break;
                case "BrareRo.Model.Message.Content":
                    GetXamlTypeByName("BrareRo.Model.Message");
                    xamlMember = new XamlMember(this, "Content", "String");
                    xamlMember.Getter = get_214_Message_Content;
                    xamlMember.Setter = set_214_Message_Content;
                    break;
                case "BrareRo.Model.Message.MessageId":
                    GetXamlTypeByName("BrareRo.Model.Message");
                    xamlMember = new XamlMember(this, "MessageId", "String");
                    xamlMember.Getter = get_215_Message_MessageId;
                    xamlMember.Setter = set_215_Message_MessageId;
                    break;
                case "BrareRo.Model.Message.MessageTvId":
                    GetXamlTypeByName("BrareRo.Model.Message");
                    xamlMember = new XamlMember(this, "MessageTvId", "String");
                    xamlMember.Getter = get_216_Message_MessageTvId;
                    xamlMember.Setter = set_216_Message_MessageTvId;
                    break;
                case "BrareRo.Model.Message.MessageAlbumId":
                    GetXamlTypeByName("BrareRo.Model.Message");
                    xamlMember = new XamlMember(this, "MessageAlbumId", "String");
                    xamlMember.Getter = get_217_Message_MessageAlbumId;
                    xamlMember.Setter = set_217_Message_MessageAlbumId;
                    break;
                case "BrareRo.ViewModel.MessagePageViewModel.ShowNoMessage":
                    GetXamlTypeByName("BrareRo.ViewModel.MessagePageViewModel");
                    xamlMember = new XamlMember(this, "ShowNoMessage", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_218_MessagePageViewModel_ShowNoMessage;
                    xamlMember.Setter = set_218_MessagePageViewModel_ShowNoMessage;
                    break;
                case "BrareRo.ViewModel.SearchResultPageViewModel.SearchResultChannelList":
                    GetXamlTypeByName("BrareRo.ViewModel.SearchResultPageViewModel");
                    xamlMember = new XamlMember(this, "SearchResultChannelList", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.Channel>");
                    xamlMember.Getter = get_219_SearchResultPageViewModel_SearchResultChannelList;
                    xamlMember.Setter = set_219_SearchResultPageViewModel_SearchResultChannelList;
                    break;
                case "BrareRo.ViewModel.SearchResultPageViewModel.Busy":
                    GetXamlTypeByName("BrareRo.ViewModel.SearchResultPageViewModel");
                    xamlMember = new XamlMember(this, "Busy", "Boolean");
                    xamlMember.Getter = get_220_SearchResultPageViewModel_Busy;
                    xamlMember.Setter = set_220_SearchResultPageViewModel_Busy;
                    break;
                case "BrareRo.ViewModel.SearchResultPageViewModel.SearchResultMessage":
                    GetXamlTypeByName("BrareRo.ViewModel.SearchResultPageViewModel");
                    xamlMember = new XamlMember(this, "SearchResultMessage", "String");
                    xamlMember.Getter = get_221_SearchResultPageViewModel_SearchResultMessage;
                    xamlMember.Setter = set_221_SearchResultPageViewModel_SearchResultMessage;
                    break;
                case "BrareRo.ViewModel.SearchResultPageViewModel.SearchModel":
                    GetXamlTypeByName("BrareRo.ViewModel.SearchResultPageViewModel");
                    xamlMember = new XamlMember(this, "SearchModel", "BrareRo.Model.SearchModel");
                    xamlMember.Getter = get_222_SearchResultPageViewModel_SearchModel;
                    xamlMember.Setter = set_222_SearchResultPageViewModel_SearchModel;
                    break;
                case "BrareRo.ViewModel.IndexSecondPageViewModel.FocusList":
                    GetXamlTypeByName("BrareRo.ViewModel.IndexSecondPageViewModel");
                    xamlMember = new XamlMember(this, "FocusList", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_223_IndexSecondPageViewModel_FocusList;
                    xamlMember.Setter = set_223_IndexSecondPageViewModel_FocusList;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.Model":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "Model", "BrareRo.Model.AlbumModel");
                    xamlMember.Getter = get_224_AlbumPageViewModel_Model;
                    xamlMember.SetIsReadOnly();
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.CurAlbumId":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "CurAlbumId", "String");
                    xamlMember.Getter = get_225_AlbumPageViewModel_CurAlbumId;
                    xamlMember.Setter = set_225_AlbumPageViewModel_CurAlbumId;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.CurTvId":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "CurTvId", "String");
                    xamlMember.Getter = get_226_AlbumPageViewModel_CurTvId;
                    xamlMember.Setter = set_226_AlbumPageViewModel_CurTvId;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.PlayTime":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "PlayTime", "String");
                    xamlMember.Getter = get_227_AlbumPageViewModel_PlayTime;
                    xamlMember.Setter = set_227_AlbumPageViewModel_PlayTime;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.NoDataText":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "NoDataText", "String");
                    xamlMember.Getter = get_228_AlbumPageViewModel_NoDataText;
                    xamlMember.Setter = set_228_AlbumPageViewModel_NoDataText;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.Comments":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "Comments", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.Comment>");
                    xamlMember.Getter = get_229_AlbumPageViewModel_Comments;
                    xamlMember.Setter = set_229_AlbumPageViewModel_Comments;
                    break;
                case "BrareRo.Model.Comment.UserIcon":
                    GetXamlTypeByName("BrareRo.Model.Comment");
                    xamlMember = new XamlMember(this, "UserIcon", "String");
                    xamlMember.Getter = get_230_Comment_UserIcon;
                    xamlMember.Setter = set_230_Comment_UserIcon;
                    break;
                case "BrareRo.Model.Comment.UserName":
                    GetXamlTypeByName("BrareRo.Model.Comment");
                    xamlMember = new XamlMember(this, "UserName", "String");
                    xamlMember.Getter = get_231_Comment_UserName;
                    xamlMember.Setter = set_231_Comment_UserName;
                    break;
                case "BrareRo.Model.Comment.PublishTime":
                    GetXamlTypeByName("BrareRo.Model.Comment");
                    xamlMember = new XamlMember(this, "PublishTime", "String");
                    xamlMember.Getter = get_232_Comment_PublishTime;
                    xamlMember.Setter = set_232_Comment_PublishTime;
                    break;
                case "BrareRo.Model.Comment.Content":
                    GetXamlTypeByName("BrareRo.Model.Comment");
                    xamlMember = new XamlMember(this, "Content", "String");
                    xamlMember.Getter = get_233_Comment_Content;
                    xamlMember.Setter = set_233_Comment_Content;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.EpisodeBlockList":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "EpisodeBlockList", "System.Collections.Generic.List`1<BrareRo.Model.BlockModel>");
                    xamlMember.Getter = get_234_AlbumPageViewModel_EpisodeBlockList;
                    xamlMember.Setter = set_234_AlbumPageViewModel_EpisodeBlockList;
                    break;
                case "BrareRo.Model.BlockModel.Block":
                    GetXamlTypeByName("BrareRo.Model.BlockModel");
                    xamlMember = new XamlMember(this, "Block", "String");
                    xamlMember.Getter = get_235_BlockModel_Block;
                    xamlMember.Setter = set_235_BlockModel_Block;
                    break;
                case "BrareRo.Model.BlockModel.TvList":
                    GetXamlTypeByName("BrareRo.Model.BlockModel");
                    xamlMember = new XamlMember(this, "TvList", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.TvModel>");
                    xamlMember.Getter = get_236_BlockModel_TvList;
                    xamlMember.Setter = set_236_BlockModel_TvList;
                    break;
                case "BrareRo.Model.BlockModel.TvListVisibility":
                    GetXamlTypeByName("BrareRo.Model.BlockModel");
                    xamlMember = new XamlMember(this, "TvListVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_237_BlockModel_TvListVisibility;
                    xamlMember.Setter = set_237_BlockModel_TvListVisibility;
                    break;
                case "BrareRo.Model.BlockModel.BlockTitleVisibility":
                    GetXamlTypeByName("BrareRo.Model.BlockModel");
                    xamlMember = new XamlMember(this, "BlockTitleVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_238_BlockModel_BlockTitleVisibility;
                    xamlMember.Setter = set_238_BlockModel_BlockTitleVisibility;
                    break;
                case "BrareRo.Model.BlockModel.CurSelectIndex":
                    GetXamlTypeByName("BrareRo.Model.BlockModel");
                    xamlMember = new XamlMember(this, "CurSelectIndex", "Int32");
                    xamlMember.Getter = get_239_BlockModel_CurSelectIndex;
                    xamlMember.Setter = set_239_BlockModel_CurSelectIndex;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.RecommendList_before":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "RecommendList_before", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_240_AlbumPageViewModel_RecommendList_before;
                    xamlMember.Setter = set_240_AlbumPageViewModel_RecommendList_before;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.RecommendList_after":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "RecommendList_after", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_241_AlbumPageViewModel_RecommendList_after;
                    xamlMember.Setter = set_241_AlbumPageViewModel_RecommendList_after;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.RecommendList_zebra":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "RecommendList_zebra", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_242_AlbumPageViewModel_RecommendList_zebra;
                    xamlMember.Setter = set_242_AlbumPageViewModel_RecommendList_zebra;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.TvType":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "TvType", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.Resource>");
                    xamlMember.Getter = get_243_AlbumPageViewModel_TvType;
                    xamlMember.Setter = set_243_AlbumPageViewModel_TvType;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.PlayerStatus":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "PlayerStatus", "String");
                    xamlMember.Getter = get_244_AlbumPageViewModel_PlayerStatus;
                    xamlMember.Setter = set_244_AlbumPageViewModel_PlayerStatus;
                    break;
                case "BrareRo.ViewModel.AlbumPageViewModel.Progress":
                    GetXamlTypeByName("BrareRo.ViewModel.AlbumPageViewModel");
                    xamlMember = new XamlMember(this, "Progress", "Int32");
                    xamlMember.Getter = get_245_AlbumPageViewModel_Progress;
                    xamlMember.Setter = set_245_AlbumPageViewModel_Progress;
                    break;
                case "BrareRo.ViewModel.OfflineDownloadViewModel.DownloadedVideo":
                    GetXamlTypeByName("BrareRo.ViewModel.OfflineDownloadViewModel");
                    xamlMember = new XamlMember(this, "DownloadedVideo", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.AlbumModel>");
                    xamlMember.Getter = get_246_OfflineDownloadViewModel_DownloadedVideo;
                    xamlMember.Setter = set_246_OfflineDownloadViewModel_DownloadedVideo;
                    break;
                case "BrareRo.ViewModel.OfflineDownloadViewModel.DownloadingVideo":
                    GetXamlTypeByName("BrareRo.ViewModel.OfflineDownloadViewModel");
                    xamlMember = new XamlMember(this, "DownloadingVideo", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.DownloadingVideoModel>");
                    xamlMember.Getter = get_247_OfflineDownloadViewModel_DownloadingVideo;
                    xamlMember.Setter = set_247_OfflineDownloadViewModel_DownloadingVideo;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.TvID":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "TvID", "String");
                    xamlMember.Getter = get_248_DownloadingVideoModel_TvID;
                    xamlMember.Setter = set_248_DownloadingVideoModel_TvID;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.Fullname":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "Fullname", "String");
                    xamlMember.Getter = get_249_DownloadingVideoModel_Fullname;
                    xamlMember.Setter = set_249_DownloadingVideoModel_Fullname;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.Title":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "Title", "String");
                    xamlMember.Getter = get_250_DownloadingVideoModel_Title;
                    xamlMember.Setter = set_250_DownloadingVideoModel_Title;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.ImgUrl":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "ImgUrl", "String");
                    xamlMember.Getter = get_251_DownloadingVideoModel_ImgUrl;
                    xamlMember.Setter = set_251_DownloadingVideoModel_ImgUrl;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.DownloadStatusImg":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "DownloadStatusImg", "String");
                    xamlMember.Getter = get_252_DownloadingVideoModel_DownloadStatusImg;
                    xamlMember.Setter = set_252_DownloadingVideoModel_DownloadStatusImg;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.DownloadPercent":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "DownloadPercent", "String");
                    xamlMember.Getter = get_253_DownloadingVideoModel_DownloadPercent;
                    xamlMember.Setter = set_253_DownloadingVideoModel_DownloadPercent;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.DownloadedSize":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "DownloadedSize", "Int64");
                    xamlMember.Getter = get_254_DownloadingVideoModel_DownloadedSize;
                    xamlMember.Setter = set_254_DownloadingVideoModel_DownloadedSize;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.TotalSize":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "TotalSize", "Int64");
                    xamlMember.Getter = get_255_DownloadingVideoModel_TotalSize;
                    xamlMember.Setter = set_255_DownloadingVideoModel_TotalSize;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.DownloadTotalSize":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "DownloadTotalSize", "String");
                    xamlMember.Getter = get_256_DownloadingVideoModel_DownloadTotalSize;
                    xamlMember.Setter = set_256_DownloadingVideoModel_DownloadTotalSize;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.ProgressWidth":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "ProgressWidth", "Double");
                    xamlMember.Getter = get_257_DownloadingVideoModel_ProgressWidth;
                    xamlMember.Setter = set_257_DownloadingVideoModel_ProgressWidth;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.DownloadStatus":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "DownloadStatus", "String");
                    xamlMember.Getter = get_258_DownloadingVideoModel_DownloadStatus;
                    xamlMember.Setter = set_258_DownloadingVideoModel_DownloadStatus;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.IsChecked":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "IsChecked", "Boolean");
                    xamlMember.Getter = get_259_DownloadingVideoModel_IsChecked;
                    xamlMember.Setter = set_259_DownloadingVideoModel_IsChecked;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.IsCheckVisible":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "IsCheckVisible", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_260_DownloadingVideoModel_IsCheckVisible;
                    xamlMember.Setter = set_260_DownloadingVideoModel_IsCheckVisible;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.IsProgressVisibility":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "IsProgressVisibility", "Windows.UI.Xaml.Visibility");
                    xamlMember.Getter = get_261_DownloadingVideoModel_IsProgressVisibility;
                    xamlMember.Setter = set_261_DownloadingVideoModel_IsProgressVisibility;
                    break;
                case "BrareRo.Model.DownloadingVideoModel.Value245":
                    GetXamlTypeByName("BrareRo.Model.DownloadingVideoModel");
                    xamlMember = new XamlMember(this, "Value245", "Double");
                    xamlMember.Getter = get_262_DownloadingVideoModel_Value245;
                    xamlMember.Setter = set_262_DownloadingVideoModel_Value245;
                    break;
                case "BrareRo.ViewModel.DORDATORMoreViewModel.FeedTypes":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORMoreViewModel");
                    xamlMember = new XamlMember(this, "FeedTypes", "System.Collections.ObjectModel.ObservableCollection`1<BrareRo.Model.FeedBackType>");
                    xamlMember.Getter = get_263_DORDATORMoreViewModel_FeedTypes;
                    xamlMember.Setter = set_263_DORDATORMoreViewModel_FeedTypes;
                    break;
                case "BrareRo.Model.FeedBackType.Id":
                    GetXamlTypeByName("BrareRo.Model.FeedBackType");
                    xamlMember = new XamlMember(this, "Id", "Int32");
                    xamlMember.Getter = get_264_FeedBackType_Id;
                    xamlMember.Setter = set_264_FeedBackType_Id;
                    break;
                case "BrareRo.Model.FeedBackType.Name":
                    GetXamlTypeByName("BrareRo.Model.FeedBackType");
                    xamlMember = new XamlMember(this, "Name", "String");
                    xamlMember.Getter = get_265_FeedBackType_Name;
                    xamlMember.Setter = set_265_FeedBackType_Name;
                    break;
                case "BrareRo.Model.FeedBackType.IsChecked":
                    GetXamlTypeByName("BrareRo.Model.FeedBackType");
                    xamlMember = new XamlMember(this, "IsChecked", "Boolean");
                    xamlMember.Getter = get_266_FeedBackType_IsChecked;
                    xamlMember.Setter = set_266_FeedBackType_IsChecked;
                    break;
                case "BrareRo.ViewModel.DORDATORMoreViewModel.DORDATORMoreInfo":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORMoreViewModel");
                    xamlMember = new XamlMember(this, "DORDATORMoreInfo", "BrareRo.Model.MoreInfo");
                    xamlMember.Getter = get_267_DORDATORMoreViewModel_DORDATORMoreInfo;
                    xamlMember.Setter = set_267_DORDATORMoreViewModel_DORDATORMoreInfo;
                    break;
                case "BrareRo.ViewModel.DORDATORMoreViewModel.FeedBackInfo":
                    GetXamlTypeByName("BrareRo.ViewModel.DORDATORMoreViewModel");
                    xamlMember = new XamlMember(this, "FeedBackInfo", "BrareRo.Model.FeedBackModel");
                    xamlMember.Getter = get_268_DORDATORMoreViewModel_FeedBackInfo;
                    xamlMember.Setter = set_268_DORDATORMoreViewModel_FeedBackInfo;
                    break;
                case "BrareRo.UserControls.DordatorProgressBar.IsOnProgress":
                    GetXamlTypeByName("BrareRo.UserControls.DordatorProgressBar");
                    xamlMember = new XamlMember(this, "IsOnProgress", "Boolean");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_269_DordatorProgressBar_IsOnProgress;
                    xamlMember.Setter = set_269_DordatorProgressBar_IsOnProgress;
                    break;
                case "BrareRo.UserControls.DordatorProgressBar.IsShowText":
                    GetXamlTypeByName("BrareRo.UserControls.DordatorProgressBar");
                    xamlMember = new XamlMember(this, "IsShowText", "Windows.UI.Xaml.Visibility");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_270_DordatorProgressBar_IsShowText;
                    xamlMember.Setter = set_270_DordatorProgressBar_IsShowText;
                    break;
                case "BrareRo.UserControls.DordatorProgressBar.Text":
                    GetXamlTypeByName("BrareRo.UserControls.DordatorProgressBar");
                    xamlMember = new XamlMember(this, "Text", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_271_DordatorProgressBar_Text;
                    xamlMember.Setter = set_271_DordatorProgressBar_Text;
                    break;
                case "BrareRo.Controls.DynamicTextBlock.Text":
                    GetXamlTypeByName("BrareRo.Controls.DynamicTextBlock");
                    xamlMember = new XamlMember(this, "Text", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_272_DynamicTextBlock_Text;
                    xamlMember.Setter = set_272_DynamicTextBlock_Text;
                    break;
                case "BrareRo.Controls.DynamicTextBlock.TextWrapping":
                    GetXamlTypeByName("BrareRo.Controls.DynamicTextBlock");
                    xamlMember = new XamlMember(this, "TextWrapping", "Windows.UI.Xaml.TextWrapping");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_273_DynamicTextBlock_TextWrapping;
                    xamlMember.Setter = set_273_DynamicTextBlock_TextWrapping;
                    break;
                case "BrareRo.Controls.DynamicTextBlock.LineHeight":
                    GetXamlTypeByName("BrareRo.Controls.DynamicTextBlock");
                    xamlMember = new XamlMember(this, "LineHeight", "Double");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_274_DynamicTextBlock_LineHeight;
                    xamlMember.Setter = set_274_DynamicTextBlock_LineHeight;
                    break;
                case "BrareRo.Controls.DynamicTextBlock.LineStackingStrategy":
                    GetXamlTypeByName("BrareRo.Controls.DynamicTextBlock");
                    xamlMember = new XamlMember(this, "LineStackingStrategy", "Windows.UI.Xaml.LineStackingStrategy");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_275_DynamicTextBlock_LineStackingStrategy;
                    xamlMember.Setter = set_275_DynamicTextBlock_LineStackingStrategy;
                    break;
                case "BrareRo.View.AlbumPage.NavigationHelper":
                    GetXamlTypeByName("BrareRo.View.AlbumPage");
                    xamlMember = new XamlMember(this, "NavigationHelper", "BrareRo.Common.NavigationHelper");
                    xamlMember.Getter = get_276_AlbumPage_NavigationHelper;
                    xamlMember.SetIsReadOnly();
                    break;
                case "BrareRo.View.ChannelPage.NavigationHelper":
                    GetXamlTypeByName("BrareRo.View.ChannelPage");
                    xamlMember = new XamlMember(this, "NavigationHelper", "BrareRo.Common.NavigationHelper");
                    xamlMember.Getter = get_277_ChannelPage_NavigationHelper;
                    xamlMember.SetIsReadOnly();
                    break;
                case "BrareRo.View.FindBackPage.NavigationHelper":
                    GetXamlTypeByName("BrareRo.View.FindBackPage");
                    xamlMember = new XamlMember(this, "NavigationHelper", "BrareRo.Common.NavigationHelper");
                    xamlMember.Getter = get_278_FindBackPage_NavigationHelper;
                    xamlMember.SetIsReadOnly();
                    break;
                case "BrareRo.View.HotPage.NavigationHelper":
                    GetXamlTypeByName("BrareRo.View.HotPage");
                    xamlMember = new XamlMember(this, "NavigationHelper", "BrareRo.Common.NavigationHelper");
                    xamlMember.Getter = get_279_HotPage_NavigationHelper;
                    xamlMember.SetIsReadOnly();
                    break;
                case "BrareRo.Controls.PhotoLiveTileBase.Source":
                    GetXamlTypeByName("BrareRo.Controls.PhotoLiveTileBase");
                    xamlMember = new XamlMember(this, "Source", "String");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_280_PhotoLiveTileBase_Source;
                    xamlMember.Setter = set_280_PhotoLiveTileBase_Source;
                    break;
                case "BrareRo.Controls.PhotoLiveTileBase.CurrentPhotoIndex":
                    GetXamlTypeByName("BrareRo.Controls.PhotoLiveTileBase");
                    xamlMember = new XamlMember(this, "CurrentPhotoIndex", "Int32");
                    xamlMember.Getter = get_281_PhotoLiveTileBase_CurrentPhotoIndex;
                    xamlMember.SetIsReadOnly();
                    break;
                case "BrareRo.View.MainPage.NavigationHelper":
                    GetXamlTypeByName("BrareRo.View.MainPage");
                    xamlMember = new XamlMember(this, "NavigationHelper", "BrareRo.Common.NavigationHelper");
                    xamlMember.Getter = get_282_MainPage_NavigationHelper;
                    xamlMember.SetIsReadOnly();
                    break;
                case "BrareRo.View.MessagePage.NavigationHelper":
                    GetXamlTypeByName("BrareRo.View.MessagePage");
                    xamlMember = new XamlMember(this, "NavigationHelper", "BrareRo.Common.NavigationHelper");
                    xamlMember.Getter = get_283_MessagePage_NavigationHelper;
                    xamlMember.SetIsReadOnly();
                    break;
                case "BrareRo.View.OfflineDownloadPage.NavigationHelper":
                    GetXamlTypeByName("BrareRo.View.OfflineDownloadPage");
                    xamlMember = new XamlMember(this, "NavigationHelper", "BrareRo.Common.NavigationHelper");
                    xamlMember.Getter = get_284_OfflineDownloadPage_NavigationHelper;
                    xamlMember.SetIsReadOnly();
                    break;
                case "BrareRo.View.SettingPage.NavigationHelper":
                    GetXamlTypeByName("BrareRo.View.SettingPage");
                    xamlMember = new XamlMember(this, "NavigationHelper", "BrareRo.Common.NavigationHelper");
                    xamlMember.Getter = get_285_SettingPage_NavigationHelper;
                    xamlMember.SetIsReadOnly();
                    break;
                case "BrareRo.View.SharePage.NavigationHelper":
                    GetXamlTypeByName("BrareRo.View.SharePage");
                    xamlMember = new XamlMember(this, "NavigationHelper", "BrareRo.Common.NavigationHelper");
                    xamlMember.Getter = get_286_SharePage_NavigationHelper;
                    xamlMember.SetIsReadOnly();
                    break;
                case "Windows.UI.Color.A":
                    GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "A", "Byte");
                    xamlMember.Getter = get_287_Color_A;
                    xamlMember.Setter = set_287_Color_A;
                    break;
                case "Windows.UI.Color.B":
                    GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "B", "Byte");
                    xamlMember.Getter = get_288_Color_B;
                    xamlMember.Setter = set_288_Color_B;
                    break;
                case "Windows.UI.Color.G":
                    GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "G", "Byte");
                    xamlMember.Getter = get_289_Color_G;
                    xamlMember.Setter = set_289_Color_G;
                    break;
                case "Windows.UI.Color.R":
                    GetXamlTypeByName("Windows.UI.Color");
                    xamlMember = new XamlMember(this, "R", "Byte");
                    xamlMember.Getter = get_290_Color_R;
                    xamlMember.Setter = set_290_Color_R;
                    break;
                case "BrareRo.UserControls.DefaultLayoutUC.LayoutType":
                    GetXamlTypeByName("BrareRo.UserControls.DefaultLayoutUC");
                    xamlMember = new XamlMember(this, "LayoutType", "BrareRo.UserControls.LayoutType");
                    xamlMember.SetIsDependencyProperty();
                    xamlMember.Getter = get_291_DefaultLayoutUC_LayoutType;
                    xamlMember.Setter = set_291_DefaultLayoutUC_LayoutType;
                    break;
            }
            return xamlMember;
        }
    }
}
#pragma warning restore 1591
