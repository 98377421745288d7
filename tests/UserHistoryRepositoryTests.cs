/*
 * Runs one pass over UserHistoryRepository on the configured database, checking each step by
 * reading back. It inserts through each Insert overload, selects, finds by user id and by Guid,
 * updates through each Update overload and deletes. The user id is drawn at random from a high
 * range, so the finds by user id are likely to see only this run's two rows.
 */
using System;
using EnterpriseCodeGeneration.Example.DomainTypes;
using EnterpriseCodeGeneration.Example.Repositories;
using Xunit;

namespace EnterpriseCodeGeneration.Example.Tests
{
    public class UserHistoryRepositoryTests
    {
        [Fact]
        public void RecordsReadsFindsChangesAndDeletesAUsersHistory()
        {
            UserHistoryRepository repository = new UserHistoryRepository();
            // Next's upper bound is exclusive, so the id falls between 1000000 and 2147483646.
            Int32 userId = new Random().Next(1000000, Int32.MaxValue);
            Guid firstGuid = Guid.NewGuid();
            Guid secondGuid = Guid.NewGuid();

            Int32 firstId = repository.UserHistoryInsert(firstGuid, userId, "logged in");
            Int32 secondId = repository.UserHistoryInsert(new UserHistory { Guid = secondGuid, UserId = userId, Description = "logged out" });
            Assert.NotEqual(firstId, secondId);

            UserHistory first = repository.UserHistorySelect(firstId);
            Assert.Equal(firstId, first.UserHistoryId);
            Assert.Equal(firstGuid, first.Guid);
            Assert.Equal(userId, first.UserId);
            Assert.Equal("logged in", first.Description);

            // The list is compared in order, so Find must return the first insert before the
            // second.
            Assert.Equal(new[] { firstId, secondId }, repository.UserHistoryFind(userId: userId).ConvertAll(h => h.UserHistoryId));
            Assert.Equal(secondId, Assert.Single(repository.UserHistoryFind(guid: secondGuid)).UserHistoryId);

            Assert.Equal(1, repository.UserHistoryUpdate(firstId, firstGuid, userId, "changed password"));
            Assert.Equal("changed password", repository.UserHistorySelect(firstId).Description);
            first.Description = "signed in";
            Assert.Equal(1, repository.UserHistoryUpdate(first));
            Assert.Equal("signed in", repository.UserHistorySelect(firstId).Description);

            Assert.Equal(1, repository.UserHistoryDelete(firstId));
            Assert.Equal(secondId, Assert.Single(repository.UserHistoryFind(userId: userId)).UserHistoryId);
        }
    }
}
