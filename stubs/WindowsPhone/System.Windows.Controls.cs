// Stand-in for the Windows Phone runtime: the Silverlight controls that MainPage.xaml uses.
using System.Collections.Generic;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        /// <summary>
        /// Children is a plain List here, unlike Silverlight's UIElementCollection.
        /// </summary>
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Border : FrameworkElement
    {
        public UIElement Child { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }
}
