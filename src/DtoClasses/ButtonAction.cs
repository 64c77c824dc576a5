namespace CloudDTO.Client.DtoClasses
{
    /// <summary>
    /// Client object for a button's configured actions, keyed by its serial number.
    /// </summary>
    public class ButtonAction
    {
        public string ButtonSerialNumber { get; set; }
        public ButtonActionTypes.Customer Customer { get; set; }
        public int CustomerId { get; set; }
        public string Description { get; set; }
        public string Endpoint { get; set; }
        public string OnClick { get; set; }
        public string OnDoubleClick { get; set; }
        public string OnHold { get; set; }
        public bool SendAlert { get; set; }
        public string SendAlertTo { get; set; }
        public int SilenceTimeout { get; set; }
    }
}
