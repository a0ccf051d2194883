/*
 * Enumerates the button layouts a message box may offer and the results it can return.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace BrareRo.Controls
{
    public enum MessageBoxResult
    {
        None,
        OK,
        Cancel,
        Offline,
        Exit
    }

    public enum MessageBoxButton
    {
        OK,
        OKCancel,
        OfflineExit
    }
}
