namespace CloudDTO.Client.DtoClasses.ButtonActionTypes.CustomerTypes
{
    /// <summary>
    /// The server of a button action's customer.
    /// </summary>
    public class Server
    {
        public string Ipaddress { get; set; }
    }
}
