/*
 * Supplies the carousel album list for a second index page, reusing what the main page view model
 * already holds and fetching only when that is empty. InitData picks the source, RequestData calls
 * DorlaNor and converts each album, and ResetData empties and drops the list so a later InitData
 * builds a new one.
 */
using TorleLio;
using TorleLio.Model;
using BrareRo.Helper;
using BrareRo.Model;
using System;
using System.Collections.ObjectModel;
using Windows.UI.Xaml;
using System.Threading.Tasks;

namespace BrareRo.ViewModel
{
    public class IndexSecondPageViewModel : DORDATORViewModelBase
    {
        private ObservableCollection<AlbumModel> focusList;
        /// <summary>
        /// 轮播图数据
        /// </summary>
        public ObservableCollection<AlbumModel> FocusList
        {
            get { return focusList; }
            set
            {
                focusList = value;
                NotifyPropertyChanged("FocusList");
            }
        }

        /// <summary>
        /// 主界面数据源
        /// </summary>
        private MainPageViewModel _mainPageVm;

        /// <summary>
        /// The resource MainPageViewModelDataSource must be a MainPageViewModel, since the as cast
        /// gives null otherwise and the next check dereferences it. Items are copied only into an
        /// empty list, so repeat calls add nothing twice.
        /// </summary>
        public async Task InitData()
        {
            if (_mainPageVm == null)
            {
                _mainPageVm = App.Current.Resources["MainPageViewModelDataSource"] as MainPageViewModel;
            }
            if (_mainPageVm.MainFocusList != null && _mainPageVm.MainFocusList.Count > 0)
            {
                if (FocusList == null)
                {
                    FocusList = new ObservableCollection<AlbumModel>();
                }
                if (FocusList.Count == 0)
                {
                    foreach (var item in _mainPageVm.MainFocusList)
                    {
                        FocusList.Add(item);
                    }
                }
            }
            else
            {
                Loading = true;
                await RequestData();
                Loading = false;
            }
        }

        public override void ResetData()
        {
            if (focusList != null)
            {
                // Clearing first notifies bound views, because nulling the field afterwards raises
                // no FocusList change.
                focusList.Clear();
                focusList = null;
            }
        }

        private async Task RequestData()
        {
            var result =
                await
                    DorlaNor.GetPersonalityMainPageData(App.BaseUrl_Json, UrlHelper.KEY, UrlHelper.VersionInit,
                        ConstValue.Platform_Phone, "");
            if (result != null)
            {
                if (FocusList == null)
                {
                    FocusList = new ObservableCollection<AlbumModel>();
                }
                // Only the first focus group's albums are used; a non-null result must hold at
                // least one group, or the index throws.
                foreach (AlbumResponse album in result.FocusList[0].AlbumList)
                {
                    focusList.Add(DataConvertHelper.Convert2AlbumModel4List(album));
                }
            }
        }
    }
}
