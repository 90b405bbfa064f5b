namespace RenmeTo.Models.Agent
{
    /// <summary>
    /// Text and images written on a tour's videos: the address, beds and baths, and the agent's
    /// photo and company logo as base64 (empty means the default picture).
    /// </summary>
    public class WatermarkModel
    {
        public WatermarkModel()
        {
        }

        public string Address { get; set; }
        public int Bed { get; set; }
        public int Bath { get; set; }
        public string userProfileBase64 { get; set; }
        public string CompanyLogoBase64 { get; set; }
    }
}
