using System;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate;
using NHibernate.Tool.hbm2ddl;

namespace Torritix.DordeTor.Client.DataStore
{
    /// <summary>
    /// Manages the persistence of one session to the underlying SQLite database.
    /// </summary>
    /// <typeparam name="T">A type of the assembly that holds the class maps of the database</typeparam>
    public interface IUnitOfWork<T> : IDisposable
    {
        /// <summary>
        /// Session through which the records of the mapped tables are read and written.
        /// </summary>
        ISession Session { get; }

        /// <summary>
        /// Commits the transaction of this unit of work.
        /// </summary>
        void Commit();
    }

    /// <summary>
    /// Opens a SQLite database through FluentNHibernate with the class maps of <typeparamref name="T"/>'s assembly.
    /// Work that is not committed is rolled back on <see cref="Dispose"/>.
    /// </summary>
    /// <typeparam name="T">A type of the assembly that holds the class maps of the database</typeparam>
    public class UnitOfWork<T> : IUnitOfWork<T>
    {
        private readonly ISessionFactory _sessionFactory;
        private readonly ITransaction _transaction;

        /// <summary>
        /// Opens the database file and begins a transaction.
        /// </summary>
        /// <param name="dbName">database file, created when missing</param>
        /// <param name="upgradeSchema">whether missing tables and columns of the mappings are added first</param>
        public UnitOfWork(string dbName, bool upgradeSchema)
        {
            // A factory is built per unit of work, so each one reads the mappings again and, with
            // upgradeSchema, checks the schema again.
            _sessionFactory = Fluently.Configure()
                .Database(SQLiteConfiguration.Standard.UsingFile(dbName))
                .Mappings(m => m.FluentMappings.AddFromAssemblyOf<T>())
                .ExposeConfiguration(cfg =>
                {
                    if (upgradeSchema)
                    {
                        // This applies the changes to the file without printing the script. It
                        // adds missing tables and columns and leaves existing rows in place. It
                        // runs before the session's transaction begins, so it is not rolled back
                        // with it.
                        new SchemaUpdate(cfg).Execute(false, true);
                    }
                })
                .BuildSessionFactory();
            Session = _sessionFactory.OpenSession();
            // Every read and write of the session runs in this one transaction until Commit or
            // Dispose.
            _transaction = Session.BeginTransaction();
        }

        /// <inheritdoc/>
        public ISession Session { get; }

        /// <inheritdoc/>
        public void Commit()
        {
            _transaction.Commit();
        }

        /// <summary>
        /// Rolls back work that was not committed and closes the session and its factory.
        /// </summary>
        public void Dispose()
        {
            // The transaction goes first so uncommitted work is rolled back while the session is
            // still open. The factory goes last, as the session belongs to it.
            _transaction.Dispose();
            Session.Dispose();
            _sessionFactory.Dispose();
        }
    }
}
