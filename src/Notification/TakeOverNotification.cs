using System;
using FluentNHibernate.Mapping;

namespace Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification.Entities
{
    /// <summary>
    /// Has the take over notification details.
    /// </summary>
    [Serializable]
    public class TakeOverNotification
    {
        /// <summary>
        /// TakeOver Notification table database id column.
        /// </summary>
        public virtual long Id { get; protected set; }

        /// <summary>
        /// QueueId table column
        /// </summary>
        public virtual long QueueId { get; set; }

        /// <summary>
        /// NotificationType table column
        /// </summary>
        public virtual string NotificationType { get; set; }

        /// <summary>
        /// NotificationId table column
        /// </summary>
        public virtual string NotificationId { get; set; }

        /// <summary>
        /// ActionTaken table column
        /// </summary>
        public virtual string ActionTaken { get; set; }

        /// <summary>
        /// Category table column
        /// </summary>
        public virtual string Category { get; set; }

        /// <summary>
        /// Priority table column
        /// </summary>
        public virtual int Priority { get; set; }

        /// <summary>
        /// ModifiedTime table column
        /// </summary>
        public virtual long ModifiedTime { get; set; }
    }

    /// <summary>
    /// Maps TakeOverNotification by convention, one column per property, each with the property's
    /// name.
    /// </summary>
    public class TakeOverNotificationMap : ClassMap<TakeOverNotification>
    {
     /// <summary>
     /// Defines the mapping information for the <see cref="TakeOverNotification"/> class.
     /// </summary>
        public TakeOverNotificationMap() {
            // Id, not QueueId, is the key, and the database assigns it on insert. The protected
            // setter only needs to be reached by NHibernate.
            Id(x => x.Id).GeneratedBy.Identity();
            Map(x => x.NotificationType);
            Map(x => x.NotificationId);
            Map(x => x.ActionTaken);
            Map(x => x.Category);
            Map(x => x.Priority);
            Map(x => x.ModifiedTime);
            // QueueId is a plain long column, not a mapped reference to NotificationDetails, so
            // NHibernate neither loads nor checks the notification it names.
            Map(x => x.QueueId);

        }
    }
}
