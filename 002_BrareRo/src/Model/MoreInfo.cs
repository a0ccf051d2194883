using System.Collections.Generic;

namespace BrareRo.Model
{
    /// <summary>
    /// Help text of the help and feedback page (iface15), read by XmlDataParser.
    /// </summary>
    public class MoreInfo
    {
        public List<FAQ> FAQList { get; set; }
    }
}
