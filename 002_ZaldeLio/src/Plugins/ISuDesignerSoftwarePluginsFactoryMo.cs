/*
 * Lets callers get the plugin collection without knowing how it is built.
 */
namespace ZaldeLio.Plugins
{
    public interface ISuDesignerSoftwarePluginsFactoryMo
    {
        SuDesignerSoftwarePluginsMo GetAvailablePlugins();
    }
}
