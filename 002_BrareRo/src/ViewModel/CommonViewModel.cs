namespace BrareRo.ViewModel
{
    /// <summary>
    /// View model of pages that only use the common base members.
    /// </summary>
    public class CommonViewModel : DORDATORViewModelBase
    {
        public override void ResetData()
        {
        }
    }
}
