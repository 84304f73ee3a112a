namespace Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Base of the installer's view models: property change notification, and disposal (the
    /// components are created in using blocks; a wizard is disposed when its window closes).
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
