/*
 * Integration tests that run StartDbUpgrade against a real NotificationManager.db file. They check
 * the tables of a new database and the upgrade of a hand-built older file. They also check a save
 * and read-back of every mapped entity, rollback of uncommitted work, and that changes and deletes
 * reach the file. Execute and Query open their own SQLite connections to the same relative file
 * name, so they see only what was committed.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification;
using Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification.Entities;
using Xunit;

namespace Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Tests
{
    /// <summary>
    /// Runs StartDbUpgrade as a caller does, each test in a folder of its own made the current one.
    /// The tests of this class run one after the other, as they change the current folder.
    /// </summary>
    public class NotificationDBUpgradeTests : IDisposable
    {
        /// <summary>
        /// Table names are in alphabetical order to match the ORDER BY of TablesQuery, so
        /// Assert.Equal compares the two sequences directly.
        /// </summary>
        private static readonly string[] MappedTables =
            { "AddOnFileDetails", "AddOnNotification", "AppSettings", "NotificationDetails", "TakeOverNotification" };

        /// <summary>
        /// SQLite adds sqlite_sequence itself once a table uses AUTOINCREMENT, as the hand-built
        /// NotificationDetails does, so it is left out of the comparison.
        /// </summary>
        private const string TablesQuery = "SELECT name FROM sqlite_master WHERE type = 'table' AND name <> 'sqlite_sequence' ORDER BY name";

        private readonly string _previousFolder = Directory.GetCurrentDirectory();
        private readonly string _folder = Directory.CreateTempSubdirectory("nftdb").FullName;

        public NotificationDBUpgradeTests()
        {
            // The relative name NotificationManager.db, used by the helpers and by the code under
            // test, resolves against this folder.
            Directory.SetCurrentDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_previousFolder);
            // The previous folder is restored first, so the folder being deleted is no longer the
            // current one; true removes the database file with it.
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void NewDatabaseGetsTheFiveMappedTables()
        {
            // Makes sure the tables below come from StartDbUpgrade and not from a file left
            // behind.
            Assert.False(File.Exists("NotificationManager.db"));

            // Opening and disposing without any work is enough for the schema update to create the
            // tables.
            new NotificationDBUpgrade().StartDbUpgrade().Dispose();

            Assert.Equal(MappedTables, Query(TablesQuery));
        }

        [Fact]
        public void OlderDatabaseGainsMissingTablesAndColumnsAndKeepsItsRows()
        {
            // Builds an older layout with one row each: NotificationDetails without AdditionalId
            // and AppSettings without ModifiedTime.
            Execute("CREATE TABLE NotificationDetails (QueueId INTEGER PRIMARY KEY AUTOINCREMENT, NotificationType TEXT, Name TEXT, IsClicked BOOL)",
                "INSERT INTO NotificationDetails (NotificationType, Name, IsClicked) VALUES ('Alert', 'Disk check', 1)",
                "CREATE TABLE AppSettings (Key TEXT PRIMARY KEY, Value TEXT)",
                "INSERT INTO AppSettings (Key, Value) VALUES ('Theme', 'Dark')");

            using (var unitOfWork = new NotificationDBUpgrade().StartDbUpgrade())
            {
                // The first AUTOINCREMENT row gets QueueId 1; the key is a long, hence 1L.
                var kept = unitOfWork.Session.Get<NotificationDetails>(1L);
                Assert.Equal(("Disk check", "Alert", true), (kept.Name, kept.NotificationType, kept.IsClicked));
                // The new value is written at Commit, which can only succeed once the upgrade has
                // added the AdditionalId column.
                kept.AdditionalId = "task-7";
                Assert.Equal("Dark", unitOfWork.Session.Get<AppSettings>("Theme").Value);
                unitOfWork.Commit();
            }

            // These are read through a separate connection after dispose, so they show what the
            // file itself holds.
            Assert.Equal(MappedTables, Query(TablesQuery));
            Assert.Contains("ModifiedTime", Query("SELECT name FROM pragma_table_info('AppSettings')"));
            Assert.Equal(new[] { "task-7" }, Query("SELECT AdditionalId FROM NotificationDetails"));
        }

        [Fact]
        public void EachEntityIsSavedCommittedAndReadBackInANewUnitOfWork()
        {
            long queueId, takeOverId, addOnId, addOnWithoutStatusId, fileId;
            using (var unitOfWork = new NotificationDBUpgrade().StartDbUpgrade())
            {
                var session = unitOfWork.Session;
                // Save returns the generated identifier as an object, so it is cast to long here.
                queueId = (long)session.Save(new NotificationDetails { Name = "Disk check", NotificationType = "Alert", PersistentDuration = -1, IsTakeOver = true });
                takeOverId = (long)session.Save(new TakeOverNotification { QueueId = queueId, Category = "Update", Priority = 2 });
                addOnId = (long)session.Save(new AddOnNotification { AddOnName = "Backup", AddOnStatusCode = 3, NextTriggerPointInHours = 1.5 });
                // AddOnStatusCode is left unset so the read-back can show it stays null rather
                // than becoming 0.
                addOnWithoutStatusId = (long)session.Save(new AddOnNotification { AddOnName = "Scan" });
                fileId = (long)session.Save(new AddOnFileDetails { FileName = "backup.zip", NotificationId = "n-1", ModifiedTime = 42 });
                session.Save(new AppSettings { Key = "Theme", Value = "Dark", IsEncrypted = true });
                unitOfWork.Commit();
            }

            // A new unit of work builds a new session, so the Gets below read from the file and
            // not from the first session's cache.
            using (var unitOfWork = new NotificationDBUpgrade().StartDbUpgrade())
            {
                var session = unitOfWork.Session;
                var notification = session.Get<NotificationDetails>(queueId);
                Assert.Equal(("Disk check", "Alert", -1.0, true), (notification.Name, notification.NotificationType, notification.PersistentDuration, notification.IsTakeOver));
                var takeOver = session.Get<TakeOverNotification>(takeOverId);
                Assert.Equal((queueId, "Update", 2), (takeOver.QueueId, takeOver.Category, takeOver.Priority));
                var addOn = session.Get<AddOnNotification>(addOnId);
                Assert.Equal(("Backup", 3, 1.5), (addOn.AddOnName, addOn.AddOnStatusCode, addOn.NextTriggerPointInHours));
                Assert.Null(session.Get<AddOnNotification>(addOnWithoutStatusId).AddOnStatusCode);
                var file = session.Get<AddOnFileDetails>(fileId);
                Assert.Equal(("backup.zip", "n-1", 42L), (file.FileName, file.NotificationId, file.ModifiedTime));
                var setting = session.Get<AppSettings>("Theme");
                Assert.Equal(("Dark", true), (setting.Value, setting.IsEncrypted));
            }
        }

        [Fact]
        public void WorkNotCommittedIsGoneAfterDispose()
        {
            using (var unitOfWork = new NotificationDBUpgrade().StartDbUpgrade())
            {
                unitOfWork.Session.Save(new NotificationDetails { Name = "Disk check" });
                unitOfWork.Session.Save(new AppSettings { Key = "Theme", Value = "Dark" });
                // Flush sends the INSERTs inside the open transaction without committing, so
                // dispose still rolls them back.
                unitOfWork.Session.Flush();
            }

            // With UNION ALL, one query covers both tables; an empty result means neither insert
            // reached the file.
            Assert.Empty(Query("SELECT Name FROM NotificationDetails UNION ALL SELECT Key FROM AppSettings"));
        }

        [Fact]
        public void ChangeAndDeleteReachTheFile()
        {
            using (var unitOfWork = new NotificationDBUpgrade().StartDbUpgrade())
            {
                unitOfWork.Session.Save(new AppSettings { Key = "Theme", Value = "Dark" });
                unitOfWork.Session.Save(new AppSettings { Key = "Language", Value = "en" });
                unitOfWork.Commit();
            }

            using (var unitOfWork = new NotificationDBUpgrade().StartDbUpgrade())
            {
                // The loaded entity is changed in place, and NHibernate's dirty checking issues
                // the UPDATE at Commit without a Save.
                unitOfWork.Session.Get<AppSettings>("Theme").Value = "Light";
                unitOfWork.Session.Delete(unitOfWork.Session.Get<AppSettings>("Language"));
                unitOfWork.Commit();
            }

            Assert.Equal(new[] { "Theme=Light" }, Query("SELECT Key || '=' || Value FROM AppSettings"));
        }

        private static void Execute(params string[] statements)
        {
            // Each call opens and closes its own connection, so the file is not held open while
            // StartDbUpgrade uses it.
            using var connection = new SQLiteConnection("Data Source=NotificationManager.db");
            connection.Open();
            foreach (var statement in statements)
            {
                using var command = new SQLiteCommand(statement, connection);
                command.ExecuteNonQuery();
            }
        }

        private static List<string> Query(string sql)
        {
            using var connection = new SQLiteConnection("Data Source=NotificationManager.db");
            connection.Open();
            using var command = new SQLiteCommand(sql, connection);
            using var reader = command.ExecuteReader();
            var values = new List<string>();
            while (reader.Read())
            {
                // Convert.ToString turns each first-column value into a string, whatever its
                // SQLite type; a DBNull becomes an empty string.
                values.Add(Convert.ToString(reader[0]));
            }
            return values;
        }
    }
}
