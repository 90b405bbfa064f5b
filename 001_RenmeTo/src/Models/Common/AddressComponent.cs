using System.Collections.Generic;

namespace RenmeTo.Models.Common
{
    /// <summary>
    /// One address part; its first type ("route", "postal_code", ...) says which part it is.
    /// </summary>
    public class AddressComponent
    {
        public string long_name { get; set; }
        public List<string> types { get; set; } = new List<string>();
    }
}
