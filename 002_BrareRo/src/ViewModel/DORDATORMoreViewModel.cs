/*
 * Loads the "more" information and sends user feedback for a page view model built on
 * DORDATORViewModelBase. OnGetDORDATORMoreInfo requests an XML document once, keeps the parsed
 * XDocument in App.DORDATORMoreInfo as an application-wide cache, and on later calls parses that
 * cached document again instead of going to the network. Either way the parsed result is assigned
 * to DORDATORMoreInfo, which raises a change notification. OnSubmitFeedBackMessage turns a
 * FeedBackModel into a query string and sends it, showing a toast only when the send reports
 * success. FeedTypes lazily supplies a default list of feedback categories.
 */
using System.Collections.ObjectModel;
using System.Text;
using System.Xml.Linq;
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.UserControls;


namespace BrareRo.ViewModel
{
    public class DORDATORMoreViewModel : DORDATORViewModelBase
    {
        private MoreInfo _dordatorMoreInfo;

        private ObservableCollection<FeedBackType> _feedTypes;
        public ObservableCollection<FeedBackType> FeedTypes
        {
            get
            {
                // The list is rebuilt whenever it is null or empty, so an empty collection
                // assigned through the setter is replaced by the five defaults on the next read,
                // and that rebuild raises no change notification.
                if (_feedTypes == null || _feedTypes.Count == 0)
                {
                    _feedTypes = new ObservableCollection<FeedBackType>();
                    // Ids run from 1 to 5 and only the first entry starts checked, so a freshly
                    // built list has exactly one selection.
                    _feedTypes.Add(new FeedBackType { Id = 1, Name = "问题反馈", IsChecked = true });
                    _feedTypes.Add(new FeedBackType { Id = 2, Name = "改善建议", IsChecked = false });
                    _feedTypes.Add(new FeedBackType { Id = 3, Name = "内容需求", IsChecked = false }); 
                    _feedTypes.Add(new FeedBackType { Id = 4, Name = "新手咨询", IsChecked = false });
                    _feedTypes.Add(new FeedBackType { Id = 5, Name = "其他", IsChecked = false });
                }
                return _feedTypes;
            }
            set { _feedTypes = value; NotifyPropertyChanged("FeedTypes"); }
        }

        public MoreInfo DORDATORMoreInfo
        {
            get { return _dordatorMoreInfo; }
            set { _dordatorMoreInfo = value; NotifyPropertyChanged("DORDATORMoreInfo"); }
        }

        private FeedBackModel _feedBackInfo;
        public FeedBackModel FeedBackInfo
        {
            get { return _feedBackInfo; }
            set
            {
                _feedBackInfo = value;
                NotifyPropertyChanged("FeedBackInfo");
            }
        }

        public async void OnGetDORDATORMoreInfo(object param)
        {
            // App.DORDATORMoreInfo holds the raw XDocument and is shared by every instance, so
            // only the first successful call reaches the network.
            if (App.DORDATORMoreInfo == null)
            {
                // The request URL is the simple request URL for "iface15" and App.Did, with
                // version and user-agent parameters appended.
                string url = UrlHelper.MakeSimpleRequestUrl("iface15", App.Did) + "&version=" + UrlHelper.VersionInit + "&ua=" + DeviceInfo.GetUserAgent();
                string xml = await CommonDataService.GetJsonData(url);
                // On a null response nothing is cached and DORDATORMoreInfo keeps its old value,
                // so the next call tries the request again.
                if (xml != null)
                {
                    XDocument xdoc = XDocument.Parse(xml);

                    App.DORDATORMoreInfo = xdoc;
                    XElement rootNode = XmlDataParser.GetResultNode(xdoc);
                    DORDATORMoreInfo = XmlDataParser.GetDORDATORMoreInfo(rootNode);
                }
            }
            else
            {
                // The cached path repeats the same two parsing steps as the network path, so each
                // call produces a new MoreInfo from the same document.
                XElement rootNode = XmlDataParser.GetResultNode(App.DORDATORMoreInfo);
                DORDATORMoreInfo = XmlDataParser.GetDORDATORMoreInfo(rootNode);
            }
        }

        public async void OnSubmitFeedBackMessage(object param)
        {
            // Any parameter that is not a FeedBackModel is ignored without feedback to the user.
            if (param is FeedBackModel)
            {
                FeedBackModel feedBack = param as FeedBackModel;
                // An empty message sends nothing and shows no toast.
                if (feedBack.FeedBackMessage.Length > 0)
                {
                    StringBuilder query = new StringBuilder();
                    query.Append("msg=");
                    query.Append(Utility.ToUTF8(feedBack.FeedBackMessage));
                    // A FeedType of 0 leaves feedback_type out; FeedType 2 appends
                    // "&feedback_type=2", giving for example "msg=...&feedback_type=2".
                    if (feedBack.FeedType != 0)
                    {
                        query.Append("&feedback_type=");
                        query.Append(feedBack.FeedType.ToString());
                    }
                    // The e-mail and phone pass through Utility.ToUTF8 as the message does.
                    if (!string.IsNullOrEmpty(feedBack.Email))
                    {
                        query.Append("&email=");
                        query.Append(Utility.ToUTF8(feedBack.Email));
                    }
                    if (!string.IsNullOrEmpty(feedBack.CellPhone))
                    {
                        query.Append("&phone=");
                        query.Append(Utility.ToUTF8(feedBack.CellPhone));
                    }

                    // The toast appears only when SendRequst returns true; a false result ends the
                    // method silently.
                    if (await CommonDataService.SendRequst(UrlHelper.MakeSendFeedBackInfoUrl(query.ToString(), App.Did)))
                    {
                        Toast.ShowMessage(LoadString.GetString("FeedbackOK"), 3);
                    }
                }
            }
        }

        public override void ResetData()
        {
           
        }
    }
}
