/*
 * xUnit tests that call the database context directly against the database named by the configured
 * connection string. For five tables they cover insert, select, find, update and delete, and they
 * also check what an unknown id does, how Find combines its filters and how a mapper handles a
 * second row. xUnit builds a new instance per test, so each test gets its own context. Ids
 * returned by Insert are reused by the later calls in the same test.
 */
using System;
using System.Configuration;
using System.Data;
using EnterpriseCodeGeneration.Example.DataBaseContexts;
using EnterpriseCodeGeneration.Example.DomainMappers;
using EnterpriseCodeGeneration.Example.DomainTypes;
using Xunit;

namespace EnterpriseCodeGeneration.Example.Tests
{
    public class SuperMouseTrapContextTests
    {
        /// <summary>
        /// Uses the same connection-string name as the repositories, so the test config needs that
        /// entry and the database must be reachable.
        /// </summary>
        private readonly SuperMouseTrapContext _context = new SuperMouseTrapContext(ConfigurationManager.ConnectionStrings["SuperMouseTrap"].ConnectionString);
        /// <summary>
        /// Whole seconds only, so the equality checks after a round trip do not depend on
        /// sub-second precision.
        /// </summary>
        private readonly DateTime _date = new DateTime(2026, 12, 13, 10, 20, 30);

        [Fact]
        public void CustomerInsertSelectFindUpdateDelete()
        {
            Guid guid = Guid.NewGuid();
            Int32 customerId = _context.CustomerInsert(guid, "Ann Smith", "555-0100");

            Customer customer = _context.CustomerSelect(customerId);
            Assert.Equal(new Object[] { customerId, guid, "Ann Smith", "555-0100" }, new Object[] { customer.CustomerId, customer.Guid, customer.Name, customer.Phone });
            // As these calls use it, Find takes one nullable filter per column, in alphabetical
            // order of column name (CustomerId, Guid, Name, Phone). That differs from the order
            // Insert takes. Only the fresh Guid is set here, so Assert.Single expects exactly one
            // match.
            Assert.Equal(customerId, Assert.Single(_context.CustomerFind(null, guid, null, null)).CustomerId);

            guid = Guid.NewGuid();
            // Update rewrites every column except the id and returns the affected-row count, 1 for
            // an existing row.
            Assert.Equal(1, _context.CustomerUpdate(customerId, guid, "Bob Jones", "555-0199"));
            customer = _context.CustomerSelect(customerId);
            Assert.Equal(new Object[] { customerId, guid, "Bob Jones", "555-0199" }, new Object[] { customer.CustomerId, customer.Guid, customer.Name, customer.Phone });

            Assert.Equal(1, _context.CustomerDelete(customerId));
            // After the delete, a Find on the id gives an empty list rather than null or an
            // exception.
            Assert.Empty(_context.CustomerFind(customerId, null, null, null));
        }

        [Fact]
        public void ErrorInsertSelectFindUpdateDelete()
        {
            Guid guid = Guid.NewGuid();
            Int32 errorId = _context.ErrorInsert(guid, _date, "disk full");

            Error error = _context.ErrorSelect(errorId);
            Assert.Equal(new Object[] { errorId, guid, _date, "disk full" }, new Object[] { error.ErrorId, error.Guid, error.Date, error.Description });
            // Error's filters run Date, Description, ErrorId, Guid, so the Guid is last here and
            // the id is third at the delete check.
            Assert.Equal(errorId, Assert.Single(_context.ErrorFind(null, null, null, guid)).ErrorId);

            guid = Guid.NewGuid();
            Assert.Equal(1, _context.ErrorUpdate(errorId, guid, _date.AddDays(1), "disk replaced"));
            error = _context.ErrorSelect(errorId);
            Assert.Equal(new Object[] { errorId, guid, _date.AddDays(1), "disk replaced" }, new Object[] { error.ErrorId, error.Guid, error.Date, error.Description });

            Assert.Equal(1, _context.ErrorDelete(errorId));
            Assert.Empty(_context.ErrorFind(null, null, errorId, null));
        }

        [Fact]
        public void OrderInsertSelectFindUpdateDelete()
        {
            Guid guid = Guid.NewGuid();
            Int32 orderId = _context.OrderInsert(guid, 7, "SO-1001", _date, "ann");

            Order order = _context.OrderSelect(orderId);
            Assert.Equal(new Object[] { orderId, guid, 7, "SO-1001", _date, "ann" }, new Object[] { order.OrderId, order.Guid, order.CustomerId, order.OrderNumber, order.DateCreated, order.CreatedBy });
            // Order's filters run CreatedBy, CustomerId, DateCreated, Guid, OrderId, OrderNumber:
            // the Guid is fourth and the id is fifth.
            Assert.Equal(orderId, Assert.Single(_context.OrderFind(null, null, null, guid, null, null)).OrderId);

            guid = Guid.NewGuid();
            Assert.Equal(1, _context.OrderUpdate(orderId, guid, 8, "SO-1002", _date.AddDays(1), "bob"));
            order = _context.OrderSelect(orderId);
            Assert.Equal(new Object[] { orderId, guid, 8, "SO-1002", _date.AddDays(1), "bob" }, new Object[] { order.OrderId, order.Guid, order.CustomerId, order.OrderNumber, order.DateCreated, order.CreatedBy });

            Assert.Equal(1, _context.OrderDelete(orderId));
            Assert.Empty(_context.OrderFind(null, null, null, null, orderId, null));
        }

