/*
 * Wraps five stored procedures for Error rows, and each method follows the same pattern. It gets a
 * command named dbo.Error plus the action from SuperMouseTrapDb, attaches named input parameters,
 * runs it, and disposes the command when the using block ends. Insert reads one scalar, Select and
 * Find hand the open reader to ErrorMapper, and Update and Delete return the integer from
 * ExecuteNonQuery. Nothing is stored between calls, so the methods can be called in any order.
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
        /// Returns the procedure's scalar converted by Convert.ToInt32. A null scalar becomes 0,
        /// DBNull throws InvalidCastException, and a numeric value such as 12.0m comes back as 12.
        /// </summary>
        internal Int32 ErrorInsert(Guid guid, DateTime date, String description)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.ErrorInsert"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Date", System.Data.DbType.DateTime, date);
                // Description is sent as DbType.String, while most text parameters elsewhere in
                // this class use StringFixedLength.
                SuperMouseTrapDb.AddInParameter(storedProc, "@Description", System.Data.DbType.String, description);

                Int32 result = Convert.ToInt32(SuperMouseTrapDb.ExecuteScalar(storedProc));

                return result;
            }
        }

        internal Error ErrorSelect(Int32 errorId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.ErrorSelect"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@ErrorId", System.Data.DbType.Int32, errorId);

                // The reader goes straight to MapOne and this method does not close it. Reading
                // it, closing it and handling the case where no row matches are all left to the
                // mapper.
                Error result = new ErrorMapper().MapOne(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        /// <summary>
        /// Every filter may be null, and null arguments pass through as parameter values. How they
        /// narrow the search is decided inside dbo.ErrorFind. The arguments are ordered
        /// alphabetically by field, unlike Insert and Update.
        /// </summary>
        internal List<Error> ErrorFind(Nullable<DateTime> date, String description, Nullable<Int32> errorId, Nullable<Guid> guid)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.ErrorFind"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@Date", System.Data.DbType.DateTime, date);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Description", System.Data.DbType.String, description);
                SuperMouseTrapDb.AddInParameter(storedProc, "@ErrorId", System.Data.DbType.Int32, errorId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);

                List<Error> result = new ErrorMapper().MapAll(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        internal Int32 ErrorUpdate(Int32 errorId, Guid guid, DateTime date, String description)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.ErrorUpdate"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@ErrorId", System.Data.DbType.Int32, errorId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Date", System.Data.DbType.DateTime, date);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Description", System.Data.DbType.String, description);

                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }

        internal Int32 ErrorDelete(Int32 errorId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.ErrorDelete"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@ErrorId", System.Data.DbType.Int32, errorId);

                // Only errorId is sent, and the integer from ExecuteNonQuery is returned unchanged
                // with no check on its value.
                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }
    }
}
