using System.Collections.Generic;

namespace RenmeTo.Models.Common
{
    /// <summary>
    /// The place itself: its full address and the address parts.
    /// </summary>
    public class GetAddressResult
    {
        public string formatted_address { get; set; }
        public List<AddressComponent> address_components { get; set; } = new List<AddressComponent>();
    }
}
