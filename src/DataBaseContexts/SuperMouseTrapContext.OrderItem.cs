/*
 * Maps OrderItem rows onto five stored procedures, each built through SuperMouseTrapDb with a
 * command disposed at the end of its using block. Insert converts the procedure's scalar to Int32.
 * Select and Find feed the reader to OrderItemMapper, and Update and Delete return the
 * ExecuteNonQuery integer. Each item carries an orderId and a Decimal price, and Find can filter
 * on both.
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
        /// orderId is forwarded as given, without a check here that the order exists.
        /// Convert.ToInt32 turns the scalar into the result: null gives 0, DBNull throws
        /// InvalidCastException, and 25.0m gives 25.
        /// </summary>
        internal Int32 OrderItemInsert(Guid guid, Int32 orderId, Decimal price, DateTime dateCreated, String createdBy)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.OrderItemInsert"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderId", System.Data.DbType.Int32, orderId);
                // Price goes as DbType.Decimal with no precision or scale set here, so any
                // rounding to the column's scale happens on the database side.
                SuperMouseTrapDb.AddInParameter(storedProc, "@Price", System.Data.DbType.Decimal, price);
                SuperMouseTrapDb.AddInParameter(storedProc, "@DateCreated", System.Data.DbType.DateTime, dateCreated);
                SuperMouseTrapDb.AddInParameter(storedProc, "@CreatedBy", System.Data.DbType.StringFixedLength, createdBy);

                Int32 result = Convert.ToInt32(SuperMouseTrapDb.ExecuteScalar(storedProc));

                return result;
            }
        }

        internal OrderItem OrderItemSelect(Int32 orderItemId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.OrderItemSelect"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderItemId", System.Data.DbType.Int32, orderItemId);

                // OrderItemMapper.MapOne reads the single item from the open reader, and this
                // method does not close that reader.
                OrderItem result = new OrderItemMapper().MapOne(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        /// <summary>
        /// Every filter, price included, may be null and is passed through as given. The arguments
        /// follow alphabetical field order, unlike Insert and Update, so callers passing them by
        /// position must match it.
        /// </summary>
        internal List<OrderItem> OrderItemFind(String createdBy, Nullable<DateTime> dateCreated, Nullable<Guid> guid, Nullable<Int32> orderId, Nullable<Int32> orderItemId, Nullable<Decimal> price)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.OrderItemFind"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@CreatedBy", System.Data.DbType.StringFixedLength, createdBy);
                SuperMouseTrapDb.AddInParameter(storedProc, "@DateCreated", System.Data.DbType.DateTime, dateCreated);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderId", System.Data.DbType.Int32, orderId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderItemId", System.Data.DbType.Int32, orderItemId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Price", System.Data.DbType.Decimal, price);

                List<OrderItem> result = new OrderItemMapper().MapAll(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        /// <summary>
        /// Sends orderItemId plus all five values Insert takes, so every field is rewritten with
        /// whatever the caller supplies.
        /// </summary>
        internal Int32 OrderItemUpdate(Int32 orderItemId, Guid guid, Int32 orderId, Decimal price, DateTime dateCreated, String createdBy)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.OrderItemUpdate"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderItemId", System.Data.DbType.Int32, orderItemId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderId", System.Data.DbType.Int32, orderId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Price", System.Data.DbType.Decimal, price);
                SuperMouseTrapDb.AddInParameter(storedProc, "@DateCreated", System.Data.DbType.DateTime, dateCreated);
                SuperMouseTrapDb.AddInParameter(storedProc, "@CreatedBy", System.Data.DbType.StringFixedLength, createdBy);

                // The integer from ExecuteNonQuery is returned unchanged.
                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }

        internal Int32 OrderItemDelete(Int32 orderItemId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.OrderItemDelete"))
            {
                // Only orderItemId is sent, and the ExecuteNonQuery integer comes back without any
                // check.
                SuperMouseTrapDb.AddInParameter(storedProc, "@OrderItemId", System.Data.DbType.Int32, orderItemId);

                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }
    }
}
