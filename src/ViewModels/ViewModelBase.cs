/*
 * Gives view models a SetProperty helper that stores a value and raises PropertyChanged only when
 * it differs from the old one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ObraVan.ViewModels
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for the properties they set.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// propertyName defaults to the calling property's name through CallerMemberName; an equal
        /// value returns false, so callers can skip follow-up work.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
