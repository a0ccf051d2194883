using BrareRo.Common;
using BrareRo.Helper;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace BrareRo.View
{
    /// <summary>
    /// 设置页面: one switch per setting, saved in the values its readers compare against.
    /// </summary>
    public sealed partial class SettingPage : Page
    {
        private readonly NavigationHelper navigationHelper;
        // switch -> setting key, value saved when on, value saved when off, whether an unset key reads as on
        private readonly Dictionary<ToggleSwitch, string[]> _settings;
        private bool _loading;

        public SettingPage()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
            _settings = new Dictionary<ToggleSwitch, string[]>
            {
                { ShakeSwitch, new[] { IsolatedSettingsHelper.CanShakeSetting, "1", "0", "" } },
                { SkipSwitch, new[] { IsolatedSettingsHelper.IsSkip, "1", "0", "on" } },
                { RemindSwitch, new[] { IsolatedSettingsHelper.RemindType, "0", "1", "on" } },
                { DownloadNoWLanSwitch, new[] { IsolatedSettingsHelper.CanDownloadNoWLan, "1", "0", "" } },
                { LockScreenSwitch, new[] { IsolatedSettingsHelper.CanLockScreen, "1", "0", "on" } },
                { ReceiveMessageSwitch, new[] { IsolatedSettingsHelper.CanReceiveMessage, "1", "0", "on" } },
                { ExitAlertSwitch, new[] { IsolatedSettingsHelper.Key_Exit, "0", "1", "on" } },
            };
        }

        public NavigationHelper NavigationHelper
        {
            get { return this.navigationHelper; }
        }

        /// <summary>
        /// Shows each setting as its reader takes it: a switch is on when the stored value is its "on" value,
        /// or, for a key never set, when the reader treats the missing key as on. RemindType "10" (remind once)
        /// still reminds, so it reads as on.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            _loading = true;
            foreach (KeyValuePair<ToggleSwitch, string[]> item in _settings)
            {
                string value = IsolatedSettingsHelper.GetSetting(item.Value[0]);
                item.Key.IsOn = string.IsNullOrEmpty(value) ? item.Value[3] == "on" : value == item.Value[1] || (item.Key == RemindSwitch && value == "10");
            }
            _loading = false;
        }

        private void Switch_Toggled(object sender, RoutedEventArgs e)
        {
            if (_loading)
            {
                return;
            }
            ToggleSwitch toggle = (ToggleSwitch)sender;
            string[] setting = _settings[toggle];
            IsolatedSettingsHelper.SaveSetting(setting[0], toggle.IsOn ? setting[1] : setting[2]);
            if (toggle == ReceiveMessageSwitch)
            {
                // Registers or closes the push channel now instead of at the next start.
                App.CheckPushChannel();
            }
        }
    }
}
