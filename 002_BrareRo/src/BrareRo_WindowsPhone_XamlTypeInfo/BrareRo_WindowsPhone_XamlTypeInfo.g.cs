namespace BrareRo.BrareRo_WindowsPhone_XamlTypeInfo {
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Windows.Foundation.Metadata;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Controls.Primitives;
    using Windows.UI.Xaml.Data;
    using Windows.UI.Xaml.Documents;
    using Windows.UI.Xaml.Input;
    using Windows.UI.Xaml.Interop;
    using Windows.UI.Xaml.Markup;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Media.Animation;
    
    
    internal partial class XamlTypeInfoProvider {
        
        private object Activate_26_Collection() {
            return new global::System.Collections.ObjectModel.Collection<BrareRo.Model.HotKey>();
        }
        
        private object Activate_27_HotKey() {
            return new global::BrareRo.Model.HotKey();
        }
        
        private object Activate_29_AlbumCollectionViewModel() {
            return new global::BrareRo.ViewModel.AlbumCollectionViewModel();
        }
        
        private object Activate_30_ObservableCollection() {
            return new global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.DualAlbumModel>();
        }
        
        private object Activate_31_Collection() {
            return new global::System.Collections.ObjectModel.Collection<BrareRo.Model.DualAlbumModel>();
        }
        
        private object Activate_32_DualAlbumModel() {
            return new global::BrareRo.Model.DualAlbumModel();
        }
        
        private object Activate_33_SearchModel() {
            return new global::BrareRo.Model.SearchModel();
        }
        
        private object Activate_34_ObservableCollection() {
            return new global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.Category>();
        }
        
        private object Activate_35_Collection() {
            return new global::System.Collections.ObjectModel.Collection<BrareRo.Model.Category>();
        }
        
        private object Activate_36_Category() {
            return new global::BrareRo.Model.Category();
        }
        
        private object Activate_37_ObservableCollection() {
            return new global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.CategoryKeyword>();
        }
        
        private object Activate_38_Collection() {
            return new global::System.Collections.ObjectModel.Collection<BrareRo.Model.CategoryKeyword>();
        }
        
        private object Activate_39_CategoryKeyword() {
            return new global::BrareRo.Model.CategoryKeyword();
        }
        
        private object Activate_40_ObservableCollection() {
            return new global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.Subtype>();
        }
        
        private object Activate_41_Collection() {
            return new global::System.Collections.ObjectModel.Collection<BrareRo.Model.Subtype>();
        }
        
        private object Activate_42_Subtype() {
            return new global::BrareRo.Model.Subtype();
        }
        
        private object Activate_43_FavoritPageViewModel() {
            return new global::BrareRo.ViewModel.FavoritPageViewModel();
        }
        
        private object Activate_44_HotPageViewModel() {
            return new global::BrareRo.ViewModel.HotPageViewModel();
        }
        
        private object Activate_45_PlayRecordPageVM() {
            return new global::BrareRo.ViewModel.PlayRecordPageVM();
        }
        
        private object Activate_46_ObservableCollection() {
            return new global::System.Collections.ObjectModel.ObservableCollection<BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>>();
        }
        
        private object Activate_47_Collection() {
            return new global::System.Collections.ObjectModel.Collection<BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>>();
        }
        
        private object Activate_48_GroupInfoList() {
            return new global::BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>();
        }
        
        private object Activate_49_List() {
            return new global::System.Collections.Generic.List<object>();
        }
        
        private object Activate_50_MessagePageViewModel() {
            return new global::BrareRo.ViewModel.MessagePageViewModel();
        }
        
        private object Activate_51_ObservableCollection() {
            return new global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.Message>();
        }
        
        private object Activate_52_Collection() {
            return new global::System.Collections.ObjectModel.Collection<BrareRo.Model.Message>();
        }
        
        private object Activate_53_Message() {
            return new global::BrareRo.Model.Message();
        }
        
        private object Activate_54_SearchResultPageViewModel() {
            return new global::BrareRo.ViewModel.SearchResultPageViewModel();
        }
        
        private object Activate_55_TpyeMenuPageViewModel() {
            return new global::BrareRo.ViewModel.TpyeMenuPageViewModel();
        }
        
        private object Activate_56_IndexSecondPageViewModel() {
            return new global::BrareRo.ViewModel.IndexSecondPageViewModel();
        }
        
        private object Activate_57_AlbumPageViewModel() {
            return new global::BrareRo.ViewModel.AlbumPageViewModel();
        }
        
        private object Activate_58_ObservableCollection() {
            return new global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.Comment>();
        }
        
        private object Activate_59_Collection() {
            return new global::System.Collections.ObjectModel.Collection<BrareRo.Model.Comment>();
        }
        
        private object Activate_60_Comment() {
            return new global::BrareRo.Model.Comment();
        }
        
        private object Activate_61_List() {
            return new global::System.Collections.Generic.List<BrareRo.Model.BlockModel>();
        }
        
        private object Activate_62_BlockModel() {
            return new global::BrareRo.Model.BlockModel();
        }
        
        private object Activate_63_OfflineDownloadViewModel() {
            return new global::BrareRo.ViewModel.OfflineDownloadViewModel();
        }
        
        private object Activate_64_ObservableCollection() {
            return new global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.DownloadingVideoModel>();
        }
        
        private object Activate_65_Collection() {
            return new global::System.Collections.ObjectModel.Collection<BrareRo.Model.DownloadingVideoModel>();
        }
        
        private object Activate_66_DownloadingVideoModel() {
            return new global::BrareRo.Model.DownloadingVideoModel();
        }
        
        private object Activate_68_DORDATORMoreViewModel() {
            return new global::BrareRo.ViewModel.DORDATORMoreViewModel();
        }
        
        private object Activate_69_ObservableCollection() {
            return new global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.FeedBackType>();
        }
        
        private object Activate_70_Collection() {
            return new global::System.Collections.ObjectModel.Collection<BrareRo.Model.FeedBackType>();
        }
        
        private object Activate_71_FeedBackType() {
            return new global::BrareRo.Model.FeedBackType();
        }
        
        private object Activate_72_MoreInfo() {
            return new global::BrareRo.Model.MoreInfo();
        }
        
        private object Activate_73_FeedBackModel() {
            return new global::BrareRo.Model.FeedBackModel();
        }
        
        private object Activate_74_CommonViewModel() {
            return new global::BrareRo.ViewModel.CommonViewModel();
        }
        
        private object Activate_75_SubStringConverter() {
            return new global::VelveNix.View.Behavior.SubStringConverter();
        }
        
        private object Activate_76_ChannelBackImgConverter() {
            return new global::VelveNix.View.Behavior.ChannelBackImgConverter();
        }
        
        private object Activate_77_CreateTimeConverter() {
            return new global::VelveNix.View.Behavior.CreateTimeConverter();
        }
        
        private object Activate_78_ChannelTitleConverter() {
            return new global::VelveNix.View.Behavior.ChannelTitleConverter();
        }
        
        private object Activate_79_ChannelIdConverter() {
            return new global::VelveNix.View.Behavior.ChannelIdConverter();
        }
        
        private object Activate_80_BoolToVisibilityConverter() {
            return new global::VelveNix.View.Behavior.BoolToVisibilityConverter();
        }
        
        private object Activate_81_BoolToNoVisibilityConverter() {
            return new global::VelveNix.View.Behavior.BoolToNoVisibilityConverter();
        }
        
        private object Activate_82_TransferStatusConverter() {
            return new global::VelveNix.View.Behavior.TransferStatusConverter();
        }
        
        private object Activate_83_TransferBytesReceivedConverter() {
            return new global::VelveNix.View.Behavior.TransferBytesReceivedConverter();
        }
        
        private object Activate_84_TransferTotalBytesToReceiveConverter() {
            return new global::VelveNix.View.Behavior.TransferTotalBytesToReceiveConverter();
        }
        
        private object Activate_85_DurationConverter() {
            return new global::VelveNix.View.Behavior.DurationConverter();
        }
        
        private object Activate_86_FocusTitleConverter() {
            return new global::VelveNix.View.Behavior.FocusTitleConverter();
        }
        
        private object Activate_87_NullConverter() {
            return new global::VelveNix.View.Behavior.NullConverter();
        }
        
        private object Activate_88_SelectedIndexToBlockFgConverter() {
            return new global::VelveNix.View.Behavior.SelectedIndexToBlockFgConverter();
        }
        
        private object Activate_89_Width2HeightConverter() {
            return new global::VelveNix.View.Behavior.Width2HeightConverter();
        }
        
        private object Activate_90_Toast() {
            return new global::BrareRo.UserControls.Toast();
        }
        
        private object Activate_92_DordatorProgressBar() {
            return new global::BrareRo.UserControls.DordatorProgressBar();
        }
        
        private object Activate_93_Account() {
            return new global::BrareRo.View.Account();
        }
        
        private object Activate_95_DORDATORBasePage() {
            return new global::BrareRo.View.DORDATORBasePage();
        }
        
        private object Activate_96_DynamicListBox() {
            return new global::BrareRo.Controls.DynamicListBox();
        }
        
        private object Activate_99_DynamicTextBlock() {
            return new global::BrareRo.Controls.DynamicTextBlock();
        }
        
        private object Activate_103_AlbumPage() {
            return new global::BrareRo.View.AlbumPage();
        }
        
        private object Activate_106_DynamicListView() {
            return new global::BrareRo.Controls.DynamicListView();
        }
        
        private object Activate_108_ChannelPage() {
            return new global::BrareRo.View.ChannelPage();
        }
        
        private object Activate_109_FavoritPage() {
            return new global::BrareRo.View.FavoritPage();
        }
        
        private object Activate_110_FindBackPage() {
            return new global::BrareRo.View.FindBackPage();
        }
        
        private object Activate_111_HelpAndFeedback() {
            return new global::BrareRo.View.HelpAndFeedback();
        }
        
        private object Activate_112_HotPage() {
            return new global::BrareRo.View.HotPage();
        }
        
        private object Activate_113_FocusListPage() {
            return new global::BrareRo.View.FocusListPage();
        }
        
        private object Activate_114_PhotoLiveTileBase() {
            return new global::BrareRo.Controls.PhotoLiveTileBase();
        }
        
        private object Activate_116_MainPage() {
            return new global::BrareRo.View.MainPage();
        }
        
        private object Activate_117_MessagePage() {
            return new global::BrareRo.View.MessagePage();
        }
        
        private object Activate_118_OfflineDownloadPage() {
            return new global::BrareRo.View.OfflineDownloadPage();
        }
        
        private object Activate_119_PhotoChooserPage() {
            return new global::BrareRo.View.PhotoChooserPage();
        }
        
        private object Activate_120_PlayRecordsPage() {
            return new global::BrareRo.View.PlayRecordsPage();
        }
        
        private object Activate_121_RegistPage() {
            return new global::BrareRo.View.RegistPage();
        }
        
        private object Activate_122_Search() {
            return new global::BrareRo.View.Search();
        }
        
        private object Activate_123_SearchResult() {
            return new global::BrareRo.View.SearchResult();
        }
        
        private object Activate_124_SettingPage() {
            return new global::BrareRo.View.SettingPage();
        }
        
        private object Activate_125_SharePage() {
            return new global::BrareRo.View.SharePage();
        }
        
        private object Activate_126_TypeMenu() {
            return new global::BrareRo.View.TypeMenu();
        }
        
        private object Activate_127_UserPage() {
            return new global::BrareRo.View.UserPage();
        }
        
        private object Activate_131_DefaultLayoutUC() {
            return new global::BrareRo.UserControls.DefaultLayoutUC();
        }
        
        private void VectorAdd_6_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Channel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Channel>)(instance));
            BrareRo.Model.Channel newItem = ((BrareRo.Model.Channel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_7_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Channel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Channel>)(instance));
            BrareRo.Model.Channel newItem = ((BrareRo.Model.Channel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_11_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.AlbumModel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.AlbumModel>)(instance));
            BrareRo.Model.AlbumModel newItem = ((BrareRo.Model.AlbumModel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_12_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.AlbumModel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.AlbumModel>)(instance));
            BrareRo.Model.AlbumModel newItem = ((BrareRo.Model.AlbumModel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_16_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<string> that = ((global::System.Collections.Generic.ICollection<string>)(instance));
            string newItem = ((string)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_17_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<string> that = ((global::System.Collections.Generic.ICollection<string>)(instance));
            string newItem = ((string)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_18_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.TvModel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.TvModel>)(instance));
            BrareRo.Model.TvModel newItem = ((BrareRo.Model.TvModel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_19_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.TvModel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.TvModel>)(instance));
            BrareRo.Model.TvModel newItem = ((BrareRo.Model.TvModel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_20_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Resource> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Resource>)(instance));
            BrareRo.Model.Resource newItem = ((BrareRo.Model.Resource)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_21_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Resource> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Resource>)(instance));
            BrareRo.Model.Resource newItem = ((BrareRo.Model.Resource)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_23_List(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Resource> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Resource>)(instance));
            BrareRo.Model.Resource newItem = ((BrareRo.Model.Resource)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_24_List(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.AlbumModel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.AlbumModel>)(instance));
            BrareRo.Model.AlbumModel newItem = ((BrareRo.Model.AlbumModel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_25_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.HotKey> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.HotKey>)(instance));
            BrareRo.Model.HotKey newItem = ((BrareRo.Model.HotKey)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_26_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.HotKey> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.HotKey>)(instance));
            BrareRo.Model.HotKey newItem = ((BrareRo.Model.HotKey)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_30_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.DualAlbumModel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.DualAlbumModel>)(instance));
            BrareRo.Model.DualAlbumModel newItem = ((BrareRo.Model.DualAlbumModel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_31_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.DualAlbumModel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.DualAlbumModel>)(instance));
            BrareRo.Model.DualAlbumModel newItem = ((BrareRo.Model.DualAlbumModel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_34_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Category> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Category>)(instance));
            BrareRo.Model.Category newItem = ((BrareRo.Model.Category)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_35_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Category> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Category>)(instance));
            BrareRo.Model.Category newItem = ((BrareRo.Model.Category)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_37_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.CategoryKeyword> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.CategoryKeyword>)(instance));
            BrareRo.Model.CategoryKeyword newItem = ((BrareRo.Model.CategoryKeyword)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_38_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.CategoryKeyword> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.CategoryKeyword>)(instance));
            BrareRo.Model.CategoryKeyword newItem = ((BrareRo.Model.CategoryKeyword)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_40_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Subtype> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Subtype>)(instance));
            BrareRo.Model.Subtype newItem = ((BrareRo.Model.Subtype)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_41_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Subtype> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Subtype>)(instance));
            BrareRo.Model.Subtype newItem = ((BrareRo.Model.Subtype)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_46_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>> that = ((global::System.Collections.Generic.ICollection<BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>>)(instance));
            BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel> newItem = ((BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_47_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>> that = ((global::System.Collections.Generic.ICollection<BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>>)(instance));
            BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel> newItem = ((BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_48_GroupInfoList(object instance, object item) {
            global::System.Collections.Generic.ICollection<object> that = ((global::System.Collections.Generic.ICollection<object>)(instance));
            object newItem = ((object)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_49_List(object instance, object item) {
            global::System.Collections.Generic.ICollection<object> that = ((global::System.Collections.Generic.ICollection<object>)(instance));
            object newItem = ((object)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_51_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Message> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Message>)(instance));
            BrareRo.Model.Message newItem = ((BrareRo.Model.Message)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_52_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Message> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Message>)(instance));
            BrareRo.Model.Message newItem = ((BrareRo.Model.Message)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_58_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Comment> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Comment>)(instance));
            BrareRo.Model.Comment newItem = ((BrareRo.Model.Comment)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_59_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.Comment> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.Comment>)(instance));
            BrareRo.Model.Comment newItem = ((BrareRo.Model.Comment)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_61_List(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.BlockModel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.BlockModel>)(instance));
            BrareRo.Model.BlockModel newItem = ((BrareRo.Model.BlockModel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_64_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.DownloadingVideoModel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.DownloadingVideoModel>)(instance));
            BrareRo.Model.DownloadingVideoModel newItem = ((BrareRo.Model.DownloadingVideoModel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_65_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.DownloadingVideoModel> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.DownloadingVideoModel>)(instance));
            BrareRo.Model.DownloadingVideoModel newItem = ((BrareRo.Model.DownloadingVideoModel)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_69_ObservableCollection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.FeedBackType> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.FeedBackType>)(instance));
            BrareRo.Model.FeedBackType newItem = ((BrareRo.Model.FeedBackType)(item));
            that.Add(newItem);
        }
        
        private void VectorAdd_70_Collection(object instance, object item) {
            global::System.Collections.Generic.ICollection<BrareRo.Model.FeedBackType> that = ((global::System.Collections.Generic.ICollection<BrareRo.Model.FeedBackType>)(instance));
            BrareRo.Model.FeedBackType newItem = ((BrareRo.Model.FeedBackType)(item));
            that.Add(newItem);
        }
    }
}
