using System;

namespace EnterpriseCodeGeneration.Example.DomainTypes
{
    /// <summary>
    /// An entry in a user's history. One property per column of the UserHistory table.
    /// </summary>
    public class UserHistory
    {
        public Int32 UserHistoryId { get; set; }
        public Guid Guid { get; set; }
        public Int32 UserId { get; set; }
        public String Description { get; set; }
    }
}
