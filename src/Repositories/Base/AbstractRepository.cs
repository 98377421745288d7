using System.Configuration;
using EnterpriseCodeGeneration.Example.DataBaseContexts;

namespace EnterpriseCodeGeneration.Example.Repositories.Base
{
    /// <summary>
    /// Base of the repositories: holds the SuperMouseTrapContext made from the connection string
    /// named SuperMouseTrap in the calling program's app.config.
    /// </summary>
    public abstract class AbstractRepository
    {
        #region Constructors

        protected AbstractRepository()
        {
            SuperMouseTrapContext = new SuperMouseTrapContext(ConfigurationManager.ConnectionStrings["SuperMouseTrap"].ConnectionString);
        }

        #endregion Constructors

        /// <summary>
        /// SuperMouseTrap database context.
        /// </summary>
        internal SuperMouseTrapContext SuperMouseTrapContext { get; private set; }
    }
}
