using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Flat button drawn as an image per state (normal, hover, down, disabled) over its content;
    /// with no images set only the content shows.
    /// </summary>
    public class ImageButton : Button
    {
        private const string PartImage = "PART_Image";

        private static readonly ControlTemplate template = CreateTemplate();

        private ImageSource normalImage;
        private ImageSource hoverImage;
        private ImageSource downImage;
        private ImageSource disabledImage;

        public ImageButton()
        {
            Template = template;
        }

        public void SetImages(ImageSource normal, ImageSource hover, ImageSource down, ImageSource disabled)
        {
            normalImage = normal;
            hoverImage = hover;
            downImage = down;
            disabledImage = disabled;
            UpdateImage();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            UpdateImage();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == IsMouseOverProperty || e.Property == IsPressedProperty || e.Property == IsEnabledProperty)
            {
                UpdateImage();
            }
        }

        private void UpdateImage()
        {
            if (GetTemplateChild(PartImage) is Image img)
            {
                // A state without its own image falls back to the normal one.
                ImageSource src = !IsEnabled ? disabledImage : IsPressed ? downImage : IsMouseOver ? hoverImage : normalImage;
                img.Source = src ?? normalImage;
            }
        }

        private static ControlTemplate CreateTemplate()
        {
            var root = new FrameworkElementFactory(typeof(Grid));
            // A transparent background keeps the whole button area clickable.
            root.SetValue(Panel.BackgroundProperty, Brushes.Transparent);

            var content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            content.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            root.AppendChild(content);

            var image = new FrameworkElementFactory(typeof(Image), PartImage);
            image.SetValue(Image.StretchProperty, Stretch.Uniform);
            image.SetValue(IsHitTestVisibleProperty, false);
            root.AppendChild(image);

            var t = new ControlTemplate(typeof(ImageButton)) { VisualTree = root };
            t.Seal();
            return t;
        }
    }
}
