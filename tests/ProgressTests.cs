/*
 * Sends notifications through the backup engine's subject and reads back through the remoting
 * progress manager what the progress handler made of them. ProgressGetter gives a full snapshot,
 * and NextProgressGetter gives only the parts changed since the last read. A finish notification
 * clears the folder text, and it asks for a system shutdown only once the GUI has checked that
 * option; the request shows as a console line written from another thread. The last test checks
 * field by field that the notification progress data converts into the DTO.
 */
#region Usings

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DalnoVan.Backuper;
using DalnoVan.Common.NotificationConstents;
using DalnoVan.Entities.Progress;
using DalnoVan.Interfaces;
using DalnoVan.Remoting.Service.Factory;
using DalnoVan.Remoting.Service.Interfaces;
using DalnoVan.Service.Business.Progress;
using Xunit;
using NotificationProgressData = DalnoVan.Common.NotificationConstents.ProgressData;
using ProgressData = DalnoVan.Entities.Progress.ProgressData;

#endregion

namespace DalnoVan.Service.Tests
{
    public class ProgressTests
    {
        private readonly ISubject subject = BackupService.Instance.Subject;
        private readonly IServiceProgressManager manager;

        public ProgressTests()
        {
            // xUnit builds a new instance for every test, so the handler is subscribed before each
            // one.
            ProgressHandler.Instance.Subscribe();
            manager = FactoryManager.Instance.ServerRemoteObjectsFatory.ProgressManager;
        }

        [Fact]
        public void BackupNotificationsReachTheProgressManager()
        {
            subject.Notify(NMode.Backup_Started, "Nightly");
            subject.Notify(NMode.Backuping_File, "/data/a.txt");
            subject.Notify(NMode.Backup_Progress, new NotificationProgressData { TotalBytes = 100, TotalProcessedBytes = 40 });

            ProgressData progress = manager.ProgressGetter();
            Assert.Equal(new ProgressText("Performing the backup task", "Nightly"), progress.Folder);
            Assert.Equal(new FileProgressText("Backing up", "/data/a.txt"), progress.File);
            Assert.Equal(40, progress.Progress.TotalProcessedBytes);

            // Backuped_NewFile with no data clears the file text to Empty.
            subject.Notify(NMode.Backuped_NewFile, null);
            Assert.Equal(FileProgressText.Empty, manager.ProgressGetter().File);
        }

        [Fact]
        public void DeltaHoldsOnlyWhatChangedUntilASnapshotIsRead()
        {
            subject.Notify(NMode.Backup_Started, "Nightly");
            subject.Notify(NMode.Backuping_File, "a");
            // The first delta carries the folder set by Backup_Started; reading it empties the
            // delta, so a second read with no new notification is null.
            Assert.NotNull(manager.NextProgressGetter().Folder);
            Assert.Null(manager.NextProgressGetter());

            subject.Notify(NMode.Backuping_File, "b");
            ProgressData delta = manager.NextProgressGetter();
            // Only the file changed, so the delta's folder is null.
            Assert.Equal(new object[] { null, "b" }, new object[] { delta.Folder, delta.File.Resource });

            subject.Notify(NMode.DeletingFolder, new object[] { "old", 3 });
            delta = manager.NextProgressGetter();
            // DeletingFolder takes an object array of folder name and file count; it sets the
            // folder, clears the file and sets TotalFiles, and all three show in one delta.
            Assert.Equal(new object[] { "old", FileProgressText.Empty, 3 }, new object[] { delta.Folder.Resource, delta.File, delta.Progress.TotalFiles });

            // Reading a snapshot resets the delta, so the next delta carries the folder again
            // although only the file changed.
            manager.ProgressGetter();
            subject.Notify(NMode.Backuping_File, "c");
            Assert.Equal("old", manager.NextProgressGetter().Folder.Resource);
        }

        [Fact]
        public void FinishedAsksAShutdownOnlyWhenChecked()
        {
            TextWriter output = Console.Out;
            StringWriter buffer = new StringWriter();
            TextWriter log = TextWriter.Synchronized(buffer);
            // The shutdown thread writes through the synchronized writer, which locks itself.
            Func<string> written = () => { lock (log) { return buffer.ToString(); } };
            Console.SetOut(log);
            try
            {
                subject.Notify(NMode.Backup_Started, "Nightly");
                subject.Notify(NMode.Backup_Finished, null);
                Assert.Equal(ProgressText.Empty, manager.ProgressGetter().Folder);
                // The pause gives any shutdown thread time to write, so the missing line means no
                // shutdown was asked for.
                Thread.Sleep(300);
                Assert.DoesNotContain("shutdown", written());

                FactoryManager.Instance.ServerRemoteObjectsFatory.GuiServiceCommunication.IsShutdownChecked = true;
                // With the option checked, Restore_Finished leads to a shutdown request written
                // from another thread, so the loop polls up to 100 times at 50 ms, five seconds in
                // all.
                subject.Notify(NMode.Restore_Finished, null);
                for (int wait = 0; wait < 100 && !written().Contains("shutdown"); wait++)
                {
                    Thread.Sleep(50);
                }
                Assert.Contains("shutdown", written());
            }
            finally
            {
                // The flag lives on a shared GUI communication object, so it is cleared for later
                // tests before the console is put back.
                FactoryManager.Instance.ServerRemoteObjectsFatory.GuiServiceCommunication.IsShutdownChecked = false;
                Console.SetOut(output);
            }
        }

        [Fact]
        public void ConversionCopiesEveryField()
        {
            NotificationProgressData source = new NotificationProgressData();
            PropertyInfo[] fields = typeof(NotificationProgressData).GetProperties();
            for (int i = 0; i < fields.Length; i++)
            {
                Type type = fields[i].PropertyType;
                // Each property gets a value tied to its index: bools alternate, DateTimes differ
                // by i days, and any other type gets i + 1 through Convert.ChangeType, which must
                // be able to convert an int to that type.
                fields[i].SetValue(source, type == typeof(bool) ? (object)(i % 2 == 0)
                    : type == typeof(DateTime) ? new DateTime(2026, 1, 1).AddDays(i) : Convert.ChangeType(i + 1, type));
            }

            ProcessedSizeProgressData copy = ProgressDTOConverter.CreateProgressDataDTO(source);

            // The count of 28 makes any property added to the notification data fail here and so
            // draw attention to the conversion.
            Assert.Equal(28, fields.Length);
            // The comparison uses name=value strings so a mismatch names the property; a DTO
            // lacking a property of that name gives null from GetProperty and throws.
            Assert.Equal(fields.Select(field => field.Name + "=" + field.GetValue(source)),
                fields.Select(field => field.Name + "=" + typeof(ProcessedSizeProgressData).GetProperty(field.Name).GetValue(copy)));
        }
    }
}
