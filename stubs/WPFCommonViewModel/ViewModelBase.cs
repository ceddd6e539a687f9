// Stand-in for WPFCommonViewModel's ViewModelBase as 041 uses it: INotifyPropertyChanged with SetProperty,
// which stores the value and raises PropertyChanged when it changed.
using System.Collections.Generic;
using System.ComponentModel;

namespace WPFCommonViewModel.ViewModel
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
