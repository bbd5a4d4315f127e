// Stand-in for the phone's Silverlight elements: only the members that the app's sources and XAML
// use. There is no renderer, so nothing here lays out or draws.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement
    {
        public Visibility Visibility { get; set; }

        public event EventHandler<Input.GestureEventArgs> Tap;

        internal void RaiseTap()
        {
            Tap?.Invoke(this, new Input.GestureEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }

        public event RoutedEventHandler Loaded;

        // The elements that the XAML puts directly under this one.
        internal virtual IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Enumerable.Empty<FrameworkElement>(); }
        }

        // This element and all under it, parents first.
        internal IEnumerable<FrameworkElement> Tree
        {
            get { return new[] { this }.Concat(LogicalChildren.SelectMany(child => child.Tree)); }
        }

        public object FindName(string name)
        {
            return Tree.FirstOrDefault(element => element.Name == name);
        }

        // Raises Loaded on this element and all under it, as the phone does once it shows them.
        internal void RaiseLoaded()
        {
            foreach (FrameworkElement element in Tree.ToList())
            {
                element.Loaded?.Invoke(element, new RoutedEventArgs());
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Children.OfType<FrameworkElement>(); }
        }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Canvas : Panel
    {
    }

    public class Image : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }

        internal override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Content is FrameworkElement element ? new[] { element } : Enumerable.Empty<FrameworkElement>(); }
        }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void RaiseClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

// The app's sources import these two namespaces and use nothing from them.
namespace System.Windows.Media.Animation
{
    internal static class Imported
    {
    }
}

namespace System.Windows.Ink
{
    internal static class Imported
    {
    }
}
