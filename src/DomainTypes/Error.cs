using System;

namespace EnterpriseCodeGeneration.Example.DomainTypes
{
    /// <summary>
    /// An error logged in SuperMouseTrap. One property per column of the Error table.
    /// </summary>
    public class Error
    {
        public Int32 ErrorId { get; set; }
        public Guid Guid { get; set; }
        public DateTime Date { get; set; }
        public String Description { get; set; }
    }
}
