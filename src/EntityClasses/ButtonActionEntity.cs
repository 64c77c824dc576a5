namespace CloudDAL.Adapter54.EntityClasses
{
    /// <summary>
    /// Stored button action, keyed by its serial number, with its customer as a navigation.
    /// </summary>
    public class ButtonActionEntity
    {
        public string ButtonSerialNumber { get; set; }
        public CustomerEntity Customer { get; set; }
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
