/*
 * Opens an NHibernate session on SQLite. Every type in the model namespace is mapped by convention
 * with native ids. Missing tables and columns are created before the session factory is built.
 * SqliteDriver loads Mono's provider by reflection and uses "@" for named parameters.
 */
using Meltalix.DB.Model;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Dialect;
using NHibernate.Driver;
using NHibernate.Mapping.ByCode;
using NHibernate.Tool.hbm2ddl;
using System.Linq;

namespace Meltalix.DB
{
    // the office's database server is replaced here by an SQLite file, through Mono's own provider
    public static class Database
    {
        public static ISession OpenSession(string connectionString)
        {
            // Every type in the Kontrahenci namespace becomes an entity, so a new class placed
            // there gets a table.
            var model = typeof(Kontrahenci).Assembly.GetTypes().Where(t => t.Namespace == typeof(Kontrahenci).Namespace).ToList();
            var mapper = new ConventionModelMapper();
            mapper.IsEntity((type, declared) => model.Contains(type));
            // Native ids let SQLite assign the key on insert.
            mapper.BeforeMapClass += (inspector, type, map) => map.Id(id => id.Generator(Generators.Native));
            var configuration = new Configuration().DataBaseIntegration(db =>
            {
                db.Driver<SqliteDriver>();
                db.Dialect<SQLiteDialect>();
                db.ConnectionString = connectionString;
            });
            configuration.AddMapping(mapper.CompileMappingFor(model));
            // SchemaUpdate adds missing tables and columns without printing the script. It does
            // not drop existing ones.
            new SchemaUpdate(configuration).Execute(false, true);
            // The session factory is not kept. Each call rebuilds the mapping and opens one
            // session from a new factory.
            return configuration.BuildSessionFactory().OpenSession();
        }
    }

    public class SqliteDriver : ReflectionBasedDriver
    {
        /// <summary>
        /// The assembly and its connection and command types are named here and loaded by
        /// reflection.
        /// </summary>
        public SqliteDriver() : base("Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756", "Mono.Data.Sqlite.SqliteConnection", "Mono.Data.Sqlite.SqliteCommand")
        {
        }

        /// <summary>
        /// Parameters are written with the "@" prefix both in the SQL and in parameter names.
        /// </summary>
        public override bool UseNamedPrefixInSql => true;
        public override bool UseNamedPrefixInParameter => true;
        public override string NamedPrefix => "@";
    }
}
