using Windows.UI.Xaml;

namespace BrareRo.Model
{
    /// <summary>
    /// A hot search keyword.
    /// </summary>
    public class HotKey
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Name1 { get; set; }
        public Visibility IsPlayVisible { get; set; }
    }
}
