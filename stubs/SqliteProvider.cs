// Stand-in for SQL Server: runs EF6 on SQLite through Microsoft.Data.Sqlite, taking the manifest
// and SQL text of EF6's own SQL Server provider.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using Microsoft.Data.Sqlite;

namespace Stubs
{
    public class SqliteConfiguration : DbConfiguration
    {
        public SqliteConfiguration()
        {
            SetProviderFactory("Microsoft.Data.Sqlite", SqliteFactory.Instance);
            SetProviderServices("Microsoft.Data.Sqlite", new SqliteProviderServices());
        }
    }

    public class SqliteProviderServices : DbProviderServices
    {
        protected override string GetDbProviderManifestToken(DbConnection connection) => "2008";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) =>
            SqlProviderServices.Instance.GetProviderManifest(manifestToken);

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree commandTree) =>
            new SqliteCommandDefinition(SqlProviderServices.Instance.CreateCommandDefinition(manifest, commandTree).CreateCommand());
    }

    // SqliteCommand can't be cloned, so each command is made anew from the SQL Server one.
    public class SqliteCommandDefinition(DbCommand sqlServerCommand) : DbCommandDefinition
    {
        public override DbCommand CreateCommand()
        {
            SqliteCommand command = new SqliteCommand(sqlServerCommand.CommandText);
            foreach (DbParameter parameter in sqlServerCommand.Parameters)
            {
                command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
            }
            return command;
        }
    }
}
