namespace CloudDAL.Adapter54.EntityClasses
{
    /// <summary>
    /// Stored customer, keyed by its CustomerId, with its server as a navigation.
    /// </summary>
    public class CustomerEntity
    {
        public bool Active { get; set; }
        public int CustomerId { get; set; }
        public string DomainName { get; set; }
        public string MainNumber { get; set; }
        public string Name { get; set; }
        public ServerEntity Server { get; set; }
        public int? WelcomeSoundFilesId { get; set; }
    }
}
