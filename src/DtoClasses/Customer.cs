namespace CloudDTO.Client.DtoClasses
{
    /// <summary>
    /// Client object for a customer, keyed by its CustomerId.
    /// </summary>
    public class Customer
    {
        public bool Active { get; set; }
        public int CustomerId { get; set; }
        public string DomainName { get; set; }
        public string MainNumber { get; set; }
        public string Name { get; set; }
        public int? WelcomeSoundFilesId { get; set; }
    }
}
