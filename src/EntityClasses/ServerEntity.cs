namespace CloudDAL.Adapter54.EntityClasses
{
    /// <summary>
    /// Stored server that customers are hosted on.
    /// </summary>
    public class ServerEntity
    {
        public string Ipaddress { get; set; }
    }
}
