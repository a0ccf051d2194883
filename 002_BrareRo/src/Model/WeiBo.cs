namespace BrareRo.Model
{
    /// <summary>
    /// The bound microblog account: access token, its user id and name.
    /// </summary>
    public class WeiBo
    {
        public string atoken { get; set; }
        public string ouid { get; set; }
        public string ouname { get; set; }
    }
}
