using System.ComponentModel;

namespace AppControls
{
   /// <summary>
   /// Base of the settings classes: raises PropertyChanged for the name a setter passes.
   /// </summary>
   public class SettingBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
