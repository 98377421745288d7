/*
 * Keeps a connection string and, on the first read of SuperMouseTrapDb, builds a SqlDatabase from
 * it, then returns that same instance on every later read.
 */
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace EnterpriseCodeGeneration.Example.DataBaseContexts.Base
{
    class AbstractContext
    {
        #region Private Fields

        private readonly string _connectionString;
        private SqlDatabase _superMouseTrapDb = null;

        #endregion Private Fields

        #region Constructors

        public AbstractContext(string connectionString)
        {
            // Nothing checks the string here; it is first used when SuperMouseTrapDb is read.
            _connectionString = connectionString;
        }

        #endregion Constructors

        /// <summary>
        /// SuperMouseTrap connection string database context.
        /// </summary>
        internal SqlDatabase SuperMouseTrapDb
        {
            get
            {
                if (_superMouseTrapDb == null)
                {
                    _superMouseTrapDb = new SqlDatabase(_connectionString);
                }

                return _superMouseTrapDb;
            }
        }
    }
}
