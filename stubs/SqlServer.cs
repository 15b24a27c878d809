// Stand-in for SQL Server, which can't be had here: EF's SQL Server provider writes each command; SQLite runs it.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using Mono.Data.Sqlite;

namespace e_pollingApp
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree commandTree)
        {
            DbCommand tsql = SqlProviderServices.Instance.CreateCommandDefinition(manifest, commandTree).CreateCommand();
            // Rewrites only these T-SQL forms into SQLite syntax, and passes any other T-SQL on as
            // written.
            string text = tsql.CommandText.Replace("INSERT [", "INSERT INTO [").Replace("DELETE [", "DELETE FROM [")
                .Replace("@@ROWCOUNT", "changes()").Replace("scope_identity()", "last_insert_rowid()");
            if (text.StartsWith("INSERT"))
                text = text.Replace("\nSELECT", ";\nSELECT");
            if (text.Contains("TOP (1) "))
                text = text.Replace("TOP (1) ", "") + " LIMIT 1";
            var command = new SqliteCommand(text);
            foreach (DbParameter parameter in tsql.Parameters)
                command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
            return CreateCommandDefinition(command);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // Always reports 2008, where SQL Server's provider asks the connected server for its
            // version.
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }
    }
}
