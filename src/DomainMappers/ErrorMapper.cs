/*
 * Builds one Error from the reader's current row, reading ErrorId, Guid, Date and Description by
 * column name through the base class's getters. A column missing from the reader makes the name
 * indexer throw.
 */
using System.Data;
using EnterpriseCodeGeneration.Example.DomainMappers.Base;
using EnterpriseCodeGeneration.Example.DomainTypes;

namespace EnterpriseCodeGeneration.Example.DomainMappers
{
    /// <summary>
    /// Maps a row of the Error table to an Error.
    /// </summary>
    public class ErrorMapper : AbstractMapper<Error>
    {
        public override Error MapRow(IDataReader row)
        {
            Error result = new Error();

            result.ErrorId = GetInt32(row["ErrorId"]);
            result.Guid = GetGuid(row["Guid"]);
            result.Date = GetDateTime(row["Date"]);
            result.Description = GetString(row["Description"]);

            return result;
        }
    }
}
