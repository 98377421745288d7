/*
 * Gives callers UserHistory record operations (select by id, filtered find, insert, update,
 * delete), each passing its arguments on to the matching SuperMouseTrapContext method and
 * returning that method's result. The object overloads unpack a UserHistory and call the scalar
 * overload, so both routes reach the same context call.
 */
using EnterpriseCodeGeneration.Example.DataBaseContexts;
using EnterpriseCodeGeneration.Example.DomainTypes;
using EnterpriseCodeGeneration.Example.Repositories.Base;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace EnterpriseCodeGeneration.Example.Repositories {
    public class UserHistoryRepository : AbstractRepository {
        //
        // Select UserHistory
        //
        public UserHistory UserHistorySelect(int userHistoryId) {
            return SuperMouseTrapContext.UserHistorySelect(userHistoryId);
        }

        //
        // Find UserHistory
        //
        public List<UserHistory> UserHistoryFind(int? userHistoryId = null, Guid? guid = null, int? userId = null, String description = null) {
            // The context takes the filters in a different order (description, guid, id, userId)
            // than this method declares, and any filter left unset is passed on as null.
            return SuperMouseTrapContext.UserHistoryFind(description, guid, userHistoryId, userId);
        }

        //
        // Insert UserHistory
        //
        public int UserHistoryInsert(Guid guid, int userId, string description) {
            return SuperMouseTrapContext.UserHistoryInsert(guid, userId, description);
        }
        /// <summary>
        /// Copies only Guid, UserId and Description, so obj.UserHistoryId is ignored on insert; a
        /// null obj throws NullReferenceException.
        /// </summary>
        public int UserHistoryInsert(UserHistory obj) {
            return UserHistoryInsert(obj.Guid, obj.UserId, obj.Description);
        }

        //
        // Update UserHistory
        //
        public int UserHistoryUpdate(int userHistoryId, Guid guid, int userId, string description) {
            return SuperMouseTrapContext.UserHistoryUpdate(userHistoryId, guid, userId, description);
        }
        /// <summary>
        /// obj.UserHistoryId picks which record receives the other three values.
        /// </summary>
        public int UserHistoryUpdate(UserHistory obj) {
            return UserHistoryUpdate(obj.UserHistoryId, obj.Guid, obj.UserId, obj.Description);
        }

        //
        // Delete UserHistory
        //
        public int UserHistoryDelete(int userHistoryId) {
            return SuperMouseTrapContext.UserHistoryDelete(userHistoryId);
        }
    }
}
