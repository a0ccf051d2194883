/*
 * Returns the localized string for a key from the current view's "Resources" map. A null key
 * returns null.
 */
using System.Text;


namespace BrareRo.Helper
{
    public class LoadString
    {
        public static string GetString(string key)
        {
            if (key != null)
                return Windows.ApplicationModel.Resources.ResourceLoader.GetForCurrentView("Resources").GetString(key);
            else
                return null;
        }
    }
}
