using System;
using System.Windows;
using MiteRixSignTools.Plugins;
using ZaldeLio;

namespace MiteRixSignTools
{
    /// <summary>
    /// Starts the installer window with this product's plugin list and images.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            // The application comes first: the view model takes its dispatcher.
            App app = new App();
            app.Run(new ZaldeLioMainVw { DataContext = new ZaldeLioMainVm(new MiteRixSignPluginsFactoryMo(), new MiteRixSignImageProvider()) });
        }
    }
}
