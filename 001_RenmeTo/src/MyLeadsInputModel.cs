/*
 * Pairs an input that holds one agent ID with a result wrapper whose Data is an
 * ObservableCollection of UserModel items, alongside a success flag, a message, an email-exists
 * flag, a record count and a GetRecords flag.
 */
using System.Collections.ObjectModel;

namespace RenmeTo
{
    public class MyLeadsInputModel
    {
        public MyLeadsInputModel()
        {
        }
        
        public string AgentID { get; set; }
    }

    public class MyLeadsResultModel
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public bool IsEmailExists { get; set; }

        public ObservableCollection<Models.Users.UserModel> Data { get; set; }


        public int RecordCount { get; set; }

        public bool GetRecords { get; set; }
    }
}
