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
        
        private object Activate_55_TypeMenuPageViewModel() {
            return new global::BrareRo.ViewModel.TypeMenuPageViewModel();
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

    internal partial class XamlTypeInfoProvider
    {
        private Dictionary<string, XamlUserType> _xamlTypes;
        private readonly Dictionary<string, global::Windows.UI.Xaml.Markup.IXamlMember> _xamlMembers = new Dictionary<string, global::Windows.UI.Xaml.Markup.IXamlMember>();

        public global::Windows.UI.Xaml.Markup.IXamlType GetXamlTypeByType(global::System.Type type)
        {
            return GetXamlTypeByName(XamlUserType.NameOf(type));
        }

        public global::Windows.UI.Xaml.Markup.IXamlType GetXamlTypeByName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }
            lock (_xamlMembers)
            {
                if (_xamlTypes == null)
                {
                    _xamlTypes = new Dictionary<string, XamlUserType>();
                    InitTypeTable();
                }
                XamlUserType xamlType;
                return _xamlTypes.TryGetValue(typeName, out xamlType) ? xamlType : null;
            }
        }

        public global::Windows.UI.Xaml.Markup.IXamlMember GetMemberByLongName(string longMemberName)
        {
            global::Windows.UI.Xaml.Markup.IXamlMember xamlMember;
            lock (_xamlMembers)
            {
                if (!_xamlMembers.TryGetValue(longMemberName, out xamlMember))
                {
                    xamlMember = CreateXamlMember(longMemberName);
                    if (xamlMember != null)
                    {
                        _xamlMembers.Add(longMemberName, xamlMember);
                    }
                }
            }
            return xamlMember;
        }

        private object Activate_0_MainPageViewModel()
        {
            return new global::BrareRo.ViewModel.MainPageViewModel();
        }

        private void Add(global::System.Type type, Activator activator, AddToCollection collectionAdd)
        {
            var xamlType = new XamlUserType(this, type, activator, collectionAdd);
            _xamlTypes[xamlType.FullName] = xamlType;
        }

        private void InitTypeTable()
        {
            Add(typeof(global::BrareRo.ViewModel.MainPageViewModel), Activate_0_MainPageViewModel, null);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.Channel>), null, VectorAdd_6_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.Channel>), null, VectorAdd_7_Collection);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.AlbumModel>), null, VectorAdd_11_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.AlbumModel>), null, VectorAdd_12_Collection);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<string>), null, VectorAdd_16_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<string>), null, VectorAdd_17_Collection);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.TvModel>), null, VectorAdd_18_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.TvModel>), null, VectorAdd_19_Collection);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.Resource>), null, VectorAdd_20_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.Resource>), null, VectorAdd_21_Collection);
            Add(typeof(global::System.Collections.Generic.List<BrareRo.Model.Resource>), null, VectorAdd_23_List);
            Add(typeof(global::System.Collections.Generic.List<BrareRo.Model.AlbumModel>), null, VectorAdd_24_List);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.HotKey>), null, VectorAdd_25_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.HotKey>), Activate_26_Collection, VectorAdd_26_Collection);
            Add(typeof(global::BrareRo.Model.HotKey), Activate_27_HotKey, null);
            Add(typeof(global::BrareRo.ViewModel.AlbumCollectionViewModel), Activate_29_AlbumCollectionViewModel, null);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.DualAlbumModel>), Activate_30_ObservableCollection, VectorAdd_30_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.DualAlbumModel>), Activate_31_Collection, VectorAdd_31_Collection);
            Add(typeof(global::BrareRo.Model.DualAlbumModel), Activate_32_DualAlbumModel, null);
            Add(typeof(global::BrareRo.Model.SearchModel), Activate_33_SearchModel, null);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.Category>), Activate_34_ObservableCollection, VectorAdd_34_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.Category>), Activate_35_Collection, VectorAdd_35_Collection);
            Add(typeof(global::BrareRo.Model.Category), Activate_36_Category, null);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.CategoryKeyword>), Activate_37_ObservableCollection, VectorAdd_37_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.CategoryKeyword>), Activate_38_Collection, VectorAdd_38_Collection);
            Add(typeof(global::BrareRo.Model.CategoryKeyword), Activate_39_CategoryKeyword, null);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.Subtype>), Activate_40_ObservableCollection, VectorAdd_40_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.Subtype>), Activate_41_Collection, VectorAdd_41_Collection);
            Add(typeof(global::BrareRo.Model.Subtype), Activate_42_Subtype, null);
            Add(typeof(global::BrareRo.ViewModel.FavoritPageViewModel), Activate_43_FavoritPageViewModel, null);
            Add(typeof(global::BrareRo.ViewModel.HotPageViewModel), Activate_44_HotPageViewModel, null);
            Add(typeof(global::BrareRo.ViewModel.PlayRecordPageVM), Activate_45_PlayRecordPageVM, null);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>>), Activate_46_ObservableCollection, VectorAdd_46_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>>), Activate_47_Collection, VectorAdd_47_Collection);
            Add(typeof(global::BrareRo.ViewModel.GroupInfoList<BrareRo.Model.AlbumModel>), Activate_48_GroupInfoList, VectorAdd_48_GroupInfoList);
            Add(typeof(global::System.Collections.Generic.List<object>), Activate_49_List, VectorAdd_49_List);
            Add(typeof(global::BrareRo.ViewModel.MessagePageViewModel), Activate_50_MessagePageViewModel, null);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.Message>), Activate_51_ObservableCollection, VectorAdd_51_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.Message>), Activate_52_Collection, VectorAdd_52_Collection);
            Add(typeof(global::BrareRo.Model.Message), Activate_53_Message, null);
            Add(typeof(global::BrareRo.ViewModel.SearchResultPageViewModel), Activate_54_SearchResultPageViewModel, null);
            Add(typeof(global::BrareRo.ViewModel.TypeMenuPageViewModel), Activate_55_TypeMenuPageViewModel, null);
            Add(typeof(global::BrareRo.ViewModel.IndexSecondPageViewModel), Activate_56_IndexSecondPageViewModel, null);
            Add(typeof(global::BrareRo.ViewModel.AlbumPageViewModel), Activate_57_AlbumPageViewModel, null);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.Comment>), Activate_58_ObservableCollection, VectorAdd_58_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.Comment>), Activate_59_Collection, VectorAdd_59_Collection);
            Add(typeof(global::BrareRo.Model.Comment), Activate_60_Comment, null);
            Add(typeof(global::System.Collections.Generic.List<BrareRo.Model.BlockModel>), Activate_61_List, VectorAdd_61_List);
            Add(typeof(global::BrareRo.Model.BlockModel), Activate_62_BlockModel, null);
            Add(typeof(global::BrareRo.ViewModel.OfflineDownloadViewModel), Activate_63_OfflineDownloadViewModel, null);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.DownloadingVideoModel>), Activate_64_ObservableCollection, VectorAdd_64_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.DownloadingVideoModel>), Activate_65_Collection, VectorAdd_65_Collection);
            Add(typeof(global::BrareRo.Model.DownloadingVideoModel), Activate_66_DownloadingVideoModel, null);
            Add(typeof(global::BrareRo.ViewModel.DORDATORMoreViewModel), Activate_68_DORDATORMoreViewModel, null);
            Add(typeof(global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.FeedBackType>), Activate_69_ObservableCollection, VectorAdd_69_ObservableCollection);
            Add(typeof(global::System.Collections.ObjectModel.Collection<BrareRo.Model.FeedBackType>), Activate_70_Collection, VectorAdd_70_Collection);
            Add(typeof(global::BrareRo.Model.FeedBackType), Activate_71_FeedBackType, null);
            Add(typeof(global::BrareRo.Model.MoreInfo), Activate_72_MoreInfo, null);
            Add(typeof(global::BrareRo.Model.FeedBackModel), Activate_73_FeedBackModel, null);
            Add(typeof(global::BrareRo.ViewModel.CommonViewModel), Activate_74_CommonViewModel, null);
            Add(typeof(global::VelveNix.View.Behavior.SubStringConverter), Activate_75_SubStringConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.ChannelBackImgConverter), Activate_76_ChannelBackImgConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.CreateTimeConverter), Activate_77_CreateTimeConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.ChannelTitleConverter), Activate_78_ChannelTitleConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.ChannelIdConverter), Activate_79_ChannelIdConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.BoolToVisibilityConverter), Activate_80_BoolToVisibilityConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.BoolToNoVisibilityConverter), Activate_81_BoolToNoVisibilityConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.TransferStatusConverter), Activate_82_TransferStatusConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.TransferBytesReceivedConverter), Activate_83_TransferBytesReceivedConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.TransferTotalBytesToReceiveConverter), Activate_84_TransferTotalBytesToReceiveConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.DurationConverter), Activate_85_DurationConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.FocusTitleConverter), Activate_86_FocusTitleConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.NullConverter), Activate_87_NullConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.SelectedIndexToBlockFgConverter), Activate_88_SelectedIndexToBlockFgConverter, null);
            Add(typeof(global::VelveNix.View.Behavior.Width2HeightConverter), Activate_89_Width2HeightConverter, null);
            Add(typeof(global::BrareRo.UserControls.Toast), Activate_90_Toast, null);
            Add(typeof(global::BrareRo.UserControls.DordatorProgressBar), Activate_92_DordatorProgressBar, null);
            Add(typeof(global::BrareRo.View.Account), Activate_93_Account, null);
            Add(typeof(global::BrareRo.View.DORDATORBasePage), Activate_95_DORDATORBasePage, null);
            Add(typeof(global::BrareRo.Controls.DynamicListBox), Activate_96_DynamicListBox, null);
            Add(typeof(global::BrareRo.Controls.DynamicTextBlock), Activate_99_DynamicTextBlock, null);
            Add(typeof(global::BrareRo.View.AlbumPage), Activate_103_AlbumPage, null);
            Add(typeof(global::BrareRo.Controls.DynamicListView), Activate_106_DynamicListView, null);
            Add(typeof(global::BrareRo.View.ChannelPage), Activate_108_ChannelPage, null);
            Add(typeof(global::BrareRo.View.FavoritPage), Activate_109_FavoritPage, null);
            Add(typeof(global::BrareRo.View.FindBackPage), Activate_110_FindBackPage, null);
            Add(typeof(global::BrareRo.View.HelpAndFeedback), Activate_111_HelpAndFeedback, null);
            Add(typeof(global::BrareRo.View.HotPage), Activate_112_HotPage, null);
            Add(typeof(global::BrareRo.View.FocusListPage), Activate_113_FocusListPage, null);
            Add(typeof(global::BrareRo.Controls.PhotoLiveTileBase), Activate_114_PhotoLiveTileBase, null);
            Add(typeof(global::BrareRo.View.MainPage), Activate_116_MainPage, null);
            Add(typeof(global::BrareRo.View.MessagePage), Activate_117_MessagePage, null);
            Add(typeof(global::BrareRo.View.OfflineDownloadPage), Activate_118_OfflineDownloadPage, null);
            Add(typeof(global::BrareRo.View.PhotoChooserPage), Activate_119_PhotoChooserPage, null);
            Add(typeof(global::BrareRo.View.PlayRecordsPage), Activate_120_PlayRecordsPage, null);
            Add(typeof(global::BrareRo.View.RegistPage), Activate_121_RegistPage, null);
            Add(typeof(global::BrareRo.View.Search), Activate_122_Search, null);
            Add(typeof(global::BrareRo.View.SearchResult), Activate_123_SearchResult, null);
            Add(typeof(global::BrareRo.View.SettingPage), Activate_124_SettingPage, null);
            Add(typeof(global::BrareRo.View.SharePage), Activate_125_SharePage, null);
            Add(typeof(global::BrareRo.View.TypeMenu), Activate_126_TypeMenu, null);
            Add(typeof(global::BrareRo.View.UserPage), Activate_127_UserPage, null);
            Add(typeof(global::BrareRo.UserControls.DefaultLayoutUC), Activate_131_DefaultLayoutUC, null);
        }
    }

    internal delegate object Activator();
    internal delegate void AddToCollection(object instance, object item);
    internal delegate object Getter(object instance);
    internal delegate void Setter(object instance, object value);

    internal class XamlUserType : global::Windows.UI.Xaml.Markup.IXamlType
    {
        private readonly XamlTypeInfoProvider _provider;
        private readonly Activator _activator;
        private readonly AddToCollection _collectionAdd;

        public XamlUserType(XamlTypeInfoProvider provider, global::System.Type type, Activator activator, AddToCollection collectionAdd)
        {
            _provider = provider;
            UnderlyingType = type;
            FullName = NameOf(type);
            _activator = activator;
            _collectionAdd = collectionAdd;
        }

        /// <summary>The XAML name of a type, e.g. System.Collections.ObjectModel.ObservableCollection`1&lt;BrareRo.Model.Channel&gt;.</summary>
        public static string NameOf(global::System.Type type)
        {
            if (!type.IsGenericType)
            {
                return type.Namespace == "System" ? type.Name : type.FullName;
            }
            return type.GetGenericTypeDefinition().FullName + "<" + string.Join(", ", global::System.Array.ConvertAll(type.GetGenericArguments(), NameOf)) + ">";
        }

        public global::Windows.UI.Xaml.Markup.IXamlType BaseType { get { return UnderlyingType.BaseType == null ? null : _provider.GetXamlTypeByType(UnderlyingType.BaseType); } }
        public global::Windows.UI.Xaml.Markup.IXamlMember ContentProperty { get { return null; } }
        public string FullName { get; private set; }
        public bool IsArray { get { return false; } }
        public bool IsBindable { get { return false; } }
        public bool IsCollection { get { return _collectionAdd != null; } }
        public bool IsConstructible { get { return _activator != null; } }
        public bool IsDictionary { get { return false; } }
        public bool IsMarkupExtension { get { return false; } }
        public global::Windows.UI.Xaml.Markup.IXamlType ItemType { get { return null; } }
        public global::Windows.UI.Xaml.Markup.IXamlType KeyType { get { return null; } }
        public global::System.Type UnderlyingType { get; private set; }

        public object ActivateInstance()
        {
            return _activator();
        }

        public object CreateFromString(string value)
        {
            if (UnderlyingType.IsEnum)
            {
                return global::System.Enum.Parse(UnderlyingType, value);
            }
            throw new global::System.ArgumentException(FullName + " has no CreateFromString", "value");
        }

        public global::Windows.UI.Xaml.Markup.IXamlMember GetMember(string name)
        {
            return _provider.GetMemberByLongName(FullName + "." + name);
        }

        public void AddToVector(object instance, object value)
        {
            _collectionAdd(instance, value);
        }

        public void AddToMap(object instance, object key, object value)
        {
            throw new global::System.InvalidOperationException(FullName + " is not a dictionary");
        }

        public void RunInitializer()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(UnderlyingType.TypeHandle);
        }
    }

    internal class XamlMember : global::Windows.UI.Xaml.Markup.IXamlMember
    {
        private readonly XamlTypeInfoProvider _provider;
        private readonly string _typeName;

        public XamlMember(XamlTypeInfoProvider provider, string name, string typeName)
        {
            _provider = provider;
            Name = name;
            _typeName = typeName;
        }

        public Getter Getter { get; set; }
        public Setter Setter { get; set; }
        public string Name { get; private set; }
        public bool IsAttachable { get { return false; } }
        public bool IsDependencyProperty { get; private set; }
        public bool IsReadOnly { get; private set; }
        public global::Windows.UI.Xaml.Markup.IXamlType TargetType { get { return null; } }
        public global::Windows.UI.Xaml.Markup.IXamlType Type { get { return _provider.GetXamlTypeByName(_typeName); } }

        public void SetIsDependencyProperty()
        {
            IsDependencyProperty = true;
        }

        public void SetIsReadOnly()
        {
            IsReadOnly = true;
        }

        public object GetValue(object instance)
        {
            if (Getter == null)
            {
                throw new global::System.InvalidOperationException("GetValue");
            }
            return Getter(instance);
        }

        public void SetValue(object instance, object value)
        {
            if (Setter == null)
            {
                throw new global::System.InvalidOperationException("SetValue");
            }
            Setter(instance, value);
        }
    }
}
