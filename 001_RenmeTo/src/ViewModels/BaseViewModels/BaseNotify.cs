using System.ComponentModel;

namespace RenmeTo.ViewModels.BaseViewModels
{
    /// <summary>
    /// A model that remembers it was changed; System.ComponentModel.BaseNotify.SetProperty marks it.
    /// </summary>
    public interface IDirty
    {
        bool IsDirty { get; set; }
    }

    /// <summary>
    /// Base of the view models and the bound models: raises PropertyChanged for a named property.
    /// </summary>
    public class BaseNotify : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void SetPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
