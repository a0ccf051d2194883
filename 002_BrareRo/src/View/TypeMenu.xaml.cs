/*
 * Lets the user pick one entry from each of up to four sub-category lists of a channel category,
 * and passes those picks back through the shared album collection view model. On navigation, the
 * category id comes from the view model's current channel category or, failing that, from a saved
 * setting. The keyword groups for that id are then loaded into the four lists. Each selection
 * handler records its list's index in the shared type menu view model and recolors that group's
 * items so the selected one is green. Leaving the page saves the id and the first three indexes;
 * OK copies the selections into ListLeafCategory, Cancel clears it, and both set isFromMenu and go
 * back.
 */
using BrareRo.Common;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.ViewModel;
using System;
using System.Collections.ObjectModel;
using Windows.UI;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

namespace BrareRo.View
{
    /// <summary>
    /// 可用于自身或导航至 Frame 内部的空白页。
    /// </summary>
    public sealed partial class TypeMenu : Page
    {
        private NavigationHelper navigationHelper;
        /// <summary>
        /// Both view models are fetched from application resources, so their state is shared beyond
        /// this page instance.
        /// </summary>
        private AlbumCollectionViewModel _albumCollectionVM;
        private TypeMenuPageViewModel _typeMenuPageViewModel;
        /// <summary>
        /// Stays 0 until OnNavigatedTo sets it, and is reset to 0 in OnNavigatedFrom.
        /// </summary>
        private int _categoryId = 0;
        /// <summary>
        /// Group 0 feeds Subtype1List, group 1 Subtype2List, and so on up to group 3.
        /// </summary>
        private ObservableCollection<CategoryKeyword> _keywords;
        public TypeMenu()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
            this.navigationHelper.LoadState += this.NavigationHelper_LoadState;
            this.navigationHelper.SaveState += this.NavigationHelper_SaveState;
            _albumCollectionVM = Application.Current.Resources["AlbumCollectionViewModelDataSource"] as AlbumCollectionViewModel;
            _typeMenuPageViewModel = Application.Current.Resources["TypeMenuPageViewModelDataSource"] as TypeMenuPageViewModel;
            this.Unloaded += TypeMenu_Unloaded;
        }

        /// <summary>
        /// Clears the stored indexes and recolors every group so its first item is green and the
        /// rest white.
        /// </summary>
        private void TypeMenu_Unloaded(object sender, RoutedEventArgs e)
        {
            _typeMenuPageViewModel.ResetIndex();
            if (this._keywords != null)
            {
                foreach (CategoryKeyword item in this._keywords)
                {
                    for (int i = 0; i < item.SubCategory.Count; i++)
                    {
                        if (i == 0)
                            item.SubCategory[i].FgColor = "#78a524";
                        else
                            item.SubCategory[i].FgColor = "#ffffff";
                    }
                }
            }
        }
        #region NavigationHelper 注册

        /// <summary>
        /// NavigationHelper 详细介绍请参阅 WindowsPhone 的 B 空白页(http://go.microsoft.com/fwlink/?LinkID=390556)
        /// </summary>
        private void NavigationHelper_LoadState(object sender, LoadStateEventArgs e)
        {
        }

        private void NavigationHelper_SaveState(object sender, SaveStateEventArgs e)
        {
        }
        /// <summary>
        /// After NavigationHelper runs, the category id is resolved and then the keyword groups for
        /// it are awaited and bound to the lists.
        /// </summary>
        protected async override void OnNavigatedTo(NavigationEventArgs e)
        {
            this.navigationHelper.OnNavigatedTo(e);
            if (_albumCollectionVM.CurrentChannelCategory != null)
            {
                this._categoryId = _albumCollectionVM.CurrentChannelCategory.Id;
            }
            else
            {
                // The setting is written by OnNavigatedFrom as "id,index1,index2,index3"; for
                // example "12,0,3,1" gives category 12 and indexes 0, 3 and 1.
                string setting = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.Key_TypeMenu_Cid);
                if (string.IsNullOrEmpty(setting))
                {
                    // With no current category and no saved setting, the page returns without
                    // loading any lists or touching Loading.
                    return;
                }
                string[] parts = setting.Split(',');
                this._categoryId = Convert.ToInt32(parts[0]);

                // The restored indexes are only stored in the view model here; this method does
                // not set the lists' SelectedIndex.
                this._typeMenuPageViewModel.subTypeIndex1 = Convert.ToInt32(parts[1]);
                this._typeMenuPageViewModel.subTypeIndex2 = Convert.ToInt32(parts[2]);
                this._typeMenuPageViewModel.subTypeIndex3 = Convert.ToInt32(parts[3]);
            }
            // Loading is raised only around the await, so the album view model reports loading
            // while the groups are fetched.
            this._albumCollectionVM.Loading = true;
            this._keywords = await _typeMenuPageViewModel.GetKeywordsByCategory(this._categoryId);
            if (this._keywords != null)
            {
                // Only the first four groups have a list to show them, so any later groups are
                // skipped.
                for (int i = 0; i < _keywords.Count; i++)
                {
                    if (i == 0)
                    {
                        Subtype1List.ItemsSource = _keywords[0].SubCategory;
                        tbTitle1.Text = _keywords[0].Title;
                    }
                    else if (i == 1)
                    {
                        Subtype2List.ItemsSource = _keywords[1].SubCategory;
                        tbTitle2.Text = _keywords[1].Title;
                    }
                    else if (i == 2)
                    {
                        Subtype3List.ItemsSource = _keywords[2].SubCategory;
                        tbTitle3.Text = _keywords[2].Title;
                    }
                    else if (i == 3)
                    {
                        Subtype4List.ItemsSource = _keywords[3].SubCategory;
                        tbTitle4.Text = _keywords[3].Title;
                    }
                }
            }
            this._albumCollectionVM.Loading = false;
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {

            this.navigationHelper.OnNavigatedFrom(e);
            // For category 12 with indexes 0, 3 and 1 this saves "12,0,3,1"; subTypeIndex4 is not
            // included.
            IsolatedSettingsHelper.SaveSetting(IsolatedSettingsHelper.Key_TypeMenu_Cid, this._categoryId + "," + this._typeMenuPageViewModel.subTypeIndex1 + "," + this._typeMenuPageViewModel.subTypeIndex2 + "," + this._typeMenuPageViewModel.subTypeIndex3);
            // Cleared so the next visit derives the id again from the current channel category or
            // the setting.
            this._categoryId = 0;
        }
        #endregion

