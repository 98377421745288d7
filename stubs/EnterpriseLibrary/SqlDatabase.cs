// Stand-in for Enterprise Library's SqlDatabase, which no registry serves. It holds only the members
// that SuperMouseTrapContext calls and hands every call to MariaDB, which stands in for SQL Server,
// through MySqlConnector.
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    /// <summary>
    /// Runs stored procedures against the database that the connection string names; each call
    /// opens its own connection.
    /// </summary>
    public class SqlDatabase
    {
        #region Private Fields

        private readonly String _connectionString;

        #endregion Private Fields

        #region Constructors

        public SqlDatabase(String connectionString)
        {
            _connectionString = connectionString;
        }

        #endregion Constructors

        /// <summary>
        /// Gives a command that calls the named stored procedure.
        /// </summary>
        public DbCommand GetStoredProcCommand(String storedProcedureName)
        {
            return new MySqlCommand(storedProcedureName) { CommandType = CommandType.StoredProcedure };
        }

        /// <summary>
        /// Adds an input parameter; a null value goes out as DBNull.
        /// </summary>
        public void AddInParameter(DbCommand command, String name, DbType dbType, Object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Gives the first column of the first row, with a connection opened and closed for the call.
        /// </summary>
        public Object ExecuteScalar(DbCommand command)
        {
            using (DbConnection connection = Open(command))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Gives the affected-row count, with a connection opened and closed for the call.
        /// </summary>
        public Int32 ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection connection = Open(command))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Gives a reader whose Close also closes the connection opened for it.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            Open(command);
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        private DbConnection Open(DbCommand command)
        {
            command.Connection = new MySqlConnection(_connectionString);
            command.Connection.Open();
            return command.Connection;
        }
    }
}
