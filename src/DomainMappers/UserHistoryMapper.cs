/*
 * Builds one UserHistory from the reader's current row, reading UserHistoryId, Guid, UserId and
 * Description by column name through the base class's getters. It does not call Read, so the
 * caller positions the reader.
 */
using System.Data;
using EnterpriseCodeGeneration.Example.DomainMappers.Base;
using EnterpriseCodeGeneration.Example.DomainTypes;

namespace EnterpriseCodeGeneration.Example.DomainMappers
{
    /// <summary>
    /// Maps a row of the UserHistory table to a UserHistory.
    /// </summary>
    public class UserHistoryMapper : AbstractMapper<UserHistory>
    {
        public override UserHistory MapRow(IDataReader row)
        {
            UserHistory result = new UserHistory();

            result.UserHistoryId = GetInt32(row["UserHistoryId"]);
            result.Guid = GetGuid(row["Guid"]);
            result.UserId = GetInt32(row["UserId"]);
            result.Description = GetString(row["Description"]);

            return result;
        }
    }
}
