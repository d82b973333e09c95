/*
 * Registers six attached properties for WPF elements: brushes for the hover, pressed, focused and
 * checked states, a corner radius and an image source. Each property has a static Get and Set
 * pair, and that pair is what lets XAML set it as an attached attribute. The setters are also
 * extension methods on DependencyObject, but the getters are not. No metadata is given, so an
 * unset brush or image reads as null and an unset radius reads as a zero CornerRadius. Changing a
 * value does not by itself invalidate layout or rendering.
 */
using System.Windows;
using System.Windows.Media;

namespace JalviVan.Ecommerce.Controls.Extender
{
    public static class ZenlenexControlExtender
    {
        /// <summary>
        /// The owner type is this extender class, so XAML names the property through this class.
        /// The registered name must match the Get/Set suffix for XAML to find the accessors.
        /// </summary>
        public static readonly DependencyProperty BackgroundHoverProperty =
            DependencyProperty.RegisterAttached("BackgroundHover", typeof(Brush), typeof(ZenlenexControlExtender));

        public static readonly DependencyProperty BackgroundDownProperty =
            DependencyProperty.RegisterAttached("BackgroundDown", typeof(Brush), typeof(ZenlenexControlExtender));

        public static readonly DependencyProperty BackgroundFocusProperty =
            DependencyProperty.RegisterAttached("BackgroundFocus", typeof(Brush), typeof(ZenlenexControlExtender));

        public static readonly DependencyProperty BackgroundCheckedProperty =
            DependencyProperty.RegisterAttached("BackgroundChecked", typeof(Brush), typeof(ZenlenexControlExtender));

        public static readonly DependencyProperty BorderRadiusProperty =
            DependencyProperty.RegisterAttached("BorderRadius", typeof(CornerRadius), typeof(ZenlenexControlExtender));

        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.RegisterAttached("ImageSource", typeof(ImageSource), typeof(ZenlenexControlExtender));

        /// <summary>
        /// Returns null when nothing is set on obj. A value of another type cannot be stored,
        /// because SetValue checks it against the registered Brush type.
        /// </summary>
        public static Brush GetBackgroundHover(DependencyObject obj)
        {
            return (Brush)obj.GetValue(BackgroundHoverProperty);
        }

        public static void SetBackgroundHover(this DependencyObject obj, Brush value)
        {
            obj.SetValue(BackgroundHoverProperty, value);
        }

        public static Brush GetBackgroundDown(DependencyObject obj)
        {
            return (Brush)obj.GetValue(BackgroundDownProperty);
        }

        public static void SetBackgroundDown(this DependencyObject obj, Brush value)
        {
            obj.SetValue(BackgroundDownProperty, value);
        }

        public static Brush GetBackgroundFocus(DependencyObject obj)
        {
            return (Brush)obj.GetValue(BackgroundFocusProperty);
        }

        public static void SetBackgroundFocus(this DependencyObject obj, Brush value)
        {
            obj.SetValue(BackgroundFocusProperty, value);
        }

        public static Brush GetBackgroundChecked(DependencyObject obj)
        {
            return (Brush)obj.GetValue(BackgroundCheckedProperty);
        }

        public static void SetBackgroundChecked(this DependencyObject obj, Brush value)
        {
            obj.SetValue(BackgroundCheckedProperty, value);
        }

        public static CornerRadius GetBorderRadius(DependencyObject obj)
        {
            // This unboxing cast never meets null, because a value-type property registered
            // without metadata reports default(CornerRadius) when it is unset.
            return (CornerRadius)obj.GetValue(BorderRadiusProperty);
        }

        public static void SetBorderRadius(this DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(BorderRadiusProperty, value);
        }

        public static ImageSource GetImageSource(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageSourceProperty);
        }

        public static void SetImageSource(this DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageSourceProperty, value);
        }
    }
}
