#pragma warning disable 1591

namespace BrareRo.BrareRo_WindowsPhone_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private object get_0_MainPageViewModel_CurrentChannelCategory(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).CurrentChannelCategory;
        }
        private void set_0_MainPageViewModel_CurrentChannelCategory(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).CurrentChannelCategory = (global::BrareRo.Model.Channel)Value;
        }
        private object get_1_MainPageViewModel_FocusSource(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).FocusSource;
        }
        private void set_1_MainPageViewModel_FocusSource(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).FocusSource = (string)Value;
        }
        private object get_2_MainPageViewModel_FocusTitle(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).FocusTitle;
        }
        private void set_2_MainPageViewModel_FocusTitle(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).FocusTitle = (string)Value;
        }
        private object get_3_MainPageViewModel_IndexChannels(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).IndexChannels;
        }
        private void set_3_MainPageViewModel_IndexChannels(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).IndexChannels = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.Channel>)Value;
        }
        private object get_4_Channel_EventId(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).EventId;
        }
        private void set_4_Channel_EventId(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).EventId = (string)Value;
        }
        private object get_5_Channel_From_rec(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).From_rec;
        }
        private void set_5_Channel_From_rec(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).From_rec = (string)Value;
        }
        private object get_6_Channel_Bkt(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).Bkt;
        }
        private void set_6_Channel_Bkt(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).Bkt = (string)Value;
        }
        private object get_7_Channel_StartHeight(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).StartHeight;
        }
        private void set_7_Channel_StartHeight(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).StartHeight = (double)Value;
        }
        private object get_8_Channel_Id(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).Id;
        }
        private void set_8_Channel_Id(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).Id = (int)Value;
        }
        private object get_9_Channel_ResultCount(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).ResultCount;
        }
        private void set_9_Channel_ResultCount(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).ResultCount = (int)Value;
        }
        private object get_10_Channel_Name(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).Name;
        }
        private void set_10_Channel_Name(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).Name = (string)Value;
        }
        private object get_11_Channel_CanPin(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).CanPin;
        }
        private void set_11_Channel_CanPin(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).CanPin = (bool)Value;
        }
        private object get_12_Channel_Width(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).Width;
        }
        private void set_12_Channel_Width(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).Width = (double)Value;
        }
        private object get_13_Channel_Height(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).Height;
        }
        private void set_13_Channel_Height(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).Height = (double)Value;
        }
        private object get_14_Channel_NameEn(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).NameEn;
        }
        private void set_14_Channel_NameEn(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).NameEn = (string)Value;
        }
        private object get_15_Channel_AlbumList(object instance)
        {
            return ((global::BrareRo.Model.Channel)instance).AlbumList;
        }
        private void set_15_Channel_AlbumList(object instance, object Value)
        {
            ((global::BrareRo.Model.Channel)instance).AlbumList = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_16_AlbumModel_NextTv(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).NextTv;
        }
        private void set_16_AlbumModel_NextTv(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).NextTv = (global::BrareRo.Model.TvModel)Value;
        }
        private object get_17_AlbumModel_CategoryId(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).CategoryId;
        }
        private void set_17_AlbumModel_CategoryId(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).CategoryId = (int)Value;
        }
        private object get_18_AlbumModel_AlbumId(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).AlbumId;
        }
        private void set_18_AlbumModel_AlbumId(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).AlbumId = (string)Value;
        }
        private object get_19_AlbumModel_First_Tv_ID(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).First_Tv_ID;
        }
        private void set_19_AlbumModel_First_Tv_ID(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).First_Tv_ID = (string)Value;
        }
        private object get_20_AlbumModel_Need_juhe(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Need_juhe;
        }
        private void set_20_AlbumModel_Need_juhe(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Need_juhe = (string)Value;
        }
        private object get_21_AlbumModel_DownLoad(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).DownLoad;
        }
        private void set_21_AlbumModel_DownLoad(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).DownLoad = (string)Value;
        }
        private object get_22_AlbumModel_MobileCopyright(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).MobileCopyright;
        }
        private void set_22_AlbumModel_MobileCopyright(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).MobileCopyright = (string)Value;
        }
        private object get_23_AlbumModel_Vid(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Vid;
        }
        private void set_23_AlbumModel_Vid(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Vid = (string)Value;
        }
        private object get_24_AlbumModel_Docid(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Docid;
        }
        private void set_24_AlbumModel_Docid(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Docid = (string)Value;
        }
        private object get_25_AlbumModel_QisoSort(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).QisoSort;
        }
        private void set_25_AlbumModel_QisoSort(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).QisoSort = (string)Value;
        }
        private object get_26_AlbumModel_AddTime(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).AddTime;
        }
        private void set_26_AlbumModel_AddTime(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).AddTime = (string)Value;
        }
        private object get_27_AlbumModel_SortedKey(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).SortedKey;
        }
        private void set_27_AlbumModel_SortedKey(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).SortedKey = (string)Value;
        }
        private object get_28_AlbumModel_OrderKey(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).OrderKey;
        }
        private void set_28_AlbumModel_OrderKey(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).OrderKey = (string)Value;
        }
        private object get_29_AlbumModel_QidanKey(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).QidanKey;
        }
        private void set_29_AlbumModel_QidanKey(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).QidanKey = (string)Value;
        }
        private object get_30_AlbumModel_IsSkip(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).IsSkip;
        }
        private void set_30_AlbumModel_IsSkip(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).IsSkip = (string)Value;
        }
        private object get_31_AlbumModel_VideoUrl(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).VideoUrl;
        }
        private void set_31_AlbumModel_VideoUrl(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).VideoUrl = (string)Value;
        }
        private object get_32_AlbumModel_ImgUrl(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).ImgUrl;
        }
        private void set_32_AlbumModel_ImgUrl(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).ImgUrl = (string)Value;
        }
        private object get_33_AlbumModel_AddImgUrl(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).AddImgUrl;
        }
        private void set_33_AlbumModel_AddImgUrl(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).AddImgUrl = (string)Value;
        }
        private object get_34_AlbumModel_RealMp4Url(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).RealMp4Url;
        }
        private void set_34_AlbumModel_RealMp4Url(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).RealMp4Url = (string)Value;
        }
        private object get_35_AlbumModel_VideoPlayTime(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).VideoPlayTime;
        }
        private void set_35_AlbumModel_VideoPlayTime(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).VideoPlayTime = (double)Value;
        }
        private object get_36_AlbumModel_IsPlayerVisible(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).IsPlayerVisible;
        }
        private void set_36_AlbumModel_IsPlayerVisible(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).IsPlayerVisible = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_37_AlbumModel_IsProgressVisible(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).IsProgressVisible;
        }
        private void set_37_AlbumModel_IsProgressVisible(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).IsProgressVisible = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_38_AlbumModel_IsPlayIconVisible(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).IsPlayIconVisible;
        }
        private void set_38_AlbumModel_IsPlayIconVisible(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).IsPlayIconVisible = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_39_AlbumModel_IsProgress(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).IsProgress;
        }
        private void set_39_AlbumModel_IsProgress(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).IsProgress = (bool)Value;
        }
        private object get_40_AlbumModel_ImageDing(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).ImageDing;
        }
        private void set_40_AlbumModel_ImageDing(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).ImageDing = (string)Value;
        }
        private object get_41_AlbumModel_ImageCai(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).ImageCai;
        }
        private void set_41_AlbumModel_ImageCai(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).ImageCai = (string)Value;
        }
        private object get_42_AlbumModel_EpisodeCount(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).EpisodeCount;
        }
        private void set_42_AlbumModel_EpisodeCount(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).EpisodeCount = (int)Value;
        }
        private object get_43_AlbumModel_PlayRecordName(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).PlayRecordName;
        }
        private void set_43_AlbumModel_PlayRecordName(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).PlayRecordName = (string)Value;
        }
        private object get_44_AlbumModel_DownloadedVideoSize(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).DownloadedVideoSize;
        }
        private void set_44_AlbumModel_DownloadedVideoSize(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).DownloadedVideoSize = (string)Value;
        }
        private object get_45_AlbumModel_Up(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Up;
        }
        private void set_45_AlbumModel_Up(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Up = (string)Value;
        }
        private object get_46_AlbumModel_Down(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Down;
        }
        private void set_46_AlbumModel_Down(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Down = (string)Value;
        }
        private object get_47_AlbumModel_CanTap(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).CanTap;
        }
        private void set_47_AlbumModel_CanTap(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).CanTap = (bool)Value;
        }
        private object get_48_AlbumModel_V2_img(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).V2_img;
        }
        private void set_48_AlbumModel_V2_img(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).V2_img = (string)Value;
        }
        private object get_49_AlbumModel_V3_img(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).V3_img;
        }
        private void set_49_AlbumModel_V3_img(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).V3_img = (string)Value;
        }
        private object get_50_AlbumModel_Tv_focus(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Tv_focus;
        }
        private void set_50_AlbumModel_Tv_focus(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Tv_focus = (string)Value;
        }
        private object get_51_AlbumModel_Column_name(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Column_name;
        }
        private void set_51_AlbumModel_Column_name(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Column_name = (string)Value;
        }
        private object get_52_AlbumModel_CurrentTv(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).CurrentTv;
        }
        private void set_52_AlbumModel_CurrentTv(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).CurrentTv = (global::BrareRo.Model.TvModel)Value;
        }
        private object get_53_AlbumModel_Score(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Score;
        }
        private void set_53_AlbumModel_Score(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Score = (double)Value;
        }
        private object get_54_AlbumModel_Title(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Title;
        }
        private void set_54_AlbumModel_Title(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Title = (string)Value;
        }
        private object get_55_AlbumModel_Desc(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Desc;
        }
        private void set_55_AlbumModel_Desc(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Desc = (string)Value;
        }
        private object get_56_AlbumModel_Year(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Year;
        }
        private void set_56_AlbumModel_Year(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Year = (string)Value;
        }
        private object get_57_AlbumModel_Tags(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Tags;
        }
        private void set_57_AlbumModel_Tags(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Tags = (string)Value;
        }
        private object get_58_AlbumModel_Directors(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Directors;
        }
        private void set_58_AlbumModel_Directors(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Directors = (string)Value;
        }
        private object get_59_AlbumModel_Mainactors(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Mainactors;
        }
        private void set_59_AlbumModel_Mainactors(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Mainactors = (string)Value;
        }
        private object get_60_AlbumModel_Actors(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Actors;
        }
        private void set_60_AlbumModel_Actors(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Actors = (string)Value;
        }
        private object get_61_AlbumModel_CreateTime(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).CreateTime;
        }
        private void set_61_AlbumModel_CreateTime(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).CreateTime = (string)Value;
        }
        private object get_62_AlbumModel_Tv_sets(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Tv_sets;
        }
        private void set_62_AlbumModel_Tv_sets(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Tv_sets = (string)Value;
        }
        private object get_63_AlbumModel_TvSets(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).TvSets;
        }
        private void set_63_AlbumModel_TvSets(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).TvSets = (string)Value;
        }
        private object get_64_AlbumModel_Publish_sets(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Publish_sets;
        }
        private void set_64_AlbumModel_Publish_sets(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Publish_sets = (string)Value;
        }
        private object get_65_AlbumModel_Duration(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Duration;
        }
        private void set_65_AlbumModel_Duration(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Duration = (string)Value;
        }
        private object get_66_AlbumModel_Voters(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Voters;
        }
        private void set_66_AlbumModel_Voters(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Voters = (string)Value;
        }
        private object get_67_AlbumModel_Vv(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Vv;
        }
        private void set_67_AlbumModel_Vv(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Vv = (string)Value;
        }
        private object get_68_AlbumModel_Iplimit(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Iplimit;
        }
        private void set_68_AlbumModel_Iplimit(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Iplimit = (string)Value;
        }
        private object get_69_AlbumModel_Purchase_type(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Purchase_type;
        }
        private void set_69_AlbumModel_Purchase_type(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Purchase_type = (string)Value;
        }
        private object get_70_AlbumModel_Is_zb(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).Is_zb;
        }
        private void set_70_AlbumModel_Is_zb(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).Is_zb = (string)Value;
        }
        private object get_71_AlbumModel_BlockList(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).BlockList;
        }
        private void set_71_AlbumModel_BlockList(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).BlockList = (global::System.Collections.ObjectModel.ObservableCollection<global::System.String>)Value;
        }
        private object get_72_AlbumModel_EpisodeList(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).EpisodeList;
        }
        private void set_72_AlbumModel_EpisodeList(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).EpisodeList = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.TvModel>)Value;
        }
        private object get_73_TvModel_Order(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).Order;
        }
        private void set_73_TvModel_Order(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).Order = (int)Value;
        }
        private object get_74_TvModel_StartTime(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).StartTime;
        }
        private void set_74_TvModel_StartTime(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).StartTime = (string)Value;
        }
        private object get_75_TvModel_EndTime(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).EndTime;
        }
        private void set_75_TvModel_EndTime(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).EndTime = (string)Value;
        }
        private object get_76_TvModel_Length(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).Length;
        }
        private void set_76_TvModel_Length(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).Length = (int)Value;
        }
        private object get_77_TvModel_DownloadLength(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).DownloadLength;
        }
        private void set_77_TvModel_DownloadLength(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).DownloadLength = (int)Value;
        }
        private object get_78_TvModel_Url(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).Url;
        }
        private void set_78_TvModel_Url(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).Url = (string)Value;
        }
        private object get_79_TvModel_DownloadUrl(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).DownloadUrl;
        }
        private void set_79_TvModel_DownloadUrl(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).DownloadUrl = (string)Value;
        }
        private object get_80_TvModel_Vid(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).Vid;
        }
        private void set_80_TvModel_Vid(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).Vid = (string)Value;
        }
        private object get_81_TvModel_TvResources(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).TvResources;
        }
        private void set_81_TvModel_TvResources(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).TvResources = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.Resource>)Value;
        }
        private object get_82_Resource_Sort(object instance)
        {
            return ((global::BrareRo.Model.Resource)instance).Sort;
        }
        private void set_82_Resource_Sort(object instance, object Value)
        {
            ((global::BrareRo.Model.Resource)instance).Sort = (int)Value;
        }
        private object get_83_Resource_Title(object instance)
        {
            return ((global::BrareRo.Model.Resource)instance).Title;
        }
        private void set_83_Resource_Title(object instance, object Value)
        {
            ((global::BrareRo.Model.Resource)instance).Title = (string)Value;
        }
        private object get_84_Resource_Vid(object instance)
        {
            return ((global::BrareRo.Model.Resource)instance).Vid;
        }
        private void set_84_Resource_Vid(object instance, object Value)
        {
            ((global::BrareRo.Model.Resource)instance).Vid = (string)Value;
        }
        private object get_85_Resource_Type(object instance)
        {
            return ((global::BrareRo.Model.Resource)instance).Type;
        }
        private void set_85_Resource_Type(object instance, object Value)
        {
            ((global::BrareRo.Model.Resource)instance).Type = (string)Value;
        }
        private object get_86_Resource_Url(object instance)
        {
            return ((global::BrareRo.Model.Resource)instance).Url;
        }
        private void set_86_Resource_Url(object instance, object Value)
        {
            ((global::BrareRo.Model.Resource)instance).Url = (string)Value;
        }
        private object get_87_Resource_Length(object instance)
        {
            return ((global::BrareRo.Model.Resource)instance).Length;
        }
        private void set_87_Resource_Length(object instance, object Value)
        {
            ((global::BrareRo.Model.Resource)instance).Length = (int)Value;
        }
        private object get_88_Resource_F4v_url(object instance)
        {
            return ((global::BrareRo.Model.Resource)instance).F4v_url;
        }
        private void set_88_Resource_F4v_url(object instance, object Value)
        {
            ((global::BrareRo.Model.Resource)instance).F4v_url = (string)Value;
        }
        private object get_89_Resource_ShowType(object instance)
        {
            return ((global::BrareRo.Model.Resource)instance).ShowType;
        }
        private void set_89_Resource_ShowType(object instance, object Value)
        {
            ((global::BrareRo.Model.Resource)instance).ShowType = (string)Value;
        }
        private object get_90_Resource_ItemBackground(object instance)
        {
            return ((global::BrareRo.Model.Resource)instance).ItemBackground;
        }
        private void set_90_Resource_ItemBackground(object instance, object Value)
        {
            ((global::BrareRo.Model.Resource)instance).ItemBackground = (string)Value;
        }
        private object get_91_Resource_ItemForeground(object instance)
        {
            return ((global::BrareRo.Model.Resource)instance).ItemForeground;
        }
        private void set_91_Resource_ItemForeground(object instance, object Value)
        {
            ((global::BrareRo.Model.Resource)instance).ItemForeground = (string)Value;
        }
        private object get_92_TvModel_DbResources(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).DbResources;
        }
        private void set_92_TvModel_DbResources(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).DbResources = (global::System.Collections.Generic.List<global::BrareRo.Model.Resource>)Value;
        }
        private object get_93_TvModel_TvId(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).TvId;
        }
        private void set_93_TvModel_TvId(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).TvId = (string)Value;
        }
        private object get_94_TvModel_AlbumId(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).AlbumId;
        }
        private void set_94_TvModel_AlbumId(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).AlbumId = (string)Value;
        }
        private object get_95_TvModel_Block_now(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).Block_now;
        }
        private void set_95_TvModel_Block_now(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).Block_now = (string)Value;
        }
        private object get_96_TvModel_SubTitle(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).SubTitle;
        }
        private void set_96_TvModel_SubTitle(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).SubTitle = (string)Value;
        }
        private object get_97_TvModel_ResType(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).ResType;
        }
        private void set_97_TvModel_ResType(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).ResType = (string)Value;
        }
        private object get_98_TvModel_WebUrl(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).WebUrl;
        }
        private void set_98_TvModel_WebUrl(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).WebUrl = (string)Value;
        }
        private object get_99_TvModel_DefaultVid(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).DefaultVid;
        }
        private void set_99_TvModel_DefaultVid(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).DefaultVid = (string)Value;
        }
        private object get_100_TvModel_Auth(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).Auth;
        }
        private void set_100_TvModel_Auth(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).Auth = (string)Value;
        }
        private object get_101_TvModel_Msg(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).Msg;
        }
        private void set_101_TvModel_Msg(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).Msg = (string)Value;
        }
        private object get_102_TvModel_Description(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).Description;
        }
        private void set_102_TvModel_Description(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).Description = (string)Value;
        }
        private object get_103_TvModel_Year(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).Year;
        }
        private void set_103_TvModel_Year(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).Year = (string)Value;
        }
        private object get_104_TvModel_Duration(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).Duration;
        }
        private void set_104_TvModel_Duration(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).Duration = (string)Value;
        }
        private object get_105_TvModel_TvTitle(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).TvTitle;
        }
        private void set_105_TvModel_TvTitle(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).TvTitle = (string)Value;
        }
        private object get_106_TvModel_TvBgColor(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).TvBgColor;
        }
        private void set_106_TvModel_TvBgColor(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).TvBgColor = (string)Value;
        }
        private object get_107_TvModel_MyBackColor(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).MyBackColor;
        }
        private void set_107_TvModel_MyBackColor(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).MyBackColor = (string)Value;
        }
        private object get_108_TvModel_IsPrevue(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).IsPrevue;
        }
        private void set_108_TvModel_IsPrevue(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).IsPrevue = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_109_TvModel_IsOffline(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).IsOffline;
        }
        private void set_109_TvModel_IsOffline(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).IsOffline = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_110_TvModel_ImgUrl(object instance)
        {
            return ((global::BrareRo.Model.TvModel)instance).ImgUrl;
        }
        private void set_110_TvModel_ImgUrl(object instance, object Value)
        {
            ((global::BrareRo.Model.TvModel)instance).ImgUrl = (string)Value;
        }
        private object get_111_AlbumModel_PrevueList(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).PrevueList;
        }
        private void set_111_AlbumModel_PrevueList(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).PrevueList = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.TvModel>)Value;
        }
        private object get_112_AlbumModel_RecommendList(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).RecommendList;
        }
        private void set_112_AlbumModel_RecommendList(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).RecommendList = (global::System.Collections.Generic.List<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_113_AlbumModel_VvFromType(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).VvFromType;
        }
        private void set_113_AlbumModel_VvFromType(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).VvFromType = (string)Value;
        }
        private object get_114_AlbumModel_IsAlbumpintostart(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).IsAlbumpintostart;
        }
        private void set_114_AlbumModel_IsAlbumpintostart(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).IsAlbumpintostart = (bool)Value;
        }
        private object get_115_AlbumModel_IsVisibility(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).IsVisibility;
        }
        private void set_115_AlbumModel_IsVisibility(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).IsVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_116_AlbumModel_IsQimoFocus(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).IsQimoFocus;
        }
        private void set_116_AlbumModel_IsQimoFocus(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).IsQimoFocus = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_117_AlbumModel_IsFirstShow(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).IsFirstShow;
        }
        private void set_117_AlbumModel_IsFirstShow(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).IsFirstShow = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_118_AlbumModel_ItemTitle(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).ItemTitle;
        }
        private void set_118_AlbumModel_ItemTitle(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).ItemTitle = (string)Value;
        }
        private object get_119_AlbumModel_ItemDetail(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).ItemDetail;
        }
        private void set_119_AlbumModel_ItemDetail(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).ItemDetail = (string)Value;
        }
        private object get_120_AlbumModel_ItemTags(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).ItemTags;
        }
        private void set_120_AlbumModel_ItemTags(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).ItemTags = (string)Value;
        }
        private object get_121_AlbumModel_FocusImgUrl(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).FocusImgUrl;
        }
        private void set_121_AlbumModel_FocusImgUrl(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).FocusImgUrl = (string)Value;
        }
        private object get_122_AlbumModel_FocusTitle(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).FocusTitle;
        }
        private void set_122_AlbumModel_FocusTitle(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).FocusTitle = (string)Value;
        }
        private object get_123_AlbumModel_IsChecked(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).IsChecked;
        }
        private void set_123_AlbumModel_IsChecked(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).IsChecked = (bool)Value;
        }
        private object get_124_AlbumModel_IsCheckVisible(object instance)
        {
            return ((global::BrareRo.Model.AlbumModel)instance).IsCheckVisible;
        }
        private void set_124_AlbumModel_IsCheckVisible(object instance, object Value)
        {
            ((global::BrareRo.Model.AlbumModel)instance).IsCheckVisible = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_125_MainPageViewModel_UserHeader(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).UserHeader;
        }
        private void set_125_MainPageViewModel_UserHeader(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).UserHeader = (string)Value;
        }
        private object get_126_MainPageViewModel_Credit(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).Credit;
        }
        private void set_126_MainPageViewModel_Credit(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).Credit = (string)Value;
        }
        private object get_127_MainPageViewModel_Nickname(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).Nickname;
        }
        private void set_127_MainPageViewModel_Nickname(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).Nickname = (string)Value;
        }
        private object get_128_MainPageViewModel_IsVip(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).IsVip;
        }
        private void set_128_MainPageViewModel_IsVip(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).IsVip = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_129_MainPageViewModel_IsShowTip(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).IsShowTip;
        }
        private void set_129_MainPageViewModel_IsShowTip(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).IsShowTip = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_130_MainPageViewModel_MainPageChannels(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).MainPageChannels;
        }
        private void set_130_MainPageViewModel_MainPageChannels(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).MainPageChannels = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.Channel>)Value;
        }
        private object get_131_MainPageViewModel_MainFocusList(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).MainFocusList;
        }
        private void set_131_MainPageViewModel_MainFocusList(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).MainFocusList = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_132_MainPageViewModel_SearchHotKeys(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).SearchHotKeys;
        }
        private void set_132_MainPageViewModel_SearchHotKeys(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).SearchHotKeys = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.HotKey>)Value;
        }
        private object get_133_HotKey_ID(object instance)
        {
            return ((global::BrareRo.Model.HotKey)instance).ID;
        }
        private void set_133_HotKey_ID(object instance, object Value)
        {
            ((global::BrareRo.Model.HotKey)instance).ID = (string)Value;
        }
        private object get_134_HotKey_Name(object instance)
        {
            return ((global::BrareRo.Model.HotKey)instance).Name;
        }
        private void set_134_HotKey_Name(object instance, object Value)
        {
            ((global::BrareRo.Model.HotKey)instance).Name = (string)Value;
        }
        private object get_135_HotKey_Name1(object instance)
        {
            return ((global::BrareRo.Model.HotKey)instance).Name1;
        }
        private void set_135_HotKey_Name1(object instance, object Value)
        {
            ((global::BrareRo.Model.HotKey)instance).Name1 = (string)Value;
        }
        private object get_136_HotKey_IsPlayVisible(object instance)
        {
            return ((global::BrareRo.Model.HotKey)instance).IsPlayVisible;
        }
        private void set_136_HotKey_IsPlayVisible(object instance, object Value)
        {
            ((global::BrareRo.Model.HotKey)instance).IsPlayVisible = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_137_MainPageViewModel_KeyWords(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).KeyWords;
        }
        private void set_137_MainPageViewModel_KeyWords(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).KeyWords = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.HotKey>)Value;
        }
        private object get_138_MainPageViewModel_ImageType(object instance)
        {
            return ((global::BrareRo.ViewModel.MainPageViewModel)instance).ImageType;
        }
        private void set_138_MainPageViewModel_ImageType(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MainPageViewModel)instance).ImageType = (string)Value;
        }
        private object get_139_DORDATORViewModelBase_Loading(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Loading;
        }
        private void set_139_DORDATORViewModelBase_Loading(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Loading = (bool)Value;
        }
        private object get_140_DORDATORViewModelBase_NoData(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).NoData;
        }
        private void set_140_DORDATORViewModelBase_NoData(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).NoData = (bool)Value;
        }
        private object get_141_DORDATORViewModelBase_Value26(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value26;
        }
        private void set_141_DORDATORViewModelBase_Value26(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value26 = (double)Value;
        }
        private object get_142_DORDATORViewModelBase_Value24(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value24;
        }
        private void set_142_DORDATORViewModelBase_Value24(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value24 = (double)Value;
        }
        private object get_143_DORDATORViewModelBase_Value30(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value30;
        }
        private void set_143_DORDATORViewModelBase_Value30(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value30 = (double)Value;
        }
        private object get_144_DORDATORViewModelBase_Value22(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value22;
        }
        private void set_144_DORDATORViewModelBase_Value22(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value22 = (double)Value;
        }
        private object get_145_DORDATORViewModelBase_Value20(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value20;
        }
        private void set_145_DORDATORViewModelBase_Value20(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value20 = (double)Value;
        }
        private object get_146_DORDATORViewModelBase_Value18(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value18;
        }
        private void set_146_DORDATORViewModelBase_Value18(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value18 = (double)Value;
        }
        private object get_147_DORDATORViewModelBase_Value33(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value33;
        }
        private void set_147_DORDATORViewModelBase_Value33(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value33 = (double)Value;
        }
        private object get_148_DORDATORViewModelBase_Value35(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value35;
        }
        private void set_148_DORDATORViewModelBase_Value35(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value35 = (double)Value;
        }
        private object get_149_DORDATORViewModelBase_Value48(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value48;
        }
        private void set_149_DORDATORViewModelBase_Value48(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value48 = (double)Value;
        }
        private object get_150_DORDATORViewModelBase_Value50(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value50;
        }
        private void set_150_DORDATORViewModelBase_Value50(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value50 = (double)Value;
        }
        private object get_151_DORDATORViewModelBase_Value60(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value60;
        }
        private void set_151_DORDATORViewModelBase_Value60(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value60 = (double)Value;
        }
        private object get_152_DORDATORViewModelBase_Value72(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value72;
        }
        private void set_152_DORDATORViewModelBase_Value72(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value72 = (double)Value;
        }
        private object get_153_DORDATORViewModelBase_Value110(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value110;
        }
        private void set_153_DORDATORViewModelBase_Value110(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value110 = (double)Value;
        }
        private object get_154_DORDATORViewModelBase_Value120(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value120;
        }
        private void set_154_DORDATORViewModelBase_Value120(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value120 = (double)Value;
        }
        private object get_155_DORDATORViewModelBase_Value160(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value160;
        }
        private void set_155_DORDATORViewModelBase_Value160(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value160 = (double)Value;
        }
        private object get_156_DORDATORViewModelBase_Value190(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value190;
        }
        private void set_156_DORDATORViewModelBase_Value190(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value190 = (double)Value;
        }
        private object get_157_DORDATORViewModelBase_Value182(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value182;
        }
        private void set_157_DORDATORViewModelBase_Value182(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value182 = (double)Value;
        }
        private object get_158_DORDATORViewModelBase_Value230(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value230;
        }
        private void set_158_DORDATORViewModelBase_Value230(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value230 = (double)Value;
        }
        private object get_159_DORDATORViewModelBase_Value350(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value350;
        }
        private void set_159_DORDATORViewModelBase_Value350(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value350 = (double)Value;
        }
        private object get_160_DORDATORViewModelBase_Value250(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value250;
        }
        private void set_160_DORDATORViewModelBase_Value250(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value250 = (double)Value;
        }
        private object get_161_DORDATORViewModelBase_Value300(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value300;
        }
        private void set_161_DORDATORViewModelBase_Value300(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value300 = (double)Value;
        }
        private object get_162_DORDATORViewModelBase_Value320(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value320;
        }
        private void set_162_DORDATORViewModelBase_Value320(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value320 = (double)Value;
        }
        private object get_163_DORDATORViewModelBase_Value335(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value335;
        }
        private void set_163_DORDATORViewModelBase_Value335(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value335 = (double)Value;
        }
        private object get_164_DORDATORViewModelBase_Value360(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value360;
        }
        private void set_164_DORDATORViewModelBase_Value360(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value360 = (double)Value;
        }
        private object get_165_DORDATORViewModelBase_Value384(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value384;
        }
        private void set_165_DORDATORViewModelBase_Value384(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value384 = (double)Value;
        }
        private object get_166_DORDATORViewModelBase_Value460(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value460;
        }
        private void set_166_DORDATORViewModelBase_Value460(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value460 = (double)Value;
        }
        private object get_167_DORDATORViewModelBase_Value440(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value440;
        }
        private void set_167_DORDATORViewModelBase_Value440(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).Value440 = (double)Value;
        }
        private object get_168_DORDATORViewModelBase_MarginLeft10(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginLeft10;
        }
        private void set_168_DORDATORViewModelBase_MarginLeft10(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginLeft10 = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_169_DORDATORViewModelBase_MarginLeft20(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginLeft20;
        }
        private void set_169_DORDATORViewModelBase_MarginLeft20(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginLeft20 = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_170_DORDATORViewModelBase_MarginTop10(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTop10;
        }
        private void set_170_DORDATORViewModelBase_MarginTop10(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTop10 = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_171_DORDATORViewModelBase_MarginTop15(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTop15;
        }
        private void set_171_DORDATORViewModelBase_MarginTop15(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTop15 = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_172_DORDATORViewModelBase_MarginTop20(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTop20;
        }
        private void set_172_DORDATORViewModelBase_MarginTop20(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTop20 = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_173_DORDATORViewModelBase_MarginTop30(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTop30;
        }
        private void set_173_DORDATORViewModelBase_MarginTop30(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTop30 = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_174_DORDATORViewModelBase_MarginTop35(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTop35;
        }
        private void set_174_DORDATORViewModelBase_MarginTop35(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTop35 = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_175_DORDATORViewModelBase_MarginTitle(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTitle;
        }
        private void set_175_DORDATORViewModelBase_MarginTitle(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTitle = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_176_DORDATORViewModelBase_MarginRight12(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginRight12;
        }
        private void set_176_DORDATORViewModelBase_MarginRight12(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginRight12 = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_177_DORDATORViewModelBase_MarginTvTypeList(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTvTypeList;
        }
        private void set_177_DORDATORViewModelBase_MarginTvTypeList(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORViewModelBase)instance).MarginTvTypeList = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_178_AlbumCollectionViewModel_IsShow(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).IsShow;
        }
        private void set_178_AlbumCollectionViewModel_IsShow(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).IsShow = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_179_AlbumCollectionViewModel_AlbumCollectionNew(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).AlbumCollectionNew;
        }
        private void set_179_AlbumCollectionViewModel_AlbumCollectionNew(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).AlbumCollectionNew = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.DualAlbumModel>)Value;
        }
        private object get_180_DualAlbumModel_Left(object instance)
        {
            return ((global::BrareRo.Model.DualAlbumModel)instance).Left;
        }
        private void set_180_DualAlbumModel_Left(object instance, object Value)
        {
            ((global::BrareRo.Model.DualAlbumModel)instance).Left = (global::BrareRo.Model.AlbumModel)Value;
        }
        private object get_181_DualAlbumModel_Right(object instance)
        {
            return ((global::BrareRo.Model.DualAlbumModel)instance).Right;
        }
        private void set_181_DualAlbumModel_Right(object instance, object Value)
        {
            ((global::BrareRo.Model.DualAlbumModel)instance).Right = (global::BrareRo.Model.AlbumModel)Value;
        }
        private object get_182_DualAlbumModel_Middle(object instance)
        {
            return ((global::BrareRo.Model.DualAlbumModel)instance).Middle;
        }
        private void set_182_DualAlbumModel_Middle(object instance, object Value)
        {
            ((global::BrareRo.Model.DualAlbumModel)instance).Middle = (global::BrareRo.Model.AlbumModel)Value;
        }
        private object get_183_AlbumCollectionViewModel_AlbumCollectionHot(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).AlbumCollectionHot;
        }
        private void set_183_AlbumCollectionViewModel_AlbumCollectionHot(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).AlbumCollectionHot = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.DualAlbumModel>)Value;
        }
        private object get_184_AlbumCollectionViewModel_AlbumCollectionFavor(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).AlbumCollectionFavor;
        }
        private void set_184_AlbumCollectionViewModel_AlbumCollectionFavor(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).AlbumCollectionFavor = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.DualAlbumModel>)Value;
        }
        private object get_185_AlbumCollectionViewModel_AlbumCollectionRank(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).AlbumCollectionRank;
        }
        private void set_185_AlbumCollectionViewModel_AlbumCollectionRank(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).AlbumCollectionRank = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.DualAlbumModel>)Value;
        }
        private object get_186_AlbumCollectionViewModel_SearchResultMessage(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).SearchResultMessage;
        }
        private void set_186_AlbumCollectionViewModel_SearchResultMessage(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).SearchResultMessage = (string)Value;
        }
        private object get_187_AlbumCollectionViewModel_SearchModel(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).SearchModel;
        }
        private void set_187_AlbumCollectionViewModel_SearchModel(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).SearchModel = (global::BrareRo.Model.SearchModel)Value;
        }
        private object get_188_AlbumCollectionViewModel_CurrentChannelCategory(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).CurrentChannelCategory;
        }
        private void set_188_AlbumCollectionViewModel_CurrentChannelCategory(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).CurrentChannelCategory = (global::BrareRo.Model.Channel)Value;
        }
        private object get_189_AlbumCollectionViewModel_IsVisibility(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).IsVisibility;
        }
        private void set_189_AlbumCollectionViewModel_IsVisibility(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).IsVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_190_AlbumCollectionViewModel_AllKeyWords(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).AllKeyWords;
        }
        private void set_190_AlbumCollectionViewModel_AllKeyWords(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).AllKeyWords = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.Category>)Value;
        }
        private object get_191_Category_CategoryId(object instance)
        {
            return ((global::BrareRo.Model.Category)instance).CategoryId;
        }
        private void set_191_Category_CategoryId(object instance, object Value)
        {
            ((global::BrareRo.Model.Category)instance).CategoryId = (string)Value;
        }
        private object get_192_Category_CategoryName(object instance)
        {
            return ((global::BrareRo.Model.Category)instance).CategoryName;
        }
        private void set_192_Category_CategoryName(object instance, object Value)
        {
            ((global::BrareRo.Model.Category)instance).CategoryName = (string)Value;
        }
        private object get_193_Category_CategoryKeywords(object instance)
        {
            return ((global::BrareRo.Model.Category)instance).CategoryKeywords;
        }
        private void set_193_Category_CategoryKeywords(object instance, object Value)
        {
            ((global::BrareRo.Model.Category)instance).CategoryKeywords = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.CategoryKeyword>)Value;
        }
        private object get_194_CategoryKeyword_Id(object instance)
        {
            return ((global::BrareRo.Model.CategoryKeyword)instance).Id;
        }
        private void set_194_CategoryKeyword_Id(object instance, object Value)
        {
            ((global::BrareRo.Model.CategoryKeyword)instance).Id = (string)Value;
        }
        private object get_195_CategoryKeyword_Title(object instance)
        {
            return ((global::BrareRo.Model.CategoryKeyword)instance).Title;
        }
        private void set_195_CategoryKeyword_Title(object instance, object Value)
        {
            ((global::BrareRo.Model.CategoryKeyword)instance).Title = (string)Value;
        }
        private object get_196_CategoryKeyword_FgColor(object instance)
        {
            return ((global::BrareRo.Model.CategoryKeyword)instance).FgColor;
        }
        private void set_196_CategoryKeyword_FgColor(object instance, object Value)
        {
            ((global::BrareRo.Model.CategoryKeyword)instance).FgColor = (string)Value;
        }
        private object get_197_CategoryKeyword_SubCategory(object instance)
        {
            return ((global::BrareRo.Model.CategoryKeyword)instance).SubCategory;
        }
        private void set_197_CategoryKeyword_SubCategory(object instance, object Value)
        {
            ((global::BrareRo.Model.CategoryKeyword)instance).SubCategory = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.CategoryKeyword>)Value;
        }
        private object get_198_Category_Subtypes(object instance)
        {
            return ((global::BrareRo.Model.Category)instance).Subtypes;
        }
        private void set_198_Category_Subtypes(object instance, object Value)
        {
            ((global::BrareRo.Model.Category)instance).Subtypes = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.Subtype>)Value;
        }
        private object get_199_Subtype_SubTypeId(object instance)
        {
            return ((global::BrareRo.Model.Subtype)instance).SubTypeId;
        }
        private void set_199_Subtype_SubTypeId(object instance, object Value)
        {
            ((global::BrareRo.Model.Subtype)instance).SubTypeId = (string)Value;
        }
        private object get_200_Subtype_SubTypeName(object instance)
        {
            return ((global::BrareRo.Model.Subtype)instance).SubTypeName;
        }
        private void set_200_Subtype_SubTypeName(object instance, object Value)
        {
            ((global::BrareRo.Model.Subtype)instance).SubTypeName = (string)Value;
        }
        private object get_201_AlbumCollectionViewModel_ListLeafCategory(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).ListLeafCategory;
        }
        private void set_201_AlbumCollectionViewModel_ListLeafCategory(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumCollectionViewModel)instance).ListLeafCategory = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.CategoryKeyword>)Value;
        }
        private object get_202_FavoritPageViewModel_FavoritList(object instance)
        {
            return ((global::BrareRo.ViewModel.FavoritPageViewModel)instance).FavoritList;
        }
        private void set_202_FavoritPageViewModel_FavoritList(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.FavoritPageViewModel)instance).FavoritList = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_203_HotPageViewModel_HotPointVideo(object instance)
        {
            return ((global::BrareRo.ViewModel.HotPageViewModel)instance).HotPointVideo;
        }
        private void set_203_HotPageViewModel_HotPointVideo(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.HotPageViewModel)instance).HotPointVideo = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_204_PlayRecordPageVM_PlayRecords(object instance)
        {
            return ((global::BrareRo.ViewModel.PlayRecordPageVM)instance).PlayRecords;
        }
        private void set_204_PlayRecordPageVM_PlayRecords(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.PlayRecordPageVM)instance).PlayRecords = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_205_PlayRecordPageVM_RemindRecords(object instance)
        {
            return ((global::BrareRo.ViewModel.PlayRecordPageVM)instance).RemindRecords;
        }
        private void set_205_PlayRecordPageVM_RemindRecords(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.PlayRecordPageVM)instance).RemindRecords = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_206_PlayRecordPageVM_Groups(object instance)
        {
            return ((global::BrareRo.ViewModel.PlayRecordPageVM)instance).Groups;
        }
        private void set_206_PlayRecordPageVM_Groups(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.PlayRecordPageVM)instance).Groups = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.ViewModel.GroupInfoList<global::BrareRo.Model.AlbumModel>>)Value;
        }
        private object get_207_GroupInfoList_Key(object instance)
        {
            return ((global::BrareRo.ViewModel.GroupInfoList<global::BrareRo.Model.AlbumModel>)instance).Key;
        }
        private void set_207_GroupInfoList_Key(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.GroupInfoList<global::BrareRo.Model.AlbumModel>)instance).Key = (object)Value;
        }
        private object get_208_List_Capacity(object instance)
        {
            return ((global::System.Collections.Generic.List<object>)instance).Capacity;
        }
        private void set_208_List_Capacity(object instance, object Value)
        {
            ((global::System.Collections.Generic.List<object>)instance).Capacity = (int)Value;
        }
        private object get_209_List_Count(object instance)
        {
            return ((global::System.Collections.Generic.List<object>)instance).Count;
        }
        private object get_210_MessagePageViewModel_Messages(object instance)
        {
            return ((global::BrareRo.ViewModel.MessagePageViewModel)instance).Messages;
        }
        private void set_210_MessagePageViewModel_Messages(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MessagePageViewModel)instance).Messages = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.Message>)Value;
        }
        private object get_211_Message_UserIcon(object instance)
        {
            return ((global::BrareRo.Model.Message)instance).UserIcon;
        }
        private void set_211_Message_UserIcon(object instance, object Value)
        {
            ((global::BrareRo.Model.Message)instance).UserIcon = (string)Value;
        }
        private object get_212_Message_Title(object instance)
        {
            return ((global::BrareRo.Model.Message)instance).Title;
        }
        private void set_212_Message_Title(object instance, object Value)
        {
            ((global::BrareRo.Model.Message)instance).Title = (string)Value;
        }
        private object get_213_Message_PublishTime(object instance)
        {
            return ((global::BrareRo.Model.Message)instance).PublishTime;
        }
        private void set_213_Message_PublishTime(object instance, object Value)
        {
            ((global::BrareRo.Model.Message)instance).PublishTime = (string)Value;
        }
        private object get_214_Message_Content(object instance)
        {
            return ((global::BrareRo.Model.Message)instance).Content;
        }
        private void set_214_Message_Content(object instance, object Value)
        {
            ((global::BrareRo.Model.Message)instance).Content = (string)Value;
        }
        private object get_215_Message_MessageId(object instance)
        {
            return ((global::BrareRo.Model.Message)instance).MessageId;
        }
        private void set_215_Message_MessageId(object instance, object Value)
        {
            ((global::BrareRo.Model.Message)instance).MessageId = (string)Value;
        }
        private object get_216_Message_MessageTvId(object instance)
        {
            return ((global::BrareRo.Model.Message)instance).MessageTvId;
        }
        private void set_216_Message_MessageTvId(object instance, object Value)
        {
            ((global::BrareRo.Model.Message)instance).MessageTvId = (string)Value;
        }
        private object get_217_Message_MessageAlbumId(object instance)
        {
            return ((global::BrareRo.Model.Message)instance).MessageAlbumId;
        }
        private void set_217_Message_MessageAlbumId(object instance, object Value)
        {
            ((global::BrareRo.Model.Message)instance).MessageAlbumId = (string)Value;
        }
        private object get_218_MessagePageViewModel_ShowNoMessage(object instance)
        {
            return ((global::BrareRo.ViewModel.MessagePageViewModel)instance).ShowNoMessage;
        }
        private void set_218_MessagePageViewModel_ShowNoMessage(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.MessagePageViewModel)instance).ShowNoMessage = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_219_SearchResultPageViewModel_SearchResultChannelList(object instance)
        {
            return ((global::BrareRo.ViewModel.SearchResultPageViewModel)instance).SearchResultChannelList;
        }
        private void set_219_SearchResultPageViewModel_SearchResultChannelList(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.SearchResultPageViewModel)instance).SearchResultChannelList = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.Channel>)Value;
        }
        private object get_220_SearchResultPageViewModel_Busy(object instance)
        {
            return ((global::BrareRo.ViewModel.SearchResultPageViewModel)instance).Busy;
        }
        private void set_220_SearchResultPageViewModel_Busy(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.SearchResultPageViewModel)instance).Busy = (bool)Value;
        }
        private object get_221_SearchResultPageViewModel_SearchResultMessage(object instance)
        {
            return ((global::BrareRo.ViewModel.SearchResultPageViewModel)instance).SearchResultMessage;
        }
        private void set_221_SearchResultPageViewModel_SearchResultMessage(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.SearchResultPageViewModel)instance).SearchResultMessage = (string)Value;
        }
        private object get_222_SearchResultPageViewModel_SearchModel(object instance)
        {
            return ((global::BrareRo.ViewModel.SearchResultPageViewModel)instance).SearchModel;
        }
        private void set_222_SearchResultPageViewModel_SearchModel(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.SearchResultPageViewModel)instance).SearchModel = (global::BrareRo.Model.SearchModel)Value;
        }
        private object get_223_IndexSecondPageViewModel_FocusList(object instance)
        {
            return ((global::BrareRo.ViewModel.IndexSecondPageViewModel)instance).FocusList;
        }
        private void set_223_IndexSecondPageViewModel_FocusList(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.IndexSecondPageViewModel)instance).FocusList = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_224_AlbumPageViewModel_Model(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).Model;
        }
        private object get_225_AlbumPageViewModel_CurAlbumId(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).CurAlbumId;
        }
        private void set_225_AlbumPageViewModel_CurAlbumId(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).CurAlbumId = (string)Value;
        }
        private object get_226_AlbumPageViewModel_CurTvId(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).CurTvId;
        }
        private void set_226_AlbumPageViewModel_CurTvId(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).CurTvId = (string)Value;
        }
        private object get_227_AlbumPageViewModel_PlayTime(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).PlayTime;
        }
        private void set_227_AlbumPageViewModel_PlayTime(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).PlayTime = (string)Value;
        }
        private object get_228_AlbumPageViewModel_NoDataText(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).NoDataText;
        }
        private void set_228_AlbumPageViewModel_NoDataText(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).NoDataText = (string)Value;
        }
        private object get_229_AlbumPageViewModel_Comments(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).Comments;
        }
        private void set_229_AlbumPageViewModel_Comments(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).Comments = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.Comment>)Value;
        }
        private object get_230_Comment_UserIcon(object instance)
        {
            return ((global::BrareRo.Model.Comment)instance).UserIcon;
        }
        private void set_230_Comment_UserIcon(object instance, object Value)
        {
            ((global::BrareRo.Model.Comment)instance).UserIcon = (string)Value;
        }
        private object get_231_Comment_UserName(object instance)
        {
            return ((global::BrareRo.Model.Comment)instance).UserName;
        }
        private void set_231_Comment_UserName(object instance, object Value)
        {
            ((global::BrareRo.Model.Comment)instance).UserName = (string)Value;
        }
        private object get_232_Comment_PublishTime(object instance)
        {
            return ((global::BrareRo.Model.Comment)instance).PublishTime;
        }
        private void set_232_Comment_PublishTime(object instance, object Value)
        {
            ((global::BrareRo.Model.Comment)instance).PublishTime = (string)Value;
        }
        private object get_233_Comment_Content(object instance)
        {
            return ((global::BrareRo.Model.Comment)instance).Content;
        }
        private void set_233_Comment_Content(object instance, object Value)
        {
            ((global::BrareRo.Model.Comment)instance).Content = (string)Value;
        }
        private object get_234_AlbumPageViewModel_EpisodeBlockList(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).EpisodeBlockList;
        }
        private void set_234_AlbumPageViewModel_EpisodeBlockList(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).EpisodeBlockList = (global::System.Collections.Generic.List<global::BrareRo.Model.BlockModel>)Value;
        }
        private object get_235_BlockModel_Block(object instance)
        {
            return ((global::BrareRo.Model.BlockModel)instance).Block;
        }
        private void set_235_BlockModel_Block(object instance, object Value)
        {
            ((global::BrareRo.Model.BlockModel)instance).Block = (string)Value;
        }
        private object get_236_BlockModel_TvList(object instance)
        {
            return ((global::BrareRo.Model.BlockModel)instance).TvList;
        }
        private void set_236_BlockModel_TvList(object instance, object Value)
        {
            ((global::BrareRo.Model.BlockModel)instance).TvList = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.TvModel>)Value;
        }
        private object get_237_BlockModel_TvListVisibility(object instance)
        {
            return ((global::BrareRo.Model.BlockModel)instance).TvListVisibility;
        }
        private void set_237_BlockModel_TvListVisibility(object instance, object Value)
        {
            ((global::BrareRo.Model.BlockModel)instance).TvListVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_238_BlockModel_BlockTitleVisibility(object instance)
        {
            return ((global::BrareRo.Model.BlockModel)instance).BlockTitleVisibility;
        }
        private void set_238_BlockModel_BlockTitleVisibility(object instance, object Value)
        {
            ((global::BrareRo.Model.BlockModel)instance).BlockTitleVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_239_BlockModel_CurSelectIndex(object instance)
        {
            return ((global::BrareRo.Model.BlockModel)instance).CurSelectIndex;
        }
        private void set_239_BlockModel_CurSelectIndex(object instance, object Value)
        {
            ((global::BrareRo.Model.BlockModel)instance).CurSelectIndex = (int)Value;
        }
        private object get_240_AlbumPageViewModel_RecommendList_before(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).RecommendList_before;
        }
        private void set_240_AlbumPageViewModel_RecommendList_before(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).RecommendList_before = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_241_AlbumPageViewModel_RecommendList_after(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).RecommendList_after;
        }
        private void set_241_AlbumPageViewModel_RecommendList_after(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).RecommendList_after = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_242_AlbumPageViewModel_RecommendList_zebra(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).RecommendList_zebra;
        }
        private void set_242_AlbumPageViewModel_RecommendList_zebra(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).RecommendList_zebra = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_243_AlbumPageViewModel_TvType(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).TvType;
        }
        private void set_243_AlbumPageViewModel_TvType(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).TvType = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.Resource>)Value;
        }
        private object get_244_AlbumPageViewModel_PlayerStatus(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).PlayerStatus;
        }
        private void set_244_AlbumPageViewModel_PlayerStatus(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).PlayerStatus = (string)Value;
        }
        private object get_245_AlbumPageViewModel_Progress(object instance)
        {
            return ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).Progress;
        }
        private void set_245_AlbumPageViewModel_Progress(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.AlbumPageViewModel)instance).Progress = (int)Value;
        }
        private object get_246_OfflineDownloadViewModel_DownloadedVideo(object instance)
        {
            return ((global::BrareRo.ViewModel.OfflineDownloadViewModel)instance).DownloadedVideo;
        }
        private void set_246_OfflineDownloadViewModel_DownloadedVideo(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.OfflineDownloadViewModel)instance).DownloadedVideo = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.AlbumModel>)Value;
        }
        private object get_247_OfflineDownloadViewModel_DownloadingVideo(object instance)
        {
            return ((global::BrareRo.ViewModel.OfflineDownloadViewModel)instance).DownloadingVideo;
        }
        private void set_247_OfflineDownloadViewModel_DownloadingVideo(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.OfflineDownloadViewModel)instance).DownloadingVideo = (global::System.Collections.ObjectModel.ObservableCollection<global::BrareRo.Model.DownloadingVideoModel>)Value;
        }
        private object get_248_DownloadingVideoModel_TvID(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).TvID;
        }
        private void set_248_DownloadingVideoModel_TvID(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).TvID = (string)Value;
        }
        private object get_249_DownloadingVideoModel_Fullname(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).Fullname;
        }
        private void set_249_DownloadingVideoModel_Fullname(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).Fullname = (string)Value;
        }
        private object get_250_DownloadingVideoModel_Title(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).Title;
        }
        private void set_250_DownloadingVideoModel_Title(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).Title = (string)Value;
        }
        private object get_251_DownloadingVideoModel_ImgUrl(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).ImgUrl;
        }
        private void set_251_DownloadingVideoModel_ImgUrl(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).ImgUrl = (string)Value;
        }
        private object get_252_DownloadingVideoModel_DownloadStatusImg(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).DownloadStatusImg;
        }
        private void set_252_DownloadingVideoModel_DownloadStatusImg(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).DownloadStatusImg = (string)Value;
        }
        private object get_253_DownloadingVideoModel_DownloadPercent(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).DownloadPercent;
        }
        private void set_253_DownloadingVideoModel_DownloadPercent(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).DownloadPercent = (string)Value;
        }
        private object get_254_DownloadingVideoModel_DownloadedSize(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).DownloadedSize;
        }
        private void set_254_DownloadingVideoModel_DownloadedSize(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).DownloadedSize = (long)Value;
        }
        private object get_255_DownloadingVideoModel_TotalSize(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).TotalSize;
        }
        private void set_255_DownloadingVideoModel_TotalSize(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).TotalSize = (long)Value;
        }
        private object get_256_DownloadingVideoModel_DownloadTotalSize(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).DownloadTotalSize;
        }
        private void set_256_DownloadingVideoModel_DownloadTotalSize(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).DownloadTotalSize = (string)Value;
        }
        private object get_257_DownloadingVideoModel_ProgressWidth(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).ProgressWidth;
        }
        private void set_257_DownloadingVideoModel_ProgressWidth(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).ProgressWidth = (double)Value;
        }
        private object get_258_DownloadingVideoModel_DownloadStatus(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).DownloadStatus;
        }
        private void set_258_DownloadingVideoModel_DownloadStatus(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).DownloadStatus = (string)Value;
        }
    }
}

#pragma warning restore 1591