        [Fact]
        public void OrderItemInsertSelectFindUpdateDelete()
        {
            Guid guid = Guid.NewGuid();
            Int32 orderItemId = _context.OrderItemInsert(guid, 7, 12.34m, _date, "ann");

            OrderItem item = _context.OrderItemSelect(orderItemId);
            // Decimal equality ignores trailing zeros, so 12.340 read back still equals 12.34m.
            Assert.Equal(new Object[] { orderItemId, guid, 7, 12.34m, _date, "ann" }, new Object[] { item.OrderItemId, item.Guid, item.OrderId, item.Price, item.DateCreated, item.CreatedBy });
            // OrderItem's filters run CreatedBy, DateCreated, Guid, OrderId, OrderItemId, Price.
            Assert.Equal(orderItemId, Assert.Single(_context.OrderItemFind(null, null, guid, null, null, null)).OrderItemId);

            guid = Guid.NewGuid();
            Assert.Equal(1, _context.OrderItemUpdate(orderItemId, guid, 8, 99.5m, _date.AddDays(1), "bob"));
            item = _context.OrderItemSelect(orderItemId);
            Assert.Equal(new Object[] { orderItemId, guid, 8, 99.5m, _date.AddDays(1), "bob" }, new Object[] { item.OrderItemId, item.Guid, item.OrderId, item.Price, item.DateCreated, item.CreatedBy });

            Assert.Equal(1, _context.OrderItemDelete(orderItemId));
            Assert.Empty(_context.OrderItemFind(null, null, null, null, orderItemId, null));
        }

        [Fact]
        public void UserInsertSelectFindUpdateDelete()
        {
            Guid guid = Guid.NewGuid();
            Int32 userId = _context.UserInsert(guid, "Ann Smith", "ann", "secret", _date, "admin");

            User user = _context.UserSelect(userId);
            Assert.Equal(new Object[] { userId, guid, "Ann Smith", "ann", "secret", _date, "admin" }, new Object[] { user.UserId, user.Guid, user.Name, user.UserName, user.Password, user.DateCreated, user.CreatedBy });
            // User's filters run CreatedBy, DateCreated, Guid, Name, Password, UserId, UserName,
            // so the Guid is third and the id is sixth.
            Assert.Equal(userId, Assert.Single(_context.UserFind(null, null, guid, null, null, null, null)).UserId);

            guid = Guid.NewGuid();
            Assert.Equal(1, _context.UserUpdate(userId, guid, "Bob Jones", "bob", "hidden", _date.AddDays(1), "root"));
            user = _context.UserSelect(userId);
            Assert.Equal(new Object[] { userId, guid, "Bob Jones", "bob", "hidden", _date.AddDays(1), "root" }, new Object[] { user.UserId, user.Guid, user.Name, user.UserName, user.Password, user.DateCreated, user.CreatedBy });

            Assert.Equal(1, _context.UserDelete(userId));
            Assert.Empty(_context.UserFind(null, null, null, null, null, userId, null));
        }

        [Fact]
        public void UnknownIdSelectsAnEmptyObjectAndChangesNoRow()
        {
            // An id with no row yields a new object holding defaults (id 0, Name null) rather than
            // null. Callers must check the id, not test for null. Update and delete on that id
            // report 0 rows.
            Customer customer = _context.CustomerSelect(-1);
            Assert.Equal(0, customer.CustomerId);
            Assert.Null(customer.Name);
            Assert.Equal(0, _context.CustomerUpdate(-1, Guid.NewGuid(), "Nobody", "0"));
            Assert.Equal(0, _context.CustomerDelete(-1));
        }

        [Fact]
        public void FindMatchesEverySetFilterAndIgnoresNullOnes()
        {
            Guid guid = Guid.NewGuid();
            Guid otherGuid = Guid.NewGuid();
            // The two rows differ only in Guid, so Name or Phone alone cannot tell them apart.
            Int32 customerId = _context.CustomerInsert(guid, "Same Name", "555-0100");
            Int32 otherId = _context.CustomerInsert(otherGuid, "Same Name", "555-0100");

            Assert.Equal(customerId, Assert.Single(_context.CustomerFind(null, guid, null, null)).CustomerId);
            // Set filters combine with AND: the first row's id together with the second row's Guid
            // matches nothing.
            Assert.Empty(_context.CustomerFind(customerId, otherGuid, null, null));
            // With no filter Find returns every row, rows from other runs included, so only the
            // two ids inserted here are counted.
            Assert.Equal(2, _context.CustomerFind(null, null, null, null).FindAll(c => c.CustomerId == customerId || c.CustomerId == otherId).Count);
        }

        [Fact]
        public void MapOneThrowsOnASecondRow()
        {
            // An in-memory table with the Customer columns supplies a real IDataReader without a
            // database.
            DataTable table = new DataTable();
            table.Columns.Add("CustomerId", typeof(Int32));
            table.Columns.Add("Guid", typeof(Guid));
            table.Columns.Add("Name", typeof(String));
            table.Columns.Add("Phone", typeof(String));
            table.Rows.Add(1, Guid.NewGuid(), "Ann", "1");
            table.Rows.Add(2, Guid.NewGuid(), "Bob", "2");

            // Assert.Throws matches exactly System.Exception, so MapOne throwing a derived
            // exception type would fail this test.
            Assert.Throws<Exception>(() => new CustomerMapper().MapOne(table.CreateDataReader()));
        }
    }
}
