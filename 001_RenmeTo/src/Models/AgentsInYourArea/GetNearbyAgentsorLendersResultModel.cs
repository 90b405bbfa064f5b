using System.Collections.ObjectModel;
using RenmeTo.Models.Users;

namespace RenmeTo.Models.AgentsInYourArea
{
    /// <summary>
    /// Reply listing nearby agents or lenders with their current coordinates; IsSelected marks
    /// the ones connected to the caller. Message is shown when Result is false.
    /// </summary>
    public class GetNearbyAgentsorLendersResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public ObservableCollection<UserModel> Data { get; set; }
    }
}