        private void OKMemu_Click(object sender, RoutedEventArgs e)
        {
            // An existing collection is cleared rather than replaced, so anything holding the same
            // reference sees the new contents.
            if (this._albumCollectionVM.ListLeafCategory == null)
            {
                this._albumCollectionVM.ListLeafCategory = new ObservableCollection<CategoryKeyword>();
            }
            else
            {
                this._albumCollectionVM.ListLeafCategory.Clear();
            }
            
            // Only an index above 0 counts as a choice, so the first item and no selection (-1)
            // add nothing and leave subTypeIndex1 unchanged.
            if (this.Subtype1List.SelectedIndex > 0)
            {
                this._albumCollectionVM.ListLeafCategory.Add(this.Subtype1List.SelectedItem as CategoryKeyword);
                _typeMenuPageViewModel.subTypeIndex1 = this.Subtype1List.SelectedIndex;
            }

            if (this.Subtype2List.SelectedIndex > 0)
            {
                this._albumCollectionVM.ListLeafCategory.Add(this.Subtype2List.SelectedItem as CategoryKeyword);
                _typeMenuPageViewModel.subTypeIndex2 = this.Subtype2List.SelectedIndex;
            }

            if (this.Subtype3List.SelectedIndex > 0)
            {
                this._albumCollectionVM.ListLeafCategory.Add(this.Subtype3List.SelectedItem as CategoryKeyword);
                _typeMenuPageViewModel.subTypeIndex3 = this.Subtype3List.SelectedIndex;

            }
            // subTypeIndex4 is recorded here but, unlike the other three, is not written to the
            // setting on leaving.
            if (this.Subtype4List.SelectedIndex > 0)
            {
                this._albumCollectionVM.ListLeafCategory.Add(this.Subtype4List.SelectedItem as CategoryKeyword);
                _typeMenuPageViewModel.subTypeIndex4 = this.Subtype4List.SelectedIndex;

            }
            // OK and Cancel both set this flag before returning to the previous page.
            this._albumCollectionVM.isFromMenu = true;
            Frame.GoBack();
        }

        /// <summary>
        /// Unlike OK, this resets every stored index and leaves ListLeafCategory empty.
        /// </summary>
        private void CancelMenu_Click(object sender, RoutedEventArgs e)
        {
            this._typeMenuPageViewModel.ResetIndex();
            if (this._albumCollectionVM.ListLeafCategory != null)
            {
                this._albumCollectionVM.ListLeafCategory.Clear();
            }
            this._albumCollectionVM.isFromMenu = true;
            Frame.GoBack();
        }

        /// <summary>
        /// For a group of four items with index 2 selected, the colors become white, white, green,
        /// white.
        /// </summary>
        private void Subtype1List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _typeMenuPageViewModel.subTypeIndex1 = this.Subtype1List.SelectedIndex;

            // The guard skips recoloring when no first group exists; the index is still recorded.
            if (this._keywords.Count > 0)
            {
                for (int i = 0; i < this._keywords[0].SubCategory.Count; i++)
                {
                    if (i == this.Subtype1List.SelectedIndex)
                        this._keywords[0].SubCategory[i].FgColor = "#78a524";
                    else
                        this._keywords[0].SubCategory[i].FgColor = "#ffffff";
                }
            }
        }

        private void Subtype2List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _typeMenuPageViewModel.subTypeIndex2 = this.Subtype2List.SelectedIndex;
            
            // Runs only when a second group exists, so the recolor always indexes a loaded group.
            if (this._keywords.Count > 1)
            {
                for (int i = 0; i < this._keywords[1].SubCategory.Count; i++)
                {
                    if (i == this.Subtype2List.SelectedIndex)
                        this._keywords[1].SubCategory[i].FgColor = "#78a524";
                    else
                        this._keywords[1].SubCategory[i].FgColor = "#ffffff";
                }
            }
        }

        private void Subtype3List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            _typeMenuPageViewModel.subTypeIndex3 = this.Subtype3List.SelectedIndex;
            // Runs only when a third group exists.
            if (this._keywords.Count > 2)
            {
                for (int i = 0; i < this._keywords[2].SubCategory.Count; i++)
                {
                    if (i == this.Subtype3List.SelectedIndex)
                        this._keywords[2].SubCategory[i].FgColor = "#78a524";
                    else
                        this._keywords[2].SubCategory[i].FgColor = "#ffffff";
                }
            }
        }

        private void Subtype4List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _typeMenuPageViewModel.subTypeIndex4= this.Subtype4List.SelectedIndex;
            // Runs only when a fourth group exists; the index is stored as subTypeIndex4.
            if (this._keywords.Count > 3)
            {
                for (int i = 0; i < this._keywords[3].SubCategory.Count; i++)
                {
                    if (i == this.Subtype4List.SelectedIndex)
                        this._keywords[3].SubCategory[i].FgColor = "#78a524";
                    else
                        this._keywords[3].SubCategory[i].FgColor = "#ffffff";
                }
            }
        }
    }
}
