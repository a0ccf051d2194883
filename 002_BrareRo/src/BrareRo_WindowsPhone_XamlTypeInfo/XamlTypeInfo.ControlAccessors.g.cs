#pragma warning disable 1591

namespace BrareRo.BrareRo_WindowsPhone_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private object get_259_DownloadingVideoModel_IsChecked(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).IsChecked;
        }
        private void set_259_DownloadingVideoModel_IsChecked(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).IsChecked = (global::System.Boolean)Value;
        }
        private object get_260_DownloadingVideoModel_IsCheckVisible(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).IsCheckVisible;
        }
        private void set_260_DownloadingVideoModel_IsCheckVisible(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).IsCheckVisible = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_261_DownloadingVideoModel_IsProgressVisibility(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).IsProgressVisibility;
        }
        private void set_261_DownloadingVideoModel_IsProgressVisibility(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).IsProgressVisibility = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_262_DownloadingVideoModel_Value245(object instance)
        {
            return ((global::BrareRo.Model.DownloadingVideoModel)instance).Value245;
        }
        private void set_262_DownloadingVideoModel_Value245(object instance, object Value)
        {
            ((global::BrareRo.Model.DownloadingVideoModel)instance).Value245 = (global::System.Double)Value;
        }
        private object get_263_DORDATORMoreViewModel_FeedTypes(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORMoreViewModel)instance).FeedTypes;
        }
        private void set_263_DORDATORMoreViewModel_FeedTypes(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORMoreViewModel)instance).FeedTypes = (global::System.Collections.ObjectModel.ObservableCollection<BrareRo.Model.FeedBackType>)Value;
        }
        private object get_264_FeedBackType_Id(object instance)
        {
            return ((global::BrareRo.Model.FeedBackType)instance).Id;
        }
        private void set_264_FeedBackType_Id(object instance, object Value)
        {
            ((global::BrareRo.Model.FeedBackType)instance).Id = (global::System.Int32)Value;
        }
        private object get_265_FeedBackType_Name(object instance)
        {
            return ((global::BrareRo.Model.FeedBackType)instance).Name;
        }
        private void set_265_FeedBackType_Name(object instance, object Value)
        {
            ((global::BrareRo.Model.FeedBackType)instance).Name = (global::System.String)Value;
        }
        private object get_266_FeedBackType_IsChecked(object instance)
        {
            return ((global::BrareRo.Model.FeedBackType)instance).IsChecked;
        }
        private void set_266_FeedBackType_IsChecked(object instance, object Value)
        {
            ((global::BrareRo.Model.FeedBackType)instance).IsChecked = (global::System.Boolean)Value;
        }
        private object get_267_DORDATORMoreViewModel_DORDATORMoreInfo(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORMoreViewModel)instance).DORDATORMoreInfo;
        }
        private void set_267_DORDATORMoreViewModel_DORDATORMoreInfo(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORMoreViewModel)instance).DORDATORMoreInfo = (global::BrareRo.Model.MoreInfo)Value;
        }
        private object get_268_DORDATORMoreViewModel_FeedBackInfo(object instance)
        {
            return ((global::BrareRo.ViewModel.DORDATORMoreViewModel)instance).FeedBackInfo;
        }
        private void set_268_DORDATORMoreViewModel_FeedBackInfo(object instance, object Value)
        {
            ((global::BrareRo.ViewModel.DORDATORMoreViewModel)instance).FeedBackInfo = (global::BrareRo.Model.FeedBackModel)Value;
        }
        private object get_269_DordatorProgressBar_IsOnProgress(object instance)
        {
            return ((global::BrareRo.UserControls.DordatorProgressBar)instance).IsOnProgress;
        }
        private void set_269_DordatorProgressBar_IsOnProgress(object instance, object Value)
        {
            ((global::BrareRo.UserControls.DordatorProgressBar)instance).IsOnProgress = (global::System.Boolean)Value;
        }
        private object get_270_DordatorProgressBar_IsShowText(object instance)
        {
            return ((global::BrareRo.UserControls.DordatorProgressBar)instance).IsShowText;
        }
        private void set_270_DordatorProgressBar_IsShowText(object instance, object Value)
        {
            ((global::BrareRo.UserControls.DordatorProgressBar)instance).IsShowText = (global::Windows.UI.Xaml.Visibility)Value;
        }
        private object get_271_DordatorProgressBar_Text(object instance)
        {
            return ((global::BrareRo.UserControls.DordatorProgressBar)instance).Text;
        }
        private void set_271_DordatorProgressBar_Text(object instance, object Value)
        {
            ((global::BrareRo.UserControls.DordatorProgressBar)instance).Text = (global::System.String)Value;
        }
        private object get_272_DynamicTextBlock_Text(object instance)
        {
            return ((global::BrareRo.Controls.DynamicTextBlock)instance).Text;
        }
        private void set_272_DynamicTextBlock_Text(object instance, object Value)
        {
            ((global::BrareRo.Controls.DynamicTextBlock)instance).Text = (global::System.String)Value;
        }
        private object get_273_DynamicTextBlock_TextWrapping(object instance)
        {
            return ((global::BrareRo.Controls.DynamicTextBlock)instance).TextWrapping;
        }
        private void set_273_DynamicTextBlock_TextWrapping(object instance, object Value)
        {
            ((global::BrareRo.Controls.DynamicTextBlock)instance).TextWrapping = (global::Windows.UI.Xaml.TextWrapping)Value;
        }
        private object get_274_DynamicTextBlock_LineHeight(object instance)
        {
            return ((global::BrareRo.Controls.DynamicTextBlock)instance).LineHeight;
        }
        private void set_274_DynamicTextBlock_LineHeight(object instance, object Value)
        {
            ((global::BrareRo.Controls.DynamicTextBlock)instance).LineHeight = (global::System.Double)Value;
        }
        private object get_275_DynamicTextBlock_LineStackingStrategy(object instance)
        {
            return ((global::BrareRo.Controls.DynamicTextBlock)instance).LineStackingStrategy;
        }
        private void set_275_DynamicTextBlock_LineStackingStrategy(object instance, object Value)
        {
            ((global::BrareRo.Controls.DynamicTextBlock)instance).LineStackingStrategy = (global::Windows.UI.Xaml.LineStackingStrategy)Value;
        }
        private object get_276_AlbumPage_NavigationHelper(object instance)
        {
            return ((global::BrareRo.View.AlbumPage)instance).NavigationHelper;
        }
        private object get_277_ChannelPage_NavigationHelper(object instance)
        {
            return ((global::BrareRo.View.ChannelPage)instance).NavigationHelper;
        }
        private object get_278_FindBackPage_NavigationHelper(object instance)
        {
            return ((global::BrareRo.View.FindBackPage)instance).NavigationHelper;
        }
        private object get_279_HotPage_NavigationHelper(object instance)
        {
            return ((global::BrareRo.View.HotPage)instance).NavigationHelper;
        }
        private object get_280_PhotoLiveTileBase_Source(object instance)
        {
            return ((global::BrareRo.Controls.PhotoLiveTileBase)instance).Source;
        }
        private void set_280_PhotoLiveTileBase_Source(object instance, object Value)
        {
            ((global::BrareRo.Controls.PhotoLiveTileBase)instance).Source = (global::System.String)Value;
        }
        private object get_281_PhotoLiveTileBase_CurrentPhotoIndex(object instance)
        {
            return ((global::BrareRo.Controls.PhotoLiveTileBase)instance).CurrentPhotoIndex;
        }
        private object get_282_MainPage_NavigationHelper(object instance)
        {
            return ((global::BrareRo.View.MainPage)instance).NavigationHelper;
        }
        private object get_283_MessagePage_NavigationHelper(object instance)
        {
            return ((global::BrareRo.View.MessagePage)instance).NavigationHelper;
        }
        private object get_284_OfflineDownloadPage_NavigationHelper(object instance)
        {
            return ((global::BrareRo.View.OfflineDownloadPage)instance).NavigationHelper;
        }
        private object get_285_SettingPage_NavigationHelper(object instance)
        {
            return ((global::BrareRo.View.SettingPage)instance).NavigationHelper;
        }
        private object get_286_SharePage_NavigationHelper(object instance)
        {
            return ((global::BrareRo.View.SharePage)instance).NavigationHelper;
        }
        private object get_287_Color_A(object instance)
        {
            return ((global::Windows.UI.Color)instance).A;
        }
        private void set_287_Color_A(object instance, object Value)
        {
            global::Windows.UI.Color a = (global::Windows.UI.Color)instance;
            a.A = (global::System.Byte)Value;
        }
        private object get_288_Color_B(object instance)
        {
            return ((global::Windows.UI.Color)instance).B;
        }
        private void set_288_Color_B(object instance, object Value)
        {
            global::Windows.UI.Color a = (global::Windows.UI.Color)instance;
            a.B = (global::System.Byte)Value;
        }
        private object get_289_Color_G(object instance)
        {
            return ((global::Windows.UI.Color)instance).G;
        }
        private void set_289_Color_G(object instance, object Value)
        {
            global::Windows.UI.Color a = (global::Windows.UI.Color)instance;
            a.G = (global::System.Byte)Value;
        }
        private object get_290_Color_R(object instance)
        {
            return ((global::Windows.UI.Color)instance).R;
        }
        private void set_290_Color_R(object instance, object Value)
        {
            global::Windows.UI.Color a = (global::Windows.UI.Color)instance;
            a.R = (global::System.Byte)Value;
        }
        private object get_291_DefaultLayoutUC_LayoutType(object instance)
        {
            return ((global::BrareRo.UserControls.DefaultLayoutUC)instance).LayoutType;
        }
        private void set_291_DefaultLayoutUC_LayoutType(object instance, object Value)
        {
            ((global::BrareRo.UserControls.DefaultLayoutUC)instance).LayoutType = (global::BrareRo.UserControls.LayoutType)Value;
        }
    }
}
