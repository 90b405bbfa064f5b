/*
 * Drives a progress popup whose text and bar are derived from a few numeric settings. Callers fill
 * a view model and pass it to ShowProgress, which binds it to a ProgressBarPopup, awaits ShowPopup
 * and, in auto mode, starts a timer that keeps feeding Progress. Setting Progress computes the bar
 * fraction and the percentage label together, and the step counters rebuild the DisplayStep label.
 * This keeps the derived strings in step with the numbers they come from.
 */
using System;
using RenmeTo.Popups;
using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;

namespace RenmeTo.ViewModels.Popup
{
    public class ProgressBarPopupViewModel : BaseViewModel
    {

        string _Title { get; set; } = string.Empty;
        public string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
                SetPropertyChanged(nameof(Title));
            }
        }

        string _ProgressSufix { get; set; } = "%";
        public string ProgressSufix
        {
            get { return _ProgressSufix; }
            set
            {
                _ProgressSufix = value;
                SetPropertyChanged(nameof(ProgressSufix));
            }
        }

        double _MaxProgress { get; set; } = 100;
        public double MaxProgress
        {
            get { return _MaxProgress; }
            set
            {
                _MaxProgress = value;
                SetPropertyChanged(nameof(MaxProgress));
            }
        }

        int _TotalSteps { get; set; } = 1;
        public int TotalSteps
        {
            get { return _TotalSteps; }
            set
            {
                _TotalSteps = value;
                // Rebuilds the label from the current step. For example, CurrentStep 2 and
                // TotalSteps 3 give "Step 2/3".
                DisplayStep = $"Step {CurrentStep}/{value}";
                SetPropertyChanged(nameof(TotalSteps));
            }
        }

        int _CurrentStep { get; set; } = 1;
        public int CurrentStep
        {
            get { return _CurrentStep; }
            set
            {
                _CurrentStep = value;
                DisplayStep = $"Step {value}/{TotalSteps}";
                SetPropertyChanged(nameof(CurrentStep));
            }
        }

        string _DisplayStep { get; set; } = "Step 1/1";
        public string DisplayStep
        {
            get { return _DisplayStep; }
            set
            {
                _DisplayStep = value;
                SetPropertyChanged(nameof(DisplayStep));
            }
        }

        double _Progress { get; set; }
        public double Progress
        {
            get { return _Progress; }
            set
            {
                // Progress is given in the units of MaxProgress but stored as a 0–1 fraction. With
                // MaxProgress 100, a value of 42.6 stores 0.426 and labels "43%". Zero or negative
                // input stores 0 and labels "0%".
                if (value > 0)
                {
                    _Progress = value / MaxProgress;
                    SetPropertyChanged(nameof(Progress));
                    ProgressInPercentage = Math.Round(value) + ProgressSufix;
                }
                else
                {
                    _Progress = 0;
                    SetPropertyChanged(nameof(Progress));
                    ProgressInPercentage = $"0{ProgressSufix}";
                }
            }
        }

        string _ProgressInPercentage { get; set; } = "0";
        public string ProgressInPercentage
        {
            get { return _ProgressInPercentage; }
            set
            {
                // In auto mode the label is blanked whatever value is passed, so the timer-driven
                // bar shows no number.
                if (IsAutoProgress)
                {
                    _ProgressInPercentage = string.Empty;
                }
                else
                {
                    _ProgressInPercentage = value;

                }
                SetPropertyChanged(nameof(ProgressInPercentage));
            }
        }

        bool _IsAutoProgress { get; set; }
        public bool IsAutoProgress
        {
            get { return _IsAutoProgress; }
            set { _IsAutoProgress = value; 
                SetPropertyChanged(nameof(IsAutoProgress));
            }
        }

        /// <summary>
        /// The auto timer keeps running while this stays true. Setting it to false stops the ticks
        /// at the next callback.
        /// </summary>
        bool _IsProgressRunig { get; set; } = true;
        public bool IsProgressRunig
        {
            get { return _IsProgressRunig; }
            set { _IsProgressRunig = value;
                SetPropertyChanged(nameof(IsProgressRunig));
            }
        }

        public ProgressBarPopupViewModel() {}

        public static async void ShowProgress(ProgressBarPopupViewModel viewModel)
        {
            var popUp = new ProgressBarPopup()
            {
                BindingContext = viewModel
            };

            await ShowPopup(popUp, false, true);

            // IsAutoProgress is read only once, after the popup is shown, so it must be set before
            // ShowProgress is called.
            if (viewModel.IsAutoProgress)
            {
                double i = 0;

                Device.StartTimer(TimeSpan.FromSeconds(0.1), () =>
                {
                    // Each 0.1 s tick adds 0.1. With MaxProgress 100 the bar grows by 0.001 per
                    // tick, and after about 1000 ticks i reaches 100 and the bar starts again from
                    // 0.
                    i = i + 0.1;
                    viewModel.Progress = i;

                    if (i >= 100)
                    {
                        i = 0;
                    }

                    return viewModel.IsProgressRunig;
                });
            }
        }
    }
}
