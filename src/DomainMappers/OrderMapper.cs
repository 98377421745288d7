/*
 * Builds one Order from the reader's current row by column name. The base getters convert the two
 * Int32 ids, the Guid, OrderNumber, DateCreated and CreatedBy. Each column name must appear in the
 * result set, or the indexer throws.
 */
using System.Data;
using EnterpriseCodeGeneration.Example.DomainMappers.Base;
using EnterpriseCodeGeneration.Example.DomainTypes;

namespace EnterpriseCodeGeneration.Example.DomainMappers
{
    /// <summary>
    /// Maps a row of the Order table to an Order.
    /// </summary>
    public class OrderMapper : AbstractMapper<Order>
    {
        public override Order MapRow(IDataReader row)
        {
            Order result = new Order();

            result.OrderId = GetInt32(row["OrderId"]);
            result.Guid = GetGuid(row["Guid"]);
            result.CustomerId = GetInt32(row["CustomerId"]);
            result.OrderNumber = GetString(row["OrderNumber"]);
            result.DateCreated = GetDateTime(row["DateCreated"]);
            result.CreatedBy = GetString(row["CreatedBy"]);

            return result;
        }
    }
}
