/*
 * Stores a new property value, marks an IDirty sender dirty, then raises PropertyChanged,
 * returning whether the value changed.
 */
namespace System.ComponentModel
{
	using RenmeTo.ViewModels.BaseViewModels;

	public static class BaseNotify
	{
		public static bool SetProperty<T> (this PropertyChangedEventHandler handler, object sender, ref T currentValue, T newValue, [Runtime.CompilerServices.CallerMemberName] string propertyName = "")
		{
			// Equal values leave everything untouched and return false.
			if (Collections.Generic.EqualityComparer<T>.Default.Equals(currentValue, newValue))
				return false;

			currentValue = newValue;

			var model = sender as IDirty;
			if (model != null)
				model.IsDirty = true;

			// Without subscribers the change still counts, so return true.
			if (handler == null)
				return true;

			handler(sender, new PropertyChangedEventArgs(propertyName));
			return true;
		}
	}
}
