namespace BrareRo.Model
{
    /// <summary>
    /// Sub category of a channel (TorleLio.Model.SubObject: subId/subName).
    /// </summary>
    public class Subtype
    {
        public string SubTypeId { get; set; }
        public string SubTypeName { get; set; }
    }
}
