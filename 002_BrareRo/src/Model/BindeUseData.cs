namespace BrareRo.Model
{
    /// <summary>
    /// Answer of the bound-accounts call; only the code is read, the weibo object is cut out as WeiBo.
    /// </summary>
    public class BindeUseData
    {
        public string code { get; set; }
    }
}
