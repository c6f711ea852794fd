/*
 * Gives callers, through INotificationDBUpgrade, a unit of work bound to the notification database
 * file.
 */
using Torritix.DordeTor.Client.DataStore;
using Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification.Entities;

namespace Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public class NotificationDBUpgrade : INotificationDBUpgrade
    {
        readonly string _nftDbName = "NotificationManager.db";

        public IUnitOfWork<NotificationDBUpgrade> StartDbUpgrade()
        {
            // Each call returns a new unit of work on the same database file name.
            return new UnitOfWork<NotificationDBUpgrade>(_nftDbName, true);
        }
    }
}
