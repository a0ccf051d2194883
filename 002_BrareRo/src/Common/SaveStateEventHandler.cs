namespace BrareRo.Common
{
    /// <summary>
    /// Declares the callback shape for save-state events: a sender plus SaveStateEventArgs.
    /// </summary>
    public delegate void SaveStateEventHandler(object sender, SaveStateEventArgs e);
}
