using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ZaldeLio;

namespace MiteRixProduceTools
{
    /// <summary>
    /// Supplies this product's logo and icon to the shared suite through the suite's bitmap
    /// provider contract.
    /// </summary>
    internal class MiteRixProduceImageProvider : IMiteRixSuiteBitmapProvider
    {
        /// <summary>
        /// Returns the main bitmap for the product.
        /// </summary>
        public ImageSource MainBmp
        {
            // Each read builds a new BitmapImage from the pack URI, so callers never share one
            // instance.
            get { return new BitmapImage(new Uri("pack://application:,,,/Resources/Taltevan/GoProduce.png")); }
        }

        /// <summary>
        /// Returns the icon bitmap for the product.
        /// </summary>
        public ImageSource IconBmp
        {
            get { return new BitmapImage(new Uri("pack://application:,,,/Resources/Taltevan/GoProduceIcon.png")); }
        }
    }
}
