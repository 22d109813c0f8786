using System.Windows;
using System.Windows.Media;

namespace Zenvitor.ZenbeVex.WPF.Controls
{
    /// <summary>
    /// Attached placement for elements that hang outside their host.
    /// </summary>
    public static class Adorners
    {
        /// <summary>
        /// Horizontal offset of an element that hangs outside its host, such as the help bubble
        /// under a key tile; applied as a render translation so the overhang keeps its size.
        /// </summary>
        public static class Adornment
        {
            public static readonly DependencyProperty LeftProperty = DependencyProperty.RegisterAttached(
                "Left", typeof(double), typeof(Adornment), new PropertyMetadata(0.0, OnLeftChanged));

            public static void SetLeft(UIElement element, double value)
            {
                element.SetValue(LeftProperty, value);
            }

            private static void OnLeftChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                ((UIElement)d).RenderTransform = new TranslateTransform((double)e.NewValue, 0);
            }
        }
    }
}
