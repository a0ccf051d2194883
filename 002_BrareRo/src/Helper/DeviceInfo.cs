/*
 * Supplies device descriptors: a fixed OS version, a hashed device identifier, a user agent and
 * the window size. The identifier is built once, from the first network adapter or else the
 * package hardware token, then hashed and cached in local settings; the user agent prefers a saved
 * setting over the device's manufacturer and model.
 */
using System;
using System.Linq;
using TorleLio;
using Windows.Devices.Enumeration;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.System.Profile;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.Networking.Connectivity;
using Windows.Graphics.Display;
using Windows.Foundation.Collections;

namespace BrareRo.Helper
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public class DeviceInfo
    {

        #region OSROM

        public static String GetOSVersion()
        {
            return "8.10";
        }
        #endregion

        #region DeviceUniqueId
        /// <summary>
        /// Gets the device unique identifier.
        /// </summary>
        public static string GetDeviceUniqueId()
        {
            IPropertySet settings = ApplicationData.Current.LocalSettings.Values;
            string uuid = string.Empty;
            string key = "DeviceID";
            // A stored, non-empty value wins, so the identifier stays the same across launches.
            if (settings.Keys.Contains(key) && (!string.IsNullOrEmpty(settings[key].ToString())))
            {
                return settings[key].ToString();
            }
            try
            {
                // Throws with no connection profile or adapter; the empty catch leaves uuid empty
                // for the fallback below.
                uuid = NetworkInformation.GetConnectionProfiles()[0].NetworkAdapter.NetworkAdapterId.ToString();
            }
            catch (Exception)
            {
            }
            if (string.IsNullOrEmpty(uuid))
            {
                IBuffer buffer = HardwareIdentification.GetPackageSpecificToken(null).Id;
                DataReader reader = DataReader.FromBuffer(buffer);
                byte[] tokenBytes = new byte[buffer.Length];
                reader.ReadBytes(tokenBytes);
                // Hyphenated hex, e.g. bytes 0A FF become "0A-FF".
                uuid = BitConverter.ToString(tokenBytes);
            }
            // Whichever source was used, only the hashed form is saved and returned.
            uuid = MD5.GetMd5String(uuid);
            settings[key] = uuid;
            return uuid;
        }
        #endregion

        #region UserAgent
        /// <summary>
        /// Gets the user agent.
        /// </summary>
        public static string GetUserAgent()
        {
            string userAgent = IsolatedSettingsHelper.GetSetting(IsolatedSettingsHelper.UserAgent);
            if (string.IsNullOrEmpty(userAgent))
            {
                EasClientDeviceInformation information = new EasClientDeviceInformation();
                // A product name like "ABC_1234" gives index 3 and the user agent uses "ABC";
                // index 0 or -1 keeps the whole name.
                int index = information.SystemProductName.IndexOf("_");
                if (index > 0)
                {
                    userAgent = information.SystemManufacturer + " " + information.SystemProductName.Substring(0, index);
                }
                else
                {
                    userAgent = information.SystemManufacturer + " " + information.SystemProductName;
                }
            }
            // The built string is not saved back, so it is rebuilt on each call.
            return userAgent;
        }
        #endregion

        #region 
        public static string GetResolution()
        {
            // Needs a thread with a CoreWindow; keeps each bound's integer part, e.g. 400.5 by 640
            // gives "400*640".
            return (Windows.UI.Core.CoreWindow.GetForCurrentThread().Bounds.Width.ToString().Split('.').First() + "*" + Windows.UI.Core.CoreWindow.GetForCurrentThread().Bounds.Height.ToString().Split('.').First());
        }
        #endregion

    }
}
