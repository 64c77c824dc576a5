/*
 * Client copy of a user that matches UserEntity property for property in name and type, which lets
 * the test helper compare the two.
 */
namespace CloudDTO.Client.DtoClasses
{
    /// <summary>
    /// Client object for a user, keyed by its UserId.
    /// </summary>
    public class User
    {
        public int CustomerId { get; set; }
        public bool DiversionEnabled { get; set; }
        public string Email { get; set; }
        public bool Enabled { get; set; }
        public bool ExDirectory { get; set; }
        public string Extension { get; set; }
        public string Firstname { get; set; }
        public string InfoDepartment { get; set; }
        public string InfoOther { get; set; }
        public string InfoTitle { get; set; }
        public string Lastname { get; set; }
        public bool MobileEnabled { get; set; }
        public string MobileNumber { get; set; }
        /// <summary>
        /// The key: the tests pick users by it and expect an update to leave it unchanged.
        /// </summary>
        public int UserId { get; set; }
    }
}
