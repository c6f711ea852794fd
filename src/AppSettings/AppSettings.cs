using System;
using FluentNHibernate.Mapping;

namespace Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification.Entities
{
    /// <summary>
    /// Has app settings stored in notification db
    /// </summary>
    [Serializable]
    public class AppSettings
    {
       /// <summary>
       /// AppSettings SQLite DB - Key column
       /// </summary>
        public virtual string Key { get; set; }

        /// <summary>
        /// AppSettings SQLite DB - Value column
        /// </summary>
        public virtual string Value { get; set; }


        /// <summary>
        /// AppSettings SQLite DB - IsEncrypted column
        /// </summary>
        public virtual bool IsEncrypted { get; set; }

        /// <summary>
        /// AppSettings SQLite DB - ModifiedTime column
        /// </summary>
        public virtual long ModifiedTime { get; set; }
    }

    /// <summary>
    /// Maps <see cref="AppSettings"/> to the corresponding SQL database table and columns
    /// </summary>
    public class AppSettingsMap : ClassMap<AppSettings>
    {
        /// <summary>
        /// Defines the mapping instructions of the <see cref="AppSettings"/> class
        /// </summary>
        public AppSettingsMap()
        {
            // Key is the primary key and is assigned by the caller, not generated. It must be set
            // before saving, and two settings with the same Key cannot both be stored.
            Id(x => x.Key).GeneratedBy.Assigned();
            Map(x => x.Value);
            // IsEncrypted is stored beside Value as a flag; this mapping does no encryption
            // itself.
            Map(x => x.IsEncrypted);
            Map(x => x.ModifiedTime);
        }
    }
}
