using System;
using FluentNHibernate.Mapping;

namespace Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification.Entities
{
    /// <summary>
    /// Has the notification details.
    /// </summary>
    [Serializable]
    public class NotificationDetails
    {
        /// <summary>
        /// QueueId - An unique identifier to track the notification in DordeTor service
        /// </summary>
        public virtual long QueueId { get; set; }

        /// <summary>
        /// Notification Type - Alert, FYI, Error etc
        /// </summary>
        public virtual string NotificationType { get; set; }

        /// <summary>
        /// Notifcation Source
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// NotificationTypeId - A GUID identifier to specify the message
        /// </summary>
        public virtual string NotificationTypeId { get; set; }

        /// <summary>
        /// Indicates whether the notification is clicked by the user.
        /// </summary>
        public virtual bool IsClicked { get; set; }

        /// <summary>
        /// Indicates whether the notification is built and shown to the user.
        /// </summary>
        public virtual bool IsShownToUser { get; set; }
       
        /// <summary>
        /// Last modified timestamp of this record
        /// </summary>
        public virtual long ModifiedTime { get; set; }

        /// <summary>
        /// Time at which this record was created
        /// </summary>
        public virtual long CreatedTime { get; set; }

        /// <summary>
        /// Duration to persist this notification. Value of -1 implies that this notification should remain until the end of this application session.
        /// </summary>
        public virtual double PersistentDuration { get; set; }

        /// <summary>
        /// Represents the duration (in minutes) by which the nofiication gets shown to the user, if the user chooses to snooze the notification.
        /// </summary>
        public virtual int SnoozingDuration { get; set; }

        /// <summary>
        /// Status of the record
        /// </summary>
        public virtual string Status { get; set; }

        /// <summary>
        /// An identifier to track the sent notification in DordeTor service.
        /// </summary>
        public virtual string SessionId { get; set; }

        /// <summary>
        /// Indicates whether ProDeploy needs take over notification flow. 
        /// </summary>
        public virtual bool IsTakeOver { get; set; }

        /// <summary>
        /// Toast Duration (Long/Short)
        /// </summary>
        public virtual string ToastDuration { get; set; }

        /// <summary>
        /// ButtonId of the notification.
        /// </summary>
        public virtual string ButtonId { get; set; }

        /// <summary>
        /// Image file name notification in the disk.
        /// </summary>
        public virtual string HeroicImageFileName { get; set; }

        /// <summary>
        /// Is the notification actionable notification.
        /// </summary>
        public virtual bool IsActionable { get; set; }

         /// <summary>
        /// ReminderButtonId of the notification.
        /// </summary>
        public virtual string ReminderButtonId { get; set; }

        /// <summary>
        /// Notification AdditoinalId store Add-On Event/Task Id of the notifications.
        /// </summary>
        public virtual string AdditionalId { get; set; }
    }

    /// <summary>
    /// Maps NotificationDetails by convention: the table is named after the class and each column
    /// after its property. All nineteen properties are mapped. One added to the class without a Map
    /// call here is not persisted.
    /// </summary>
    public class NotificationDetailsMap : ClassMap<NotificationDetails>
    {
        /// <summary>
        /// Defines the mapping information for the <see cref="NotificationDetails"/> class.
        /// </summary>
        public NotificationDetailsMap()
        {
            // The key is QueueId, and the database generates it on insert. Code that needs the
            // QueueId of a new notification must read it after the save.
            Id(x => x.QueueId).GeneratedBy.Identity();
            Map(x => x.NotificationType);
            Map(x => x.Name);
            Map(x => x.NotificationTypeId);
            Map(x => x.IsClicked);
            Map(x => x.IsShownToUser);
            Map(x => x.ModifiedTime);
            Map(x => x.CreatedTime);
            // PersistentDuration is stored as a double, so the -1 session-only value and
            // fractional durations both fit.
            Map(x=> x.PersistentDuration);
            // SnoozingDuration is an int count of minutes, e.g. 15 shows the notification again a
            // quarter of an hour after snoozing.
            Map(x=> x.SnoozingDuration);
            Map(x => x.Status);
            Map(x => x.SessionId);
            // IsTakeOver is only a flag. TakeOverNotification rows refer back through their own
            // plain QueueId column, with no mapped relation either way.
            Map(x => x.IsTakeOver);
            Map(x => x.ToastDuration);
            Map(x => x.ButtonId);
            Map(x => x.HeroicImageFileName);
            Map(x => x.IsActionable);
            Map(x => x.ReminderButtonId);
            Map(x => x.AdditionalId);
        }
    }
}
