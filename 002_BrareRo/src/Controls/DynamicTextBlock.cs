/*
 * Wraps a single TextBlock as the content of a ContentControl and passes its text, wrapping and
 * line-spacing properties straight through, so the values are held only by the inner block.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace BrareRo.Controls
{
    /// <summary>
    /// A text block in a content control, so that templates can set its text and line layout.
    /// </summary>
    public class DynamicTextBlock : ContentControl
    {
        /// <summary>
        /// Created once with the control and never replaced, so every setter reaches the block that
        /// is shown.
        /// </summary>
        private readonly TextBlock _textBlock = new TextBlock();

        public DynamicTextBlock()
        {
            this.Content = _textBlock;
        }

        public string Text
        {
            get { return _textBlock.Text; }
            set { _textBlock.Text = value; }
        }

        public TextWrapping TextWrapping
        {
            get { return _textBlock.TextWrapping; }
            set { _textBlock.TextWrapping = value; }
        }

        public double LineHeight
        {
            get { return _textBlock.LineHeight; }
            set { _textBlock.LineHeight = value; }
        }

        public LineStackingStrategy LineStackingStrategy
        {
            get { return _textBlock.LineStackingStrategy; }
            set { _textBlock.LineStackingStrategy = value; }
        }
    }
}
