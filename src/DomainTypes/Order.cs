using System;

namespace EnterpriseCodeGeneration.Example.DomainTypes
{
    /// <summary>
    /// An order placed by a customer. One property per column of the Order table.
    /// </summary>
    public class Order
    {
        public Int32 OrderId { get; set; }
        public Guid Guid { get; set; }
        public Int32 CustomerId { get; set; }
        public String OrderNumber { get; set; }
        public DateTime DateCreated { get; set; }
        public String CreatedBy { get; set; }
    }
}
