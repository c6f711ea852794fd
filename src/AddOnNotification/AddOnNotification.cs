using System;
using FluentNHibernate.Mapping;

namespace Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification.Entities
{
    /// <summary>
    /// Has the add-on notification details
    /// </summary>
    [Serializable]
    public class AddOnNotification
    {
        /// <summary>
        /// Addon Notification table database id column.
        /// </summary>
        public virtual long Id { get; set; }

        /// <summary>
        /// Addon Notification table AddOnName column.
        /// </summary>
        public virtual string AddOnName { get; set; }

        /// <summary>
        /// Addon Notification table NotificationId column.
        /// </summary>
        public virtual string NotificationId { get; set; }

        /// <summary>
        /// Addon Notification table CampaignType column.
        /// </summary>
        public virtual string CampaignType { get; set; }

        /// <summary>
        /// Addon Notification table LastMethodExecuted column.
        /// </summary>
        public virtual string LastMethodExecuted { get; set; }

        /// <summary>
        /// Addon Notification table NextMethodToExecute column.
        /// </summary>
        public virtual string NextMethodToExecute { get; set; }

        /// <summary>
        /// Addon Notification table NextActionPeriod column.
        /// </summary>
        public virtual string NextActionPeriod { get; set; }

        /// <summary>
        /// Addon Notification table NextTriggerPointInHours column.
        /// </summary>
        public virtual double NextTriggerPointInHours { get; set; }

        /// <summary>
        /// Addon Notification table MaxNumberOfFailure column.
        /// </summary>
        public virtual int MaxNumberOfFailure { get; set; }

        /// <summary>
        /// Addon Notification table MaxNumberOfSuccess column.
        /// </summary>
        public virtual int MaxNumberOfSuccess { get; set; }

        /// <summary>
        /// Addon Notification table CurrentNumberOfFailure column.
        /// </summary>
        public virtual int CurrentNumberOfFailure { get; set; }

        /// <summary>
        /// Addon Notification table CurrentNumberOfSuccess column.
        /// </summary>
        public virtual int CurrentNumberOfSuccess { get; set; }

        /// <summary>
        /// Addon Notification table LastMethodExecutedStatus column.
        /// </summary>
        public virtual bool LastMethodExecutedStatus { get; set; }

        /// <summary>
        /// Addon Notification table AddOnStatus column.
        /// </summary>
        public virtual string AddOnStatus { get; set; }

        /// <summary>
        /// Addon Notification table AddOnStatusCode column.
        /// </summary>
        public virtual Nullable<int> AddOnStatusCode { get; set; }

        /// <summary>
        /// Addon Notification table ErrorMessage column.
        /// </summary>
        public virtual string ErrorMessage { get; set; }

        /// <summary>
        /// Addon Notification table ExecuteOnSuccess column.
        /// </summary>
        public virtual bool ExecuteOnSuccess { get; set; }

        /// <summary>
        /// Addon Notification table ExpiryDate column.
        /// </summary>
        public virtual long ExpiryDate { get; set; }

        /// <summary>
        /// Addon Notification table ModifiedTime column.
        /// </summary>
        public virtual long ModifiedTime { get; set; }

        /// <summary>
        /// Addon Notification table NoOfClicks column.
        /// </summary>
        public virtual int NoOfClicks { get; set; }

        /// <summary>
        /// Addon Notification table AddOnData column.
        /// </summary>
        public virtual string AddOnData { get; set; }

        /// <summary>
        /// Addon Notification table TorritixBackendUploadRetryCount column.
        /// </summary>
        public virtual int TorritixBackendUploadRetryCount { get; set; }
    }
    /// <summary>
    /// Maps AddOnNotification by convention: the table is named after the class and each column
    /// after its property. Every property of the entity is listed below. A property added to the
    /// class without a Map call is never read or written.
    /// </summary>
    public class AddOnNotificationMap : ClassMap<AddOnNotification>
    {
        /// <summary>
        /// Constructor to set mapping properties
        /// </summary>
        public AddOnNotificationMap()
        {
            // The database picks Id on insert. NHibernate treats an entity whose Id is 0 as new,
            // so setting this public Id by hand on a new record makes a save-or-update treat it as
            // an existing row.
            Id(x => x.Id).GeneratedBy.Identity();
            // The Map calls follow a different order from the properties. Columns are matched by
            // property name, so the order here carries no meaning.
            Map(x => x.NotificationId);
            Map(x => x.AddOnName);
            Map(x => x.CampaignType);
            // NextTriggerPointInHours is a double, so fractional hours are kept, e.g. 1.5 for
            // ninety minutes.
            Map(x => x.NextTriggerPointInHours);
            Map(x => x.ModifiedTime);
            Map(x => x.MaxNumberOfSuccess);
            Map(x => x.MaxNumberOfFailure);
            Map(x => x.LastMethodExecutedStatus);
            Map(x => x.ExecuteOnSuccess);
            Map(x => x.ExpiryDate);
            Map(x => x.ErrorMessage);
            Map(x => x.NextMethodToExecute);
            Map(x => x.LastMethodExecuted);
            Map(x => x.NextActionPeriod);
            Map(x => x.CurrentNumberOfFailure);
            Map(x => x.CurrentNumberOfSuccess);
            // AddOnStatusCode is an int?, so its column may hold NULL. The non-nullable int, bool,
            // long and double properties have no way to hold a NULL read from their columns.
            Map(x => x.AddOnStatusCode);
            Map(x => x.AddOnStatus);
            Map(x => x.NoOfClicks);
            Map(x => x.AddOnData);
            Map(x => x.TorritixBackendUploadRetryCount);
        }
    }
}
