/*
 * Takes a name and a notification type as its two arguments; with fewer than two it prints usage
 * and exits with code 1.
 */
using System;
using System.Linq;
using NHibernate.Linq;
using Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification;
using Torritix.DordeTor.Client.NotificationDatabaseUpgrade.Notification.Entities;

// Saves one notification in NotificationManager.db of the current folder and prints all stored ones.
if (args.Length < 2)
{
    Console.WriteLine("usage: example NAME NOTIFICATION_TYPE");
    return 1;
}

using var unitOfWork = new NotificationDBUpgrade().StartDbUpgrade();
unitOfWork.Session.Save(new NotificationDetails { Name = args[0], NotificationType = args[1] });
// Without this commit, the save would be rolled back when the unit of work is disposed at the end
// of the program.
unitOfWork.Commit();
foreach (var notification in unitOfWork.Session.Query<NotificationDetails>().OrderBy(n => n.QueueId))
{
    Console.WriteLine($"{notification.QueueId}\t{notification.Name}\t{notification.NotificationType}");
}
return 0;
