/*
 * Checks the repository layer against the shared store. Each RepositoryServiceBase has its own
 * UnitOfWork, so reading an entity back through a second service shows what was really committed.
 * The tests cover soft deletion and restoring, validation on save, the last-added query on an
 * empty set, and change tracking with activity logging in edit mode. They also cover the stamping
 * of UpdatedOn and the log's user name. The file also defines the "Core store" collection, which
 * runs these tests and the presenter tests one at a time.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using Solmeren.Core.ActivityLogs;
using Solmeren.Core.RepositoryFramework;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// DisableParallelization keeps this collection from running alongside any other collection,
    /// not just its own members from running alongside each other.
    /// </summary>
    [CollectionDefinition("Core store", DisableParallelization = true)]
    public class CoreStoreCollection { }

    /// <summary>
    /// Customer entity whose Validate requires a Name. The DisplayName on Name is what the activity
    /// log records as the property name.
    /// </summary>
    public class RepoCustomer : XPRepositoryObject<RepoCustomer>
    {
        public RepoCustomer(Session session) : base(session) { }

        [DisplayName("Nazwa")]
        public string Name { get; set; }

        public string City { get; set; }

        public override void Validate()
        {
            if (string.IsNullOrEmpty(Name))
                throw new ValidationException("Nazwa jest wymagana");
        }
    }

    /// <summary>
    /// An entity type no test ever saves, so its collection stays empty for the last-added test.
    /// </summary>
    public class RepoEmpty : XPRepositoryObject<RepoEmpty>
    {
        public RepoEmpty(Session session) : base(session) { }
        public override void Validate() { }
    }

    [Collection("Core store")]
    public class RepositoryFrameworkTests
    {
        private static RepositoryServiceBase<RepoCustomer> NewService()
        {
            return new RepositoryServiceBase<RepoCustomer>(new UnitOfWork());
        }

        private static RepoCustomer Stored(string name, string city)
        {
            var service = NewService();
            var customer = new RepoCustomer(service.Session) { Name = name, City = city };
            service.SaveAndCommit(customer);
            return customer;
        }

        [Fact]
        public void SavedEntityIsFoundAgainInAnotherUnitOfWork()
        {
            // Committed through one helper service and read through another, so the object found
            // is a different instance loaded from the store, no longer new, and UpdatedOn stays
            // null after only the first save.
            var saved = Stored("Urząd Gminy", "Testowo");

            var found = NewService().GetBy(saved.Oid);

            Assert.NotSame(saved, found);
            Assert.Equal("Testowo", found.City);
            Assert.False(found.IsNew);
            Assert.Null(found.UpdatedOn);
        }

        [Fact]
        public void DeleteIsWrittenOnlyOnCommitAndCanBeRestored()
        {
            var saved = Stored("Do usunięcia", "A");
            var service = NewService();
            var entity = service.GetBy(saved.Oid);

            // Delete only marks the entity in this service's unit of work, so another service
            // still finds the row until Commit writes it.
            service.Delete(entity);
            Assert.NotNull(NewService().GetBy(saved.Oid));

            // After the commit GetBy no longer finds the row, but GetDeletedCollection still lists
            // it, and Restore makes it found again.
            service.Commit();
            Assert.Null(NewService().GetBy(saved.Oid));
            var deleted = NewService().GetDeletedCollection().Single(c => c.Oid == saved.Oid);

            var restoring = NewService();
            // The entity to restore is taken from the restoring service's own deleted collection,
            // so it belongs to that service's session.
            restoring.Restore(restoring.GetDeletedCollection().Single(c => c.Oid == saved.Oid));
            Assert.NotNull(NewService().GetBy(saved.Oid));
        }

        [Fact]
        public void InvalidEntityIsRefusedButAnInvalidStoredOneCanBeDeleted()
        {
            var service = NewService();
            var bad = new RepoCustomer(service.Session) { City = "Bez nazwy" };
            // SaveAndCommit runs Validate and lets its ValidationException through with the
            // entity's message.
            var e = Assert.Throws<ValidationException>(() => service.SaveAndCommit(bad));
            Assert.Equal("Nazwa jest wymagana", e.Message);

            var saved = Stored("Ważna", "B");
            var deleting = NewService();
            var entity = deleting.GetBy(saved.Oid);
            // DeleteAndCommit succeeds although the name is now null, so the name rule never stops
            // a deletion.
            entity.Name = null;
            deleting.DeleteAndCommit(entity);
            Assert.Null(NewService().GetBy(saved.Oid));
        }

        [Fact]
        public void LastAddedOfAnEmptyCollectionThrows()
        {
            var service = new RepositoryServiceBase<RepoEmpty>(new UnitOfWork());
            // On an empty collection IsCollectionEmpty is true and GetLastAdded throws
            // InvalidOperationException instead of returning null.
            Assert.True(service.IsCollectionEmpty());
            Assert.Throws<InvalidOperationException>(() => service.GetLastAdded());
        }

        [Fact]
        public void ChangesAreTrackedAndLoggedOnlyInEditMode()
        {
            var saved = Stored("Stara", "C");
            var service = NewService();
            var entity = service.GetBy(saved.Oid);

            // Outside edit mode a change is not tracked: IsModified stays false and saving writes
            // no modification log entry.
            entity.City = "D";
            Assert.False(entity.IsModified);
            service.SaveAndCommit(entity);
            Assert.Empty(service.ActivityLogService.GetAll(entity).Where(l => l.Type == ActivityLog.ModificationTypes.Modyfied));

            // SetEditMode alone does not count as a modification; only the later change of Name
            // does.
            entity.SetEditMode();
            Assert.False(entity.IsModified);
            entity.Name = "Nowa";
            Assert.True(entity.IsModified);
            service.SaveAndCommit(entity);

            // Read through a new log service, the single modification entry holds the DisplayName
            // "Nazwa" together with the old and new values, and ToString composes them into one
            // sentence.
            var log = new ActivityLogService(new UnitOfWork()).GetAll(entity).Single(l => l.Type == ActivityLog.ModificationTypes.Modyfied);
            Assert.Equal("Nazwa", log.PropertyName);
            Assert.Equal("Stara", log.OldValue);
            Assert.Equal("Nowa", log.NewValue);
            Assert.Equal("Dziennik zmian obiektu. RepoCustomer (" + entity.Oid + "). Pole Nazwa. Zmodyfikowano obiekt. Stara wartość: Stara. Nowa wartość: Nowa.", log.ToString());
        }

        [Fact]
        public void AChangeSavedTwiceInEditModeIsLoggedOnce()
        {
            var saved = Stored("Raz", "F");
            var service = NewService();
            var entity = service.GetBy(saved.Oid);

            entity.SetEditMode();
            entity.City = "G";
            service.SaveAndCommit(entity);
            service.SaveAndCommit(entity);

            // One change saved twice in edit mode gives a single modification entry, so the second
            // save does not log the same change again.
            Assert.Single(new ActivityLogService(new UnitOfWork()).GetAll(entity).Where(l => l.Type == ActivityLog.ModificationTypes.Modyfied));
        }

        [Fact]
        public void SecondSaveStampsUpdatedOnUnlessImported()
        {
            var saved = Stored("Daty", "E");
            var service = NewService();
            var entity = service.GetBy(saved.Oid);
            // An import object keeps UpdatedOn null on save. After the flag is cleared, the next
            // save sets UpdatedOn.
            entity.IsImportObject = true;
            service.SaveAndCommit(entity);
            Assert.Null(entity.UpdatedOn);

            entity.IsImportObject = false;
            service.SaveAndCommit(entity);
            Assert.NotNull(entity.UpdatedOn);
            Assert.True(saved.IsDirty);
        }

        [Fact]
        public void ActivityLogServiceKeepsAGivenUserAndFillsAMissingOne()
        {
            // UserName is static and applies to every ActivityLogService created afterwards. Save
            // keeps a UserId that was already set and fills in only a missing one.
            ActivityLogService.UserName = "operator";
            var service = new ActivityLogService(new UnitOfWork());
            var own = new ActivityLog(service.Session) { EntityName = "X", UserId = "inny" };
            var blank = new ActivityLog(service.Session) { EntityName = "X" };

            service.Save(own);
            service.Save(blank);

            Assert.Equal("inny", own.UserId);
            Assert.Equal("operator", blank.UserId);
            Assert.Equal(string.Empty, own.CanBeDeleted);
        }
    }
}
