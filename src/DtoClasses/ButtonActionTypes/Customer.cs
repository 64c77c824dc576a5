using CloudDTO.Client.DtoClasses.ButtonActionTypes.CustomerTypes;

namespace CloudDTO.Client.DtoClasses.ButtonActionTypes
{
    /// <summary>
    /// The part of a button action's customer that a client sees.
    /// </summary>
    public class Customer
    {
        public string DomainName { get; set; }
        public Server Server { get; set; }
    }
}
