namespace BrareRo.Model
{
    /// <summary>
    /// The cookie_qencry object cut out of the sign-in page's login JSON.
    /// </summary>
    public class JsonCookieQencry
    {
        public string value { get; set; }
    }
}
