/*
 * View model that runs the installation on a worker thread and reports progress as text. Install
 * starts a thread that sets IsBusy, clears the log and fetches the plugin set. It then handles
 * Illustrator, CorelDRAW and Inkscape in that order. For each version it detects, it checks
 * support and tries plugins with icons, then palettes, appending a line per step. Every change to
 * LogStr and IsBusy is run on the UI dispatcher and raises its property change, which the window
 * uses to scroll the report and requery its commands.
 */
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using ZaldeLio.Helper_classes;
using ZaldeLio.Plugins;
using ZaldeLio.Properties;

namespace ZaldeLio
{
    public class ZaldeLioMainVm : SuObservableObject
    {
        /// <summary>
        /// Selects which detection routine installPlugins runs and which name goes into the log.
        /// </summary>
        private enum PluginType : int
        {
            Ai      = 0,
            Corel   = 1,
            Inkscape = 2
        }

        /// <summary>
        /// Captured from Application.Current in the constructor, so an Application must exist when
        /// the view model is built; every log and busy update runs through it.
        /// </summary>
        private readonly Dispatcher _dptch;
        private bool _bIsBusy;
        private readonly ISuDesignerSoftwarePluginsFactoryMo _pluginsFactory;
        private readonly IMiteRixSuiteBitmapProvider _bitmapProvider;

        private void ClearLog()
        {
            // Invoke is synchronous: the worker thread waits until the UI thread has cleared the
            // log and raised the change.
            _dptch.Invoke(() =>
                          {
                              LogStr = string.Empty;
                              RaisePropertyChanged("LogStr");
                          });
        }

        private void AddLineToLog(string strLine)
        {
            _dptch.Invoke(() =>
                          {
                              // Each line ends with a newline, and raising LogStr on the UI thread
                              // lets the view scroll to the end.
                              LogStr += strLine + "\n";
                              RaisePropertyChanged("LogStr");
                          });
        }

        public ZaldeLioMainVm(ISuDesignerSoftwarePluginsFactoryMo pluginsFactory, IMiteRixSuiteBitmapProvider bitmapProvider)
        {
            LogStr          = string.Empty;
            _dptch          = Application.Current.Dispatcher;
            _bIsBusy        = false;
            _pluginsFactory = pluginsFactory;
            _bitmapProvider = bitmapProvider;
        }

        public bool IsBusy
        {
            get { return _bIsBusy; }
            // Setting from the worker blocks until the UI thread has stored the value and raised
            // IsBusy.
            set
            {
                _dptch.Invoke(() =>
                              {
                                  _bIsBusy = value;
                                  RaisePropertyChanged("IsBusy");
                              });
            }
        }

        public string LogStr { get; private set; }

        public ImageSource MainBmp
        {
            get { return _bitmapProvider.MainBmp; }
        }

        public ImageSource IconBmp
        {
            get { return _bitmapProvider.IconBmp; }
        }

        /// <summary>
        /// Install itself does not check this; the view calls it before starting.
        /// </summary>
        public bool CanInstall()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Detects the installations of one program and logs the lookup. Then, for each version
        /// found, it tries plugins with icons and then palettes, logging the outcome of each
        /// attempt.
        /// </summary>
        private void installPlugins(SuDesignerSoftwarePluginsMo availablePlugins, PluginType pluginType)
        {
            System.Collections.Generic.List<SuDesignerSoftwareVersionMo> lstVersions;
            switch (pluginType)
            {
                case PluginType.Ai:
                    AddLineToLog(string.Format(Resources.Log_LookingForInstallations, Resources.Ai));
                    AddLineToLog(" ");
                    lstVersions = SuAiVersionMo.GetInstalledAiVersions();
                    break;
                case PluginType.Corel:
                    AddLineToLog(string.Format(Resources.Log_LookingForInstallations, Resources.CorelDraw));
                    AddLineToLog(" ");
                    lstVersions = SuCorelVersionMo.GetInstalledCorelVersions();
                    break;
                case PluginType.Inkscape:
                    AddLineToLog(string.Format(Resources.Log_LookingForInstallations, Resources.Inkscape));
                    AddLineToLog(" ");
                    lstVersions = SuInkscapeVersionMo.GetInstalledInkscapeVersions();
                    break;
                default:
                    return;
            }

            foreach (SuDesignerSoftwareVersionMo moVersion in lstVersions)
            {
                // A version the plugin set does not support gets one error line and no install
                // attempt.
                if (!availablePlugins.SupportsVersion(moVersion))
                {
                    AddLineToLog(string.Format(Resources.Error_VersionNotSupported, moVersion.SoftwareName, moVersion.VersionStrWith32Or64));
                    continue;
                }
                // Pass 0 installs plugins and icons, and pass 1 installs palettes. A pass the
                // installer reports as not needed logs nothing.
                for (int i = 0; i < 2; i++)
                {
                    ZaldeLioFiles eFile = i == 0 ? ZaldeLioFiles.PluginsAndIcons : ZaldeLioFiles.Palettes;
                    bool bPalettes            = i > 0;
                    // A fresh installer per pass fetches the plugin set from the factory again,
                    // separately from availablePlugins.
                    SuFileInstallerMo moFileInstaller = new SuFileInstallerMo(_pluginsFactory);
                    if (!moFileInstaller.IsInstallFilesForVersionNeeded(moVersion, eFile))
                    {
                        continue;
                    }
                    AddLineToLog(string.Format(bPalettes ? Resources.Log_InstallingPalettes : Resources.Log_InstallingPlugin, moVersion.SoftwareName, moVersion.VersionStrWith32Or64));
                    string strError;
                    // A failure is logged with the installer's message and does not stop the
                    // remaining passes or versions.
                    if (!moFileInstaller.InstallFilesForVersion(moVersion, eFile, out strError))
                    {
                        AddLineToLog(Resources.Log_InstallFailed + ": " + strError);
                    }
                    else
                    {
                        AddLineToLog(Resources.Log_Installed);
                    }
                }
                // Separates versions with a blank line but adds none after the last one; Last()
                // returns the same object, so the reference comparison identifies the final entry.
                if (moVersion != lstVersions.Last())
                {
                    AddLineToLog(" ");
                }
            }
            // Ends each program's section with a blank line, also when no versions were found.
            AddLineToLog(" ");
        }

        public void Install()
        {
            // The whole run happens off the UI thread, and IsBusy goes back to false after the
            // Inkscape pass.
            Thread t = new Thread(() =>
                                  {
                                      IsBusy = true;
                                      ClearLog();
                                      var availablePlugins = _pluginsFactory.GetAvailablePlugins();
                                      installPlugins(availablePlugins, PluginType.Ai);
                                      installPlugins(availablePlugins, PluginType.Corel);
                                      installPlugins(availablePlugins, PluginType.Inkscape);
                                      IsBusy = false;
                                  });
            // A thread created this way is a foreground thread, so the process keeps running until
            // the installation finishes.
            t.Start();
        }
    }
}
