/*
 * View model for a popup that shows an agent's picture, name, address and phone, with two buttons
 * whose labels start as "Call Agent" and "Text Agent". Each property setter raises a change
 * notification so the popup's bindings update. A tap runs CallorTextTappedCommand with the
 * button's command parameter, and that string is handed to whatever handler was assigned to
 * ConfirmResult. The view model does not place a call or send a text itself; the handler decides
 * what to do with the string.
 */
using System;
using System.Windows.Input;
using RenmeTo.ViewModels.BaseViewModels;
using Xamarin.Forms;

namespace RenmeTo.Popup
{
    public class CallorTextAgentPopupViewModel : BaseViewModel
    {
        /// <summary>
        /// These backing values give the default button labels. Assigning CallAgentorLender or
        /// TextAgentorLender replaces a label and notifies the binding.
        /// </summary>
        private string _CallAgentorLender { get; set; } = "Call Agent";
		private string _TextAgentorLender { get; set; } = "Text Agent";

        #region Constructor
        public CallorTextAgentPopupViewModel()
		{
		}
        #endregion

        #region Properties
        private string _AgentPic{ get; set; }
        public string AgentPic
        {
            get { return _AgentPic; }
            set
            {
                _AgentPic = value;
                SetPropertyChanged(nameof(AgentPic));
            }
        }
        private string _AgentAddress{ get; set; }
        public string AgentAddress
        {
            get { return _AgentAddress; }
            set
            {
                _AgentAddress = value;
                SetPropertyChanged(nameof(AgentAddress));
            }
        }
        private string _AgentPhone { get; set; }
        public string AgentPhone
        {
            get { return _AgentPhone; }
            set
            {
                _AgentPhone = value;
                SetPropertyChanged(nameof(AgentPhone));
            }
        }
        private string _AgentName { get; set; }
        public string AgentName
        {
            get { return _AgentName; }
            set
            {
                _AgentName = value;
                SetPropertyChanged(nameof(AgentName));
            }
        }
        public string CallAgentorLender
        {
            get { return _CallAgentorLender; }
            set
            {
                _CallAgentorLender = value;
                SetPropertyChanged(nameof(CallAgentorLender));
            }
        }
        public string TextAgentorLender
        {
            get { return _TextAgentorLender; }
            set
            {
                _TextAgentorLender = value;
                SetPropertyChanged(nameof(TextAgentorLender));
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// This is a public delegate field, not an event, so assigning it replaces any earlier
        /// handler. It must be set before a tap, because CallorTextAgent invokes it without a null
        /// check and would throw NullReferenceException.
        /// </summary>
        public EventHandler<string> ConfirmResult;
        #endregion

        #region Commands
        /// <summary>
        /// Each read of the getter builds a new Command that wraps CallorTextAgent.
        /// </summary>
        public ICommand CallorTextTappedCommand { get { return new Command<string>(CallorTextAgent); } }
        private void CallorTextAgent(string view)
        {
            // The string passed on is whatever the tapped control binds as CommandParameter, so
            // the handler tells the call button from the text button by that value alone.
            ConfirmResult.Invoke(this, view);
        }
        #endregion

    }
}
