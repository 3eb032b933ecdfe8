/*
 * Names two file groups: plugins with icons, and palettes.
 */
namespace ZaldeLio
{
    enum ZaldeLioFiles
    {
        PluginsAndIcons,
        Palettes
    }
}
