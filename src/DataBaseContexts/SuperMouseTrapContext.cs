/*
 * Holds the constructor and the Customer operations of the context. The connection string goes to
 * AbstractContext, and every method here then runs a dbo.Customer stored procedure through
 * SuperMouseTrapDb. Insert converts the procedure's scalar to Int32, Select and Find turn the
 * reader into Customer objects through CustomerMapper, and Update and Delete return the
 * ExecuteNonQuery integer. Commands are created per call and disposed at the end of each using
 * block.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using EnterpriseCodeGeneration.Example.DataBaseContexts.Base;
using EnterpriseCodeGeneration.Example.DomainMappers;
using EnterpriseCodeGeneration.Example.DomainTypes;

namespace EnterpriseCodeGeneration.Example.DataBaseContexts
{
    internal partial class SuperMouseTrapContext : AbstractContext
    {
        /// <summary>
        /// Public, though the class is internal, so only code in the same assembly can construct
        /// it. The connection string is forwarded to AbstractContext's constructor unchanged.
        /// </summary>
        public SuperMouseTrapContext(String connectionString) : base(connectionString) { }

        internal Int32 CustomerInsert(Guid guid, String name, String phone)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.CustomerInsert"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Name", System.Data.DbType.StringFixedLength, name);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Phone", System.Data.DbType.StringFixedLength, phone);

                // Convert.ToInt32 produces the result: a null scalar gives 0, DBNull throws
                // InvalidCastException, and 3.0m gives 3.
                Int32 result = Convert.ToInt32(SuperMouseTrapDb.ExecuteScalar(storedProc));

                return result;
            }
        }

        internal Customer CustomerSelect(Int32 customerId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.CustomerSelect"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@CustomerId", System.Data.DbType.Int32, customerId);

                // CustomerMapper.MapOne builds one Customer from the open reader, and this method
                // does not close it.
                Customer result = new CustomerMapper().MapOne(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        /// <summary>
        /// Every filter may be null and is passed through as given. Name and Phone go as
        /// StringFixedLength, as in Insert and Update.
        /// </summary>
        internal List<Customer> CustomerFind(Nullable<Int32> customerId, Nullable<Guid> guid, String name, String phone)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.CustomerFind"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@CustomerId", System.Data.DbType.Int32, customerId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Name", System.Data.DbType.StringFixedLength, name);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Phone", System.Data.DbType.StringFixedLength, phone);

                List<Customer> result = new CustomerMapper().MapAll(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        internal Int32 CustomerUpdate(Int32 customerId, Guid guid, String name, String phone)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.CustomerUpdate"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@CustomerId", System.Data.DbType.Int32, customerId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Name", System.Data.DbType.StringFixedLength, name);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Phone", System.Data.DbType.StringFixedLength, phone);

                // customerId selects the row, and guid, name and phone are all sent. The
                // ExecuteNonQuery integer is returned unchanged.
                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }

        internal Int32 CustomerDelete(Int32 customerId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.CustomerDelete"))
            {
                // Only customerId is sent, and the returned integer is not checked here.
                SuperMouseTrapDb.AddInParameter(storedProc, "@CustomerId", System.Data.DbType.Int32, customerId);

                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }
    }
}
