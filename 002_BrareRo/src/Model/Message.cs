namespace BrareRo.Model
{
    /// <summary>
    /// A message of the message page; shares UserIcon/PublishTime/Content with Comment.
    /// </summary>
    public class Message : Comment
    {
        public string Title { get; set; }
        public string MessageId { get; set; }
        public string MessageTvId { get; set; }
        public string MessageAlbumId { get; set; }
    }
}
