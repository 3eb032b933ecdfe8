/*
 * Window code-behind that connects to the install view model. When the data context becomes one,
 * it subscribes to its property changes and starts the install on load. It scrolls the report to
 * the end on each log change and requeries commands when IsBusy changes, so Ok, which closes the
 * window, is enabled only after the run.
 */
using System.Windows;
using System.Windows.Input;

namespace ZaldeLio
{
    public partial class ZaldeLioMainVw : Window
    {
        private ZaldeLioMainVm _vm;

        private void Ok_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disabled while no view model is set or an install is running.
            e.CanExecute = _vm != null && !_vm.IsBusy;
        }

        private void Ok_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        private void OwnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _vm = DataContext as ZaldeLioMainVm;
            if (_vm == null)
            {
                return;
            }
            _vm.PropertyChanged += PropertyChanged_Vm;
        }

        private void OwnLoaded(object sender, RoutedEventArgs e)
        {
            // Starts the install only when a view model is attached and not busy.
            if (_vm == null || !_vm.CanInstall())
            {
                return;
            }
            _vm.Install();
        }

        private void OwnUnloaded(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                return;
            }

            _vm.PropertyChanged -= PropertyChanged_Vm;
        }

        /// <summary>
        /// Raised from inside the dispatcher Invoke, so it runs on the UI thread and may touch
        /// tbReport directly.
        /// </summary>
        private void PropertyChanged_Vm(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "LogStr")
            {
                tbReport.ScrollToEnd();
            }
            else if (e.PropertyName == "IsBusy")
            {
                // Forces CanExecute to run again, which re-enables Ok once IsBusy is false.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public ZaldeLioMainVw()
        {
            _vm = null;
            InitializeComponent();
        }
    }
}
