// Stand-ins for Silverlight's controls and navigation types.
using System.Windows.Navigation;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public PresentationFrameworkCollection Children => Elements;
    }

    public class Grid : Panel
    {
    }

    public enum Orientation
    {
        Vertical,
        Horizontal
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class ItemsControl : FrameworkElement
    {
        public PresentationFrameworkCollection Items => Elements;
    }

    public class ContentControl : FrameworkElement
    {
        /// <summary>
        /// Setting Content again adds another child here, while Silverlight replaces the old
        /// content.
        /// </summary>
        public object Content { get; set => field = Show(value); }
    }

    public class HeaderedContentControl : ContentControl
    {
        public object Header { get; set => field = Show(value); }
    }

    public class UserControl : ContentControl
    {
    }

    public class Page : UserControl
    {
        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }
}
