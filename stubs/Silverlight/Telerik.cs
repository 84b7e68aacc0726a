// Stand-in for the control library of namespace Telerik.Windows.Controls: the menu, tab control and
// button that MainPage uses, and the walks up and down the element tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : RoutedEventArgs
    {
    }
}

namespace Telerik.Windows.Controls
{
    public class RadMenu : ItemsControl
    {
        public event EventHandler<RadRoutedEventArgs> ItemClick;

        internal void RaiseItemClick(RadMenuItem item) => ItemClick?.Invoke(this, new RadRoutedEventArgs { OriginalSource = item });
    }

    public class RadMenuItem : HeaderedContentControl
    {
        public void OnClick() => this.ParentOfType<RadMenu>().RaiseItemClick(this);
    }

    public class RadTabControl : ItemsControl
    {
    }

    public class RadTabItem : HeaderedContentControl
    {
    }

    public class RadButton : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        public void OnClick() => Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
    }

    public static class ElementTreeExtensions
    {
        public static T ParentOfType<T>(this FrameworkElement element) where T : FrameworkElement
            => element.Parent as T ?? element.Parent?.ParentOfType<T>();

        // Every element below, in tree order.
        public static IEnumerable<T> ChildrenOfType<T>(this FrameworkElement element) where T : FrameworkElement
            => element.Elements.SelectMany(child => child.ChildrenOfType<FrameworkElement>().Prepend(child)).OfType<T>();
    }
}
