/*
 * Backs a popup that lists users in AgentsList and offers a text action and a call action for each
 * row. The bound commands receive the tapped UserModel. Texting goes through SendSMSToAgent with
 * the user's Mobile number and an empty second argument. Calling resolves the platform IApp
 * service through DependencyService and dials the same number.
 */
using RenmeTo.Helpers;
using RenmeTo.Models.Users;
using RenmeTo.ViewModels.BaseViewModels;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace RenmeTo.Popup
{
    public class AgentsListPopupViewModel : BaseViewModel
    {
        public AgentsListPopupViewModel() { }

        ObservableCollection<UserModel> _AgentsList { get; set; } = new ObservableCollection<UserModel>();

        /// <summary>
        /// Replacing the whole collection raises a change notification so the list rebinds, while
        /// adding or removing items is reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<UserModel> AgentsList { get { return _AgentsList; } set { _AgentsList = value; SetPropertyChanged("AgentsList"); } }

        #region send text to Agent/Lender

        /// <summary>
        /// The getter builds a new Command on each read, and the handler gets the row's UserModel
        /// as the command parameter.
        /// </summary>
        public ICommand TextLender_ClickCommand => new Command<UserModel>(btnTextLender_Click);

        private void btnTextLender_Click(UserModel userModel)
        {
            // The null-conditional keeps a null TextAgentorLender from throwing; a null then
            // compares unequal and takes the else branch.
            if(userModel.TextAgentorLender?.ToLower() == "text agent")
            {
                SendSMSToAgent(userModel.Mobile, "");
            }
            else
            {
                SendSMSToAgent(userModel.Mobile, "");
            }
        }

        #endregion send text to Agent/Lender

        #region call Agent/Lender

        public ICommand CallLender_ClickCommand => new Command<UserModel>(btnCallLender_Click);

        private void btnCallLender_Click(UserModel userModel)
        {
            try
            {
                // DependencyService.Get returns the implementation registered by the platform
                // project, and Mobile is passed to Dial exactly as stored.
                DependencyService.Get<IApp>().Dial(userModel.Mobile);
            }
            catch (Exception e)
            {

            }
        }

        #endregion call Agent/Lender
    }
}
