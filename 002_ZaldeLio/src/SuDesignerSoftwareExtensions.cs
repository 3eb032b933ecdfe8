/*
 * Maps each designer software enum value to its localized display name from the resources,
 * returning an empty string for any other value.
 */
using ZaldeLio.Properties;

namespace ZaldeLio
{
    internal static class SuDesignerSoftwareExtensions
    {
        public static string GetName(this SuDesignerSoftware eSoftware)
        {
            if (eSoftware == SuDesignerSoftware.AdobeIllustrator)
            {
                return Resources.Ai;
            }
            if (eSoftware == SuDesignerSoftware.CorelDRAW)
            {
                return Resources.CorelDraw;
            }
            if (eSoftware == SuDesignerSoftware.Inkscape)
            {
                return Resources.Inkscape;
            }
            return string.Empty;
        }
    }
}
