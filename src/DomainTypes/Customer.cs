using System;

namespace EnterpriseCodeGeneration.Example.DomainTypes
{
    /// <summary>
    /// A customer of SuperMouseTrap. One property per column of the Customer table.
    /// </summary>
    public class Customer
    {
        public Int32 CustomerId { get; set; }
        public Guid Guid { get; set; }
        public String Name { get; set; }
        public String Phone { get; set; }
    }
}
