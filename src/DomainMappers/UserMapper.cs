/*
 * Builds one User from the reader's current row, reading all seven columns, Password included, by
 * name through the base class's getters. The reader is never advanced here, and a column absent
 * from the result set makes the indexer throw.
 */
using System.Data;
using EnterpriseCodeGeneration.Example.DomainMappers.Base;
using EnterpriseCodeGeneration.Example.DomainTypes;

namespace EnterpriseCodeGeneration.Example.DomainMappers
{
    /// <summary>
    /// Maps a row of the User table to a User.
    /// </summary>
    public class UserMapper : AbstractMapper<User>
    {
        public override User MapRow(IDataReader row)
        {
            User result = new User();

            result.UserId = GetInt32(row["UserId"]);
            result.Guid = GetGuid(row["Guid"]);
            result.Name = GetString(row["Name"]);
            result.UserName = GetString(row["UserName"]);
            result.Password = GetString(row["Password"]);
            result.DateCreated = GetDateTime(row["DateCreated"]);
            result.CreatedBy = GetString(row["CreatedBy"]);

            return result;
        }
    }
}
