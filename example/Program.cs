/*
 * Command-line demo of the user-history repository: the first argument is a user id, and each
 * later argument is inserted as a history entry with a fresh Guid. It then lists that user's
 * entries, appends " (changed)" to the first inserted entry, writes it back and reads it again to
 * show the stored text. Finally it deletes that entry and prints the row count.
 */
using System;
using EnterpriseCodeGeneration.Example.DomainTypes;
using EnterpriseCodeGeneration.Example.Repositories;

namespace EnterpriseCodeGeneration.Example
{
    /// <summary>
    /// Records, lists, changes and deletes a user's history through UserHistoryRepository.
    /// </summary>
    public static class Program
    {
        public static Int32 Main(String[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Example.exe USER_ID DESCRIPTION [DESCRIPTION ...]");
                return 1;
            }

            // Int32.Parse throws on a non-numeric or out-of-range id, and nothing here catches it.
            Int32 userId = Int32.Parse(args[0]);
            UserHistoryRepository repository = new UserHistoryRepository();

            Int32 firstId = 0;
            for (Int32 i = 1; i < args.Length; i++)
            {
                Int32 userHistoryId = repository.UserHistoryInsert(Guid.NewGuid(), userId, args[i]);
                // 0 means no id has been kept yet. For args "5 a b" with inserts returning 11 and
                // 12, firstId ends as 11.
                if (firstId == 0) firstId = userHistoryId;
                Console.WriteLine("recorded entry {0}", userHistoryId);
            }

            Console.WriteLine("history of user {0}:", userId);
            foreach (UserHistory entry in repository.UserHistoryFind(userId: userId))
            {
                Console.WriteLine("  {0} {1} user {2}: {3}", entry.UserHistoryId, entry.Guid, entry.UserId, entry.Description);
            }

            UserHistory first = repository.UserHistorySelect(firstId);
            first.Description = first.Description + " (changed)";
            repository.UserHistoryUpdate(first);
            Console.WriteLine("entry {0} now reads: {1}", firstId, repository.UserHistorySelect(firstId).Description);

            Console.WriteLine("deleted entry {0}: {1} row(s)", firstId, repository.UserHistoryDelete(firstId));
            return 0;
        }
    }
}
