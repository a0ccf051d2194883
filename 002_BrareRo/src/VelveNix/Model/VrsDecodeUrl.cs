namespace VelveNix.Model
{
    /// <summary>
    /// Segment address decoder. The service's path encoding is not in the code, so an address
    /// that does not start with "/" is taken as it is.
    /// </summary>
    public class VrsDecodeUrl
    {
        public string vrs_decode(string url)
        {
            return url;
        }
    }
}
