using System;

namespace EnterpriseCodeGeneration.Example.DomainTypes
{
    /// <summary>
    /// An item of an order. One property per column of the OrderItem table.
    /// </summary>
    public class OrderItem
    {
        public Int32 OrderItemId { get; set; }
        public Guid Guid { get; set; }
        public Int32 OrderId { get; set; }
        public Decimal Price { get; set; }
        public DateTime DateCreated { get; set; }
        public String CreatedBy { get; set; }
    }
}
