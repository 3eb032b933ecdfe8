/*
 * Lists the supported design programs and the bitness a plugin can target.
 */
namespace ZaldeLio
{
    public enum SuDesignerSoftware
    {
        CorelDRAW,
        AdobeIllustrator,
        Inkscape
    }

    public enum SuDesignerSoftwareBitness
    {
        TYPE_32bit,
        TYPE_64bit,
        TYPE_indifferent
    }
}
