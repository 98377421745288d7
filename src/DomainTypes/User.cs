using System;

namespace EnterpriseCodeGeneration.Example.DomainTypes
{
    /// <summary>
    /// A user of SuperMouseTrap. One property per column of the User table.
    /// </summary>
    public class User
    {
        public Int32 UserId { get; set; }
        public Guid Guid { get; set; }
        public String Name { get; set; }
        public String UserName { get; set; }
        public String Password { get; set; }
        public DateTime DateCreated { get; set; }
        public String CreatedBy { get; set; }
    }
}
