/*
 * Builds one Customer from the reader's current row, reading CustomerId, Guid, Name and Phone by
 * column name through the base class's typed getters. It never calls Read, so the caller positions
 * the reader.
 */
using System.Data;
using EnterpriseCodeGeneration.Example.DomainMappers.Base;
using EnterpriseCodeGeneration.Example.DomainTypes;

namespace EnterpriseCodeGeneration.Example.DomainMappers
{
    /// <summary>
    /// Maps a row of the Customer table to a Customer.
    /// </summary>
    public class CustomerMapper : AbstractMapper<Customer>
    {
        public override Customer MapRow(IDataReader row)
        {
            Customer result = new Customer();

            result.CustomerId = GetInt32(row["CustomerId"]);
            result.Guid = GetGuid(row["Guid"]);
            result.Name = GetString(row["Name"]);
            result.Phone = GetString(row["Phone"]);

            return result;
        }
    }
}
