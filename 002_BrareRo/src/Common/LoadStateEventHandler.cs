/*
 * Declares the callback shape for load-state events: a sender plus LoadStateEventArgs.
 */
namespace BrareRo.Common
{
    public delegate void LoadStateEventHandler(object sender, LoadStateEventArgs e);
}
