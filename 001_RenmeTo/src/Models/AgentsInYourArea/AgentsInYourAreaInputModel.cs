namespace RenmeTo.Models.AgentsInYourArea
{
    /// <summary>
    /// Request body searching agents or lenders near the phone: UserTypeID is the type wanted
    /// (1 agent, 2 lender), First/Second are the corners of the visible map, DateTime is the local
    /// time as "yyyy-MM-dd HH:mm:ss". UserId is empty when nobody is signed in.
    /// </summary>
    public class AgentsInYourAreaInputModel
    {
        public AgentsInYourAreaInputModel()
        {
        }

        public string UserId { get; set; }
        public int UserTypeID { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double FirstLatitude { get; set; }
        public double FirstLongitude { get; set; }
        public double SecondLatitude { get; set; }
        public double SecondLongitude { get; set; }
        public string DateTime { get; set; }
    }
}
