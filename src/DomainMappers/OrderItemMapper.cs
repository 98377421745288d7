/*
 * Builds one OrderItem from the reader's current row, reading its six columns by name and
 * converting each through the base class's getters, with Price read as Decimal. The reader is not
 * advanced, so the caller must already have positioned it on a row.
 */
using System.Data;
using EnterpriseCodeGeneration.Example.DomainMappers.Base;
using EnterpriseCodeGeneration.Example.DomainTypes;

namespace EnterpriseCodeGeneration.Example.DomainMappers
{
    /// <summary>
    /// Maps a row of the OrderItem table to an OrderItem.
    /// </summary>
    public class OrderItemMapper : AbstractMapper<OrderItem>
    {
        public override OrderItem MapRow(IDataReader row)
        {
            OrderItem result = new OrderItem();

            result.OrderItemId = GetInt32(row["OrderItemId"]);
            result.Guid = GetGuid(row["Guid"]);
            result.OrderId = GetInt32(row["OrderId"]);
            result.Price = GetDecimal(row["Price"]);
            result.DateCreated = GetDateTime(row["DateCreated"]);
            result.CreatedBy = GetString(row["CreatedBy"]);

            return result;
        }
    }
}
