/*
 * Maps Order rows onto five stored procedures, each reached through SuperMouseTrapDb with a
 * command that lives only inside its using block. Insert turns the procedure's scalar into an
 * Int32. Select and Find turn the returned reader into one Order or a List of them through
 * OrderMapper. Update and Delete pass back the integer from ExecuteNonQuery. Update sends every
 * value Insert sends plus orderId, so none of those fields is optional on update.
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
        /// customerId is forwarded as a plain Int32, with no check here that it refers to an
        /// existing customer. The scalar is converted by Convert.ToInt32, so a null result becomes
        /// 0 and 7.0m becomes 7.
        /// </summary>
        internal Int32 OrderInsert(Guid guid, Int32 customerId, String orderNumber, DateTime dateCreated, String createdBy)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.OrderInsert"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@CustomerId", System.Data.DbType.Int32, customerId);
                // OrderNumber and CreatedBy go as StringFixedLength here and in Find and Update.
                // Keep the three methods aligned when the DbType changes.
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderNumber", System.Data.DbType.StringFixedLength, orderNumber);
                SuperMouseTrapDb.AddInParameter(storedProc, "@DateCreated", System.Data.DbType.DateTime, dateCreated);
                SuperMouseTrapDb.AddInParameter(storedProc, "@CreatedBy", System.Data.DbType.StringFixedLength, createdBy);

                Int32 result = Convert.ToInt32(SuperMouseTrapDb.ExecuteScalar(storedProc));

                return result;
            }
        }

        internal Order OrderSelect(Int32 orderId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.OrderSelect"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderId", System.Data.DbType.Int32, orderId);

                // OrderMapper.MapOne builds the single Order from the open reader, which this
                // method leaves unclosed.
                Order result = new OrderMapper().MapOne(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        /// <summary>
        /// All six filters may be null, and null arguments are passed through as parameter values.
        /// The arguments are alphabetical by field rather than in Insert's order, so positional
        /// callers must follow this order.
        /// </summary>
        internal List<Order> OrderFind(String createdBy, Nullable<Int32> customerId, Nullable<DateTime> dateCreated, Nullable<Guid> guid, Nullable<Int32> orderId, String orderNumber)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.OrderFind"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@CreatedBy", System.Data.DbType.StringFixedLength, createdBy);
                SuperMouseTrapDb.AddInParameter(storedProc, "@CustomerId", System.Data.DbType.Int32, customerId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@DateCreated", System.Data.DbType.DateTime, dateCreated);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderId", System.Data.DbType.Int32, orderId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderNumber", System.Data.DbType.StringFixedLength, orderNumber);

                List<Order> result = new OrderMapper().MapAll(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        internal Int32 OrderUpdate(Int32 orderId, Guid guid, Int32 customerId, String orderNumber, DateTime dateCreated, String createdBy)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.OrderUpdate"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderId", System.Data.DbType.Int32, orderId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@CustomerId", System.Data.DbType.Int32, customerId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderNumber", System.Data.DbType.StringFixedLength, orderNumber);
                SuperMouseTrapDb.AddInParameter(storedProc, "@DateCreated", System.Data.DbType.DateTime, dateCreated);
                SuperMouseTrapDb.AddInParameter(storedProc, "@CreatedBy", System.Data.DbType.StringFixedLength, createdBy);

                // orderId picks the target and all five other values are sent. The integer from
                // ExecuteNonQuery is returned as is.
                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }

        internal Int32 OrderDelete(Int32 orderId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.OrderDelete"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderId", System.Data.DbType.Int32, orderId);

                // Only orderId is sent, and the ExecuteNonQuery integer is returned unchanged with
                // no check on its value.
                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }
    }
}
