/*
 * View model behind the about window, holding two commands (one for the EULA dialog, one for the
 * licenses dialog) and an environment tag. The UI factory fills in all three when it creates the
 * dialog, and each setter passes its property name to the base class's SetProperty.
 */
using System.Windows.Input;
using WPFCommonViewModel.ViewModel;

namespace RelayRecorder
{
    public class AboutWindowViewModel : ViewModelBase
    {
        private ICommand _showEULACommand;
        private ICommand _showLicenseCommand;
        private string _environment;

        public ICommand ShowEULACommand
        {
            get { return _showEULACommand; }
            set { SetProperty(ref _showEULACommand, value, nameof(ShowEULACommand)); }
        }

        public ICommand ShowLicenseCommand
        {
            get { return _showLicenseCommand; }
            set { SetProperty(ref _showLicenseCommand, value, nameof(ShowLicenseCommand)); }
        }

        public string Environment
        {
            get { return _environment; }
            set { SetProperty(ref _environment, value, nameof(Environment)); }
        }
    }
}
