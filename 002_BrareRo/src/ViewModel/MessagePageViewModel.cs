/*
 * Loads the user's messages from the server, keeps one kind of entry for display, and shows a
 * no-message flag when none is kept. GetMessages runs the request only when a cookie setting is
 * stored. It clears the list, parses the JSON response, walks the data array and builds Message
 * items. If parsing fails, it empties the list and shows the flag. GetPublishTime turns a send
 * time, in seconds since VvLogHelper.StandardTime, into a relative label.
 */
using Newtonsoft.Json.Linq;
using BrareRo.DataService;
using BrareRo.Helper;
using BrareRo.Model;
using BrareRo.View;
using System;
using System.Collections.ObjectModel;
using Windows.UI.Xaml;

namespace BrareRo.ViewModel
{
    public class MessagePageViewModel : DORDATORViewModelBase
    {
        private ObservableCollection<Message> messages = new ObservableCollection<Message>();
        public ObservableCollection<Message> Messages
        {
            get { return messages; }
            set
            {
                messages = value;
                NotifyPropertyChanged("Messages");
            }
        }

        private Visibility showNoMessage = Visibility.Collapsed;
        public Visibility ShowNoMessage
        {
            get { return showNoMessage; }
            set
            {
                showNoMessage = value;
                NotifyPropertyChanged("ShowNoMessage");
            }
        }

        /// <summary>
        /// Because this is async void, callers cannot await it, and the list fills only after the
        /// request completes. An existing collection is cleared rather than replaced, so bindings
        /// keep the same instance.
        /// </summary>
        public async void GetMessages()
        {
            if (Messages != null)
            {
                Messages.Clear();
            }
            else
            {
                Messages = new ObservableCollection<Message>();
            }
            // Without a stored cookie value, no request is made and the empty-state flag is shown.
            if (IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.cookie_qencry) != null)
            {
                string results = await CommonDataService.GetJsonData(UrlHelper.MakeGetMessageUrl());
                if (results != null)
                {
                    try
                    {
                        JObject json = JObject.Parse(results);
                        // "total" counts every message, "data" holds one page of them: the loop
                        // runs to the smaller of the two.
                        int messageCount = Math.Min((int)json["response"]["total"], ((JArray)json["response"]["data"]).Count);
                        if (messageCount > 0)
                        {
                            for (int i = 0; i < messageCount; i++)
                            {
                                // Only entries with type "6" and source "5" become messages. Other
                                // entries are skipped and do not change ShowNoMessage.
                                string type = (string)json["response"]["data"][i]["type"];
                                string source = (string)json["response"]["data"][i]["source"];
                                //只有小编推荐加进来
								if(type=="6"&&source=="5")
								{
									// ShowNoMessage is turned off only here, when a matching entry
									// is found. This clears a flag left Visible by an earlier
									// call.
									if(ShowNoMessage==Visibility.Visible)
										ShowNoMessage=Visibility.Collapsed;
								    Message newMessage = new Message();
								    newMessage.Content = (string)json["response"]["data"][i]["content"];
								    newMessage.PublishTime = GetPublishTime((int)json["response"]["data"][i]["send_time"]);
								    newMessage.MessageId = (string)json["response"]["data"][i]["id"];
								    // The album and tv ids come from the first related_videoinfo
								    // entry. An entry without one throws, and the catch below
								    // clears the whole list.
								    newMessage.MessageAlbumId = (string)json["response"]["data"][i]["related_videoinfo"][0]["albumId"];
								    newMessage.MessageTvId= (string)json["response"]["data"][i]["related_videoinfo"][0]["tvId"];
								    newMessage.Title = "小编推荐";
                                    newMessage.UserIcon = "/icons/LittleEdit.png";
								    Messages.Add(newMessage);
								}
                                
                            }

                        }
                        // This covers both an empty page and a page where no entry matched.
                        if (Messages.Count == 0)
                        {
                            ShowNoMessage = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        // A failure partway through drops the messages already added, so a failed
                        // parse leaves an empty list rather than a partial one.
                        if (Messages != null)
                            Messages.Clear();
                        ShowNoMessage = Visibility.Visible;
                    }
                }
                else
                {
                    ShowNoMessage = Visibility.Visible;
                }

            }
            else
            {
                ShowNoMessage = Visibility.Visible;
            }

        }

        /// <summary>
        /// 获取留言发表时间
        /// </summary>
        /// <param name="addTime"></param>
        /// <returns></returns>
        private string GetPublishTime(int addTime)
        {
            string message = null;
            double nowSeconds = (DateTime.Now - VvLogHelper.StandardTime).TotalSeconds;
            int second = (int)(nowSeconds - (double)addTime);
            int eightHours = 8 * 3600;
            // Example: a raw difference of 30000 s is over eight hours and becomes 1200 s, which
            // gives "20分钟前". A raw difference of 100 s is left as is and gives 100 / 60 = 1, so
            // "1分钟前".
            if (second > eightHours)
            {
                second -= eightHours;      //由于使用的是系统时间（当前本地时间），因为有8时区时差，所以减去8小时的秒数。
            }
            if (nowSeconds < addTime)
            {
                second = addTime;		//当前发表评论时间小于评论的时间，显示为刚刚
            }
            if (second < 60)		//60秒
            {
                message = second + "秒前";
            }
            else if (second < 3600)		//3600秒        小于一小时，显示分钟数
            {
                message = (second / 60) + "分钟前";
            }
            else if (second < 86400)		//86400秒       小于一天，显示小时
            {
                message = (second / 60 / 60) + "小时前";
            }
            else if (second < 172800)		//172800秒      小于两天，显示昨天
            {
                message = "昨天";
            }
            else
            {
                // Appending seven zeros multiplies the seconds by 10,000,000, which turns them
                // into 100-ns TimeSpan ticks. Example: addTime 86400 gives StandardTime plus one
                // day, formatted as a date.
                long ticks = long.Parse(addTime + "0000000");		//加上七个零
                TimeSpan t = new TimeSpan(ticks);
                message = (VvLogHelper.StandardTime.Add(t)).ToString("yyyy-MM-dd");
            }
            return message;
        }
        public override void ResetData()
        {
           
        }
    }
}
