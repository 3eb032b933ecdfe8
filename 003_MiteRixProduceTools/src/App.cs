using System;
using System.Windows;
using MiteRixProduceTools.Plugins;
using ZaldeLio;

namespace MiteRixProduceTools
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
            app.Run(new ZaldeLioMainVw { DataContext = new ZaldeLioMainVm(new MiteRixProducePluginsFactoryMo(), new MiteRixProduceImageProvider()) });
        }
    }
}
