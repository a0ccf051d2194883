/*
 * One selectable stream of an episode. Only ItemBackground and ItemForeground raise
 * PropertyChanged, so a bound item redraws when its colours change. The other properties are plain
 * auto-properties, so the view does not see changes made to them after binding.
 */
using BrareRo.Helper;

namespace BrareRo.Model
{
    /// <summary>
    /// One stream (definition) of an episode, filled from TorleLio.StreamInfo.
    /// </summary>
    public class Resource : PropertyChangeBase
    {
        public int Sort { get; set; }
        public string Title { get; set; }
        public string Vid { get; set; }
        public string Type { get; set; }
        public string Url { get; set; }
        public int Length { get; set; }
        public string F4v_url { get; set; }
        public string ShowType { get; set; }

        private string _itemBackground;
        public string ItemBackground
        {
            get { return _itemBackground; }
            set
            {
                _itemBackground = value;
                // The event fires on every set, even when the new value equals the old one.
                NotifyPropertyChanged("ItemBackground");
            }
        }

        private string _itemForeground;
        public string ItemForeground
        {
            get { return _itemForeground; }
            set
            {
                _itemForeground = value;
                NotifyPropertyChanged("ItemForeground");
            }
        }
    }
}
