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
    }
}

#pragma warning restore 1591
