using Torritix.DordeTor.Client.DataStore;

namespace Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification
{
    /// <summary>
    /// performs CRUD operation in notification management related tables
    /// </summary>
    public interface INotificationDBUpgrade
    {
        /// <summary>
        /// Manages the persistence of sessions to the underlying database.
        /// </summary>
        /// <returns>provides an instance of UnitOfWork class</returns>
        IUnitOfWork<NotificationDBUpgrade> StartDbUpgrade();
    }
}
