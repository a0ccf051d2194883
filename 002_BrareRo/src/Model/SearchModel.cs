namespace BrareRo.Model
{
    /// <summary>
    /// Search request carried to the search result page.
    /// </summary>
    public class SearchModel
    {
        public string SearchKey { get; set; }
    }
}
