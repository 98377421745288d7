/*
 * Maps User rows onto five stored procedures through SuperMouseTrapDb, creating one command per
 * call and disposing it when its using block ends. Insert converts the procedure's scalar to
 * Int32. Select and Find hand the open reader to UserMapper for one User or a List. Update and
 * Delete return the integer from ExecuteNonQuery. Name, UserName, Password and CreatedBy are all
 * sent as StringFixedLength in every method that takes them.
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
        /// The scalar from dbo.UserInsert is converted by Convert.ToInt32: a null result becomes 0,
        /// DBNull throws InvalidCastException, and 42.0m becomes 42.
        /// </summary>
        internal Int32 UserInsert(Guid guid, String name, String userName, String password, DateTime dateCreated, String createdBy)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.UserInsert"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Name", System.Data.DbType.StringFixedLength, name);
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserName", System.Data.DbType.StringFixedLength, userName);
                // The password string is forwarded exactly as the caller passes it, with no
                // transformation in this method.
                SuperMouseTrapDb.AddInParameter(storedProc, "@Password", System.Data.DbType.StringFixedLength, password);
                SuperMouseTrapDb.AddInParameter(storedProc, "@DateCreated", System.Data.DbType.DateTime, dateCreated);
                SuperMouseTrapDb.AddInParameter(storedProc, "@CreatedBy", System.Data.DbType.StringFixedLength, createdBy);

                Int32 result = Convert.ToInt32(SuperMouseTrapDb.ExecuteScalar(storedProc));

                return result;
            }
        }

        internal User UserSelect(Int32 userId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.UserSelect"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserId", System.Data.DbType.Int32, userId);

                // UserMapper.MapOne builds the single User from the open reader. This method does
                // not close the reader, and what happens when no row matches is left to the
                // mapper.
                User result = new UserMapper().MapOne(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        /// <summary>
        /// All seven filters may be null and are passed through as given. Their order is
        /// alphabetical by field, not Insert's order, so positional callers must follow it.
        /// Password is among the filters, so a search can match on it directly.
        /// </summary>
        internal List<User> UserFind(String createdBy, Nullable<DateTime> dateCreated, Nullable<Guid> guid, String name, String password, Nullable<Int32> userId, String userName)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.UserFind"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@CreatedBy", System.Data.DbType.StringFixedLength, createdBy);
                SuperMouseTrapDb.AddInParameter(storedProc, "@DateCreated", System.Data.DbType.DateTime, dateCreated);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Name", System.Data.DbType.StringFixedLength, name);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Password", System.Data.DbType.StringFixedLength, password);
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserId", System.Data.DbType.Int32, userId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserName", System.Data.DbType.StringFixedLength, userName);

                List<User> result = new UserMapper().MapAll(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        /// <summary>
        /// userId selects the row, and all six values Insert takes are sent again. None is
        /// optional, so unchanged fields must be supplied with their current values.
        /// </summary>
        internal Int32 UserUpdate(Int32 userId, Guid guid, String name, String userName, String password, DateTime dateCreated, String createdBy)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.UserUpdate"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserId", System.Data.DbType.Int32, userId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Name", System.Data.DbType.StringFixedLength, name);
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserName", System.Data.DbType.StringFixedLength, userName);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Password", System.Data.DbType.StringFixedLength, password);
                SuperMouseTrapDb.AddInParameter(storedProc, "@DateCreated", System.Data.DbType.DateTime, dateCreated);
                SuperMouseTrapDb.AddInParameter(storedProc, "@CreatedBy", System.Data.DbType.StringFixedLength, createdBy);

                // Returns the ExecuteNonQuery integer unchanged.
                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }

        internal Int32 UserDelete(Int32 userId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.UserDelete"))
            {
                // Only userId is sent, and the integer from ExecuteNonQuery is returned without
                // any check.
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserId", System.Data.DbType.Int32, userId);

                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }
    }
}
