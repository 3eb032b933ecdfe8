/*
 * Supplies the suite's main picture and icon as WPF ImageSource objects, each loaded from a pack
 * URI that points into the application's resources.
 */
using System;
using System.Windows.Media;
using ZaldeLio;

namespace MiteRixSignTools
{
    internal class MiteRixSignImageProvider : IMiteRixSuiteBitmapProvider
    {

        public ImageSource MainBmp
        {
            get
            {
                // Each read builds a new BitmapImage, so callers get a fresh object on every
                // access.
                return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/Taltevan/GoSign.png"));
            }
        }
        public ImageSource IconBmp
        {
            get
            {
                return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/Taltevan/GoSignIcon.png"));
            }
        }
    }
}
