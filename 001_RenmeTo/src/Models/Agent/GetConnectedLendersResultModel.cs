using System.Collections.ObjectModel;
using RenmeTo.Models.Users;

namespace RenmeTo.Models.Agent
{
    /// <summary>
    /// Reply listing the connected agents or lenders. Message is shown when Result is false.
    /// </summary>
    public class GetConnectedLendersResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public ObservableCollection<UserModel> Data { get; set; }
    }
}
