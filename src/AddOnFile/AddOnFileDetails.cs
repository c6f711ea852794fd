using System;
using FluentNHibernate.Mapping;

namespace Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification.Entities
{
    /// <summary>
    /// Has mapping details of add-on files to its corresponding notification Ids
    /// </summary>
    [Serializable]
    public class AddOnFileDetails
    {
       /// <summary>
       /// Add on file details SQLite DB - Id column
       /// </summary>
        public virtual long Id { get; protected set; }

        /// <summary>
        ///  Add on file details SQLite DB - File name column
        /// </summary>
        public virtual string FileName { get; set; }

        /// <summary>
        /// Add on file details SQLite DB - NotificationId
        /// </summary>
        public virtual string NotificationId { get; set; }

        /// <summary>
        /// Add on file details SQLite DB - checksum value
        /// </summary>
        public virtual string CheckSumValue { get; set; }

        /// <summary>
        /// Add on file details SQLite DB - modifed time
        /// </summary>
        public virtual long ModifiedTime { get; set; }
    }

    /// <summary>
    /// AddOnFile mapping class.
    /// </summary>
    public class AddOnFileDetailsMap : ClassMap<AddOnFileDetails>
    {
        /// <summary>
        /// Constructor to set mapping properties
        /// </summary>
        public AddOnFileDetailsMap()
        {
            // The database assigns Id on insert, so a new record has no usable Id until it is
            // saved. The protected setter leaves setting it to NHibernate.
            Id(x=> x.Id).GeneratedBy.Identity();
            // NotificationId is a plain string column, not a mapped reference, so nothing in this
            // mapping ties it to an existing notification row.
            Map(x => x.NotificationId);
            Map(x=> x.FileName);
            Map(x => x.CheckSumValue); 
            Map(x => x.ModifiedTime);
        }
    }
}
