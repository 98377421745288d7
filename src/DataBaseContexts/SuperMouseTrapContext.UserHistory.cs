/*
 * Maps UserHistory rows onto five stored procedures through SuperMouseTrapDb, each using a command
 * that is disposed when its using block ends. Insert converts the scalar result to Int32. Select
 * and Find pass the reader to UserHistoryMapper, and Update and Delete return the ExecuteNonQuery
 * integer. Each entry links to a userId and carries a description, and unlike the other entities
 * no date is sent by any of these methods.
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
        /// Only guid, userId and description are sent. Convert.ToInt32 turns the scalar into the
        /// result, so null gives 0 and 9.0m gives 9.
        /// </summary>
        internal Int32 UserHistoryInsert(Guid guid, Int32 userId, String description)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.UserHistoryInsert"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserId", System.Data.DbType.Int32, userId);
                // Description goes as StringFixedLength here, whereas the Error methods send their
                // description as DbType.String.
                SuperMouseTrapDb.AddInParameter(storedProc, "@Description", System.Data.DbType.StringFixedLength, description);

                Int32 result = Convert.ToInt32(SuperMouseTrapDb.ExecuteScalar(storedProc));

                return result;
            }
        }

        internal UserHistory UserHistorySelect(Int32 userHistoryId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.UserHistorySelect"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserHistoryId", System.Data.DbType.Int32, userHistoryId);

                // UserHistoryMapper.MapOne reads the single entry from the open reader, which
                // stays unclosed in this method.
                UserHistory result = new UserHistoryMapper().MapOne(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        /// <summary>
        /// The four filters may each be null and are passed through as given. The arguments are
        /// ordered alphabetically by field, unlike Insert and Update.
        /// </summary>
        internal List<UserHistory> UserHistoryFind(String description, Nullable<Guid> guid, Nullable<Int32> userHistoryId, Nullable<Int32> userId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.UserHistoryFind"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@Description", System.Data.DbType.StringFixedLength, description);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserHistoryId", System.Data.DbType.Int32, userHistoryId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserId", System.Data.DbType.Int32, userId);

                List<UserHistory> result = new UserHistoryMapper().MapAll(SuperMouseTrapDb.ExecuteReader(storedProc));

                return result;
            }
        }

        /// <summary>
        /// userHistoryId picks the row, and guid, userId and description are all rewritten with the
        /// supplied values.
        /// </summary>
        internal Int32 UserHistoryUpdate(Int32 userHistoryId, Guid guid, Int32 userId, String description)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.UserHistoryUpdate"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserHistoryId", System.Data.DbType.Int32, userHistoryId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Guid", System.Data.DbType.Guid, guid);
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserId", System.Data.DbType.Int32, userId);
                SuperMouseTrapDb.AddInParameter(storedProc, "@Description", System.Data.DbType.StringFixedLength, description);

                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }

        internal Int32 UserHistoryDelete(Int32 userHistoryId)
        {
            using (var storedProc = SuperMouseTrapDb.GetStoredProcCommand("dbo.UserHistoryDelete"))
            {
                SuperMouseTrapDb.AddInParameter(storedProc, "@UserHistoryId", System.Data.DbType.Int32, userHistoryId);

                // The integer from ExecuteNonQuery is returned as is, with no check on its value.
                Int32 result = SuperMouseTrapDb.ExecuteNonQuery(storedProc);

                return result;
            }
        }
    }
}
