/*
 * A Button whose content is a horizontal StackPanel holding a single Image. Image, ImageWidth and
 * ImageHeight pass through to that inner Image's Source, Width and Height, so the picture can be
 * set from XAML or code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Ipa
{
    public class ImageButton : Button
    {
        private Image _image;

        public ImageButton()
        {
            var st = new StackPanel();
            st.Orientation = Orientation.Horizontal;
            st.Margin = new Thickness(0);

            _image = new Image();
            _image.Margin = new Thickness(0, 0, 0, 0);

            st.Children.Add(_image);

            Content = st;
        }
        /// <summary>
        /// Setting a source changes only the picture inside the button, not the button itself.
        /// </summary>
        public ImageSource Image
        {
            get
            {
                if (_image != null)
                    return _image.Source;
                return null;
            }
            set
            {
                if (_image != null)
                    _image.Source = value;
            }
        }

        /// <summary>
        /// ImageWidth and ImageHeight size only the inner Image; the getters fall back to NaN, the
        /// WPF value for an unset size.
        /// </summary>
        public double ImageWidth
        {
            get
            {
                if (_image != null)
                    return _image.Width;
                return double.NaN;
            }
            set
            {
                if (_image != null)
                    _image.Width = value;
            }
        }

        public double ImageHeight
        {
            get
            {
                if (_image != null)
                    return _image.Height;
                return double.NaN;
            }
            set
            {
                if (_image != null)
                    _image.Height = value;
            }
        }
    }
}
