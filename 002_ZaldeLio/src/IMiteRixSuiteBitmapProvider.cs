/*
 * Exposes a read-only main image and icon image as WPF sources.
 */
using System.Windows.Media;

namespace ZaldeLio
{
    public interface IMiteRixSuiteBitmapProvider
    {
        ImageSource MainBmp { get; }
        ImageSource IconBmp { get; }
    }
}
