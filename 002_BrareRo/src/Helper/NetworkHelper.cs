/*
 * Reports the device's network state from the Windows internet connection profile. Both methods
 * fetch that profile lazily into one shared static field and reuse it afterwards. One method maps
 * the profile to a numeric type and mirrors it into App.NetWorkTypeNumber; the other says whether
 * full internet access is available.
 */
using DllImportAttribute = System.Runtime.InteropServices.DllImportAttribute;
using Windows.Networking.Connectivity;

namespace BrareRo.Helper
{
    public class NetworkHelper
    {
        /// <summary>
        /// Shared by both methods. Once a non-null profile is stored, every later call reuses it
        /// rather than querying again.
        /// </summary>
        public static ConnectionProfile InternetConnectionProfile = null;
        public static int GetNetWorkTypeNumber()
        {
            // Stays 0 when no internet connection profile is returned, and App.NetWorkTypeNumber
            // is then left unchanged.
            int networkType = 0;
            if (InternetConnectionProfile == null)
            {
                InternetConnectionProfile = NetworkInformation.GetInternetConnectionProfile();
            }
            if (InternetConnectionProfile != null)
            {
                if (InternetConnectionProfile.IsWlanConnectionProfile)
                {
                    networkType = 1;
                }
                else if (InternetConnectionProfile.IsWwanConnectionProfile)
                {
                    networkType = 4;
                }
                else
                {
                    // A profile that is neither WLAN nor WWAN, such as a wired one, is reported
                    // the same as WLAN, 1.
                    networkType = 1;
                }
                // Stored as a string; for example, a WWAN profile gives "4".
                App.NetWorkTypeNumber = networkType.ToString();
            }

            return networkType;
        }

        public static bool CheckNetworkIsAvailable()
        {
            if (InternetConnectionProfile == null)
            {
                InternetConnectionProfile = NetworkInformation.GetInternetConnectionProfile();
            }
            if (InternetConnectionProfile != null)
            {
                NetworkConnectivityLevel connections = InternetConnectionProfile.GetNetworkConnectivityLevel();
                // Only full InternetAccess counts. LocalAccess and ConstrainedInternetAccess, such
                // as behind a captive portal, return false, as does an unknown level.
                switch (connections)
                {
                    case NetworkConnectivityLevel.None:
                        return false;
                    case NetworkConnectivityLevel.LocalAccess:
                        return false;
                    case NetworkConnectivityLevel.ConstrainedInternetAccess:
                        return false;
                    case NetworkConnectivityLevel.InternetAccess:
                        return true;
                    default:
                        return false;
                }
            }
            else
            {
                return false;
            }

        }
    }
}
