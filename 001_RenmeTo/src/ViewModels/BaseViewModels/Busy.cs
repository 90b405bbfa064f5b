/*
 * Scope guard that sets a view model's IsBusy true when created and false when disposed, suited to
 * a using block.
 */
using System;

namespace RenmeTo.ViewModels.BaseViewModels
{
    public class Busy : IDisposable
    {
        readonly BaseViewModel _viewModel;
        /// <summary>
        /// This lock belongs to one instance, so it only orders calls on the same Busy object.
        /// </summary>
        readonly object _sync = new object();

        public Busy(BaseViewModel viewModel)
        {
            _viewModel = viewModel;
            lock (_sync)
                _viewModel.IsBusy = true;
        }

        public void Dispose()
        {
            lock (_sync)
                _viewModel.IsBusy = false;
        }
    }
}
