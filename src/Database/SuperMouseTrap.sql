-- SuperMouseTrap schema for MariaDB: the tables and the stored procedures that SuperMouseTrapContext
-- calls. A SQL Server schema is a database here, so dbo.CustomerInsert is CustomerInsert in dbo.
-- Inside a procedure an unqualified name that is also a parameter means the parameter, so the
-- columns are qualified. Loading it again over an earlier load keeps the rows and replaces the
-- procedures.

CREATE DATABASE IF NOT EXISTS dbo;
USE dbo;

CREATE TABLE IF NOT EXISTS Customer
(
    CustomerId INT AUTO_INCREMENT PRIMARY KEY,
    Guid CHAR(36) NOT NULL,
    Name CHAR(50),
    Phone CHAR(20)
);

CREATE TABLE IF NOT EXISTS Error
(
    ErrorId INT AUTO_INCREMENT PRIMARY KEY,
    Guid CHAR(36) NOT NULL,
    Date DATETIME NOT NULL,
    Description VARCHAR(4000)
);

CREATE TABLE IF NOT EXISTS `Order`
(
    OrderId INT AUTO_INCREMENT PRIMARY KEY,
    Guid CHAR(36) NOT NULL,
    CustomerId INT NOT NULL,
    OrderNumber CHAR(20),
    DateCreated DATETIME NOT NULL,
    CreatedBy CHAR(50)
);

CREATE TABLE IF NOT EXISTS OrderItem
(
    OrderItemId INT AUTO_INCREMENT PRIMARY KEY,
    Guid CHAR(36) NOT NULL,
    OrderId INT NOT NULL,
    Price DECIMAL(18, 2) NOT NULL,
    DateCreated DATETIME NOT NULL,
    CreatedBy CHAR(50)
);

CREATE TABLE IF NOT EXISTS `User`
(
    UserId INT AUTO_INCREMENT PRIMARY KEY,
    Guid CHAR(36) NOT NULL,
    Name CHAR(50),
    UserName CHAR(50),
    Password CHAR(50),
    DateCreated DATETIME NOT NULL,
    CreatedBy CHAR(50)
);

CREATE TABLE IF NOT EXISTS UserHistory
(
    UserHistoryId INT AUTO_INCREMENT PRIMARY KEY,
    Guid CHAR(36) NOT NULL,
    UserId INT NOT NULL,
    Description CHAR(255)
);

DELIMITER //

-- Customer

CREATE OR REPLACE PROCEDURE CustomerInsert(IN Guid CHAR(36), IN Name CHAR(50), IN Phone CHAR(20))
BEGIN
    INSERT INTO Customer (Guid, Name, Phone) VALUES (Guid, Name, Phone);
    SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE CustomerSelect(IN CustomerId INT)
    SELECT * FROM Customer c WHERE c.CustomerId = CustomerId //

CREATE OR REPLACE PROCEDURE CustomerFind(IN CustomerId INT, IN Guid CHAR(36), IN Name CHAR(50), IN Phone CHAR(20))
    SELECT * FROM Customer c
    WHERE (CustomerId IS NULL OR c.CustomerId = CustomerId)
      AND (Guid IS NULL OR c.Guid = Guid)
      AND (Name IS NULL OR c.Name = Name)
      AND (Phone IS NULL OR c.Phone = Phone) //

CREATE OR REPLACE PROCEDURE CustomerUpdate(IN CustomerId INT, IN Guid CHAR(36), IN Name CHAR(50), IN Phone CHAR(20))
    UPDATE Customer c SET c.Guid = Guid, c.Name = Name, c.Phone = Phone
    WHERE c.CustomerId = CustomerId //

CREATE OR REPLACE PROCEDURE CustomerDelete(IN CustomerId INT)
    DELETE c FROM Customer c WHERE c.CustomerId = CustomerId //

-- Error

CREATE OR REPLACE PROCEDURE ErrorInsert(IN Guid CHAR(36), IN Date DATETIME, IN Description VARCHAR(4000))
BEGIN
    INSERT INTO Error (Guid, Date, Description) VALUES (Guid, Date, Description);
    SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE ErrorSelect(IN ErrorId INT)
    SELECT * FROM Error e WHERE e.ErrorId = ErrorId //

CREATE OR REPLACE PROCEDURE ErrorFind(IN Date DATETIME, IN Description VARCHAR(4000), IN ErrorId INT, IN Guid CHAR(36))
    SELECT * FROM Error e
    WHERE (Date IS NULL OR e.Date = Date)
      AND (Description IS NULL OR e.Description = Description)
      AND (ErrorId IS NULL OR e.ErrorId = ErrorId)
      AND (Guid IS NULL OR e.Guid = Guid) //

CREATE OR REPLACE PROCEDURE ErrorUpdate(IN ErrorId INT, IN Guid CHAR(36), IN Date DATETIME, IN Description VARCHAR(4000))
    UPDATE Error e SET e.Guid = Guid, e.Date = Date, e.Description = Description
    WHERE e.ErrorId = ErrorId //

CREATE OR REPLACE PROCEDURE ErrorDelete(IN ErrorId INT)
    DELETE e FROM Error e WHERE e.ErrorId = ErrorId //

-- Order

CREATE OR REPLACE PROCEDURE OrderInsert(IN Guid CHAR(36), IN CustomerId INT, IN OrderNumber CHAR(20), IN DateCreated DATETIME, IN CreatedBy CHAR(50))
BEGIN
    INSERT INTO `Order` (Guid, CustomerId, OrderNumber, DateCreated, CreatedBy)
    VALUES (Guid, CustomerId, OrderNumber, DateCreated, CreatedBy);
    SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE OrderSelect(IN OrderId INT)
    SELECT * FROM `Order` o WHERE o.OrderId = OrderId //

CREATE OR REPLACE PROCEDURE OrderFind(IN CreatedBy CHAR(50), IN CustomerId INT, IN DateCreated DATETIME, IN Guid CHAR(36), IN OrderId INT, IN OrderNumber CHAR(20))
    SELECT * FROM `Order` o
    WHERE (CreatedBy IS NULL OR o.CreatedBy = CreatedBy)
      AND (CustomerId IS NULL OR o.CustomerId = CustomerId)
      AND (DateCreated IS NULL OR o.DateCreated = DateCreated)
      AND (Guid IS NULL OR o.Guid = Guid)
      AND (OrderId IS NULL OR o.OrderId = OrderId)
      AND (OrderNumber IS NULL OR o.OrderNumber = OrderNumber) //

CREATE OR REPLACE PROCEDURE OrderUpdate(IN OrderId INT, IN Guid CHAR(36), IN CustomerId INT, IN OrderNumber CHAR(20), IN DateCreated DATETIME, IN CreatedBy CHAR(50))
    UPDATE `Order` o SET o.Guid = Guid, o.CustomerId = CustomerId, o.OrderNumber = OrderNumber,
        o.DateCreated = DateCreated, o.CreatedBy = CreatedBy
    WHERE o.OrderId = OrderId //

CREATE OR REPLACE PROCEDURE OrderDelete(IN OrderId INT)
    DELETE o FROM `Order` o WHERE o.OrderId = OrderId //

-- OrderItem

CREATE OR REPLACE PROCEDURE OrderItemInsert(IN Guid CHAR(36), IN OrderId INT, IN Price DECIMAL(18, 2), IN DateCreated DATETIME, IN CreatedBy CHAR(50))
BEGIN
    INSERT INTO OrderItem (Guid, OrderId, Price, DateCreated, CreatedBy)
    VALUES (Guid, OrderId, Price, DateCreated, CreatedBy);
    SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE OrderItemSelect(IN OrderItemId INT)
    SELECT * FROM OrderItem i WHERE i.OrderItemId = OrderItemId //

CREATE OR REPLACE PROCEDURE OrderItemFind(IN CreatedBy CHAR(50), IN DateCreated DATETIME, IN Guid CHAR(36), IN OrderId INT, IN OrderItemId INT, IN Price DECIMAL(18, 2))
    SELECT * FROM OrderItem i
    WHERE (CreatedBy IS NULL OR i.CreatedBy = CreatedBy)
      AND (DateCreated IS NULL OR i.DateCreated = DateCreated)
      AND (Guid IS NULL OR i.Guid = Guid)
      AND (OrderId IS NULL OR i.OrderId = OrderId)
      AND (OrderItemId IS NULL OR i.OrderItemId = OrderItemId)
      AND (Price IS NULL OR i.Price = Price) //

CREATE OR REPLACE PROCEDURE OrderItemUpdate(IN OrderItemId INT, IN Guid CHAR(36), IN OrderId INT, IN Price DECIMAL(18, 2), IN DateCreated DATETIME, IN CreatedBy CHAR(50))
    UPDATE OrderItem i SET i.Guid = Guid, i.OrderId = OrderId, i.Price = Price,
        i.DateCreated = DateCreated, i.CreatedBy = CreatedBy
    WHERE i.OrderItemId = OrderItemId //

CREATE OR REPLACE PROCEDURE OrderItemDelete(IN OrderItemId INT)
    DELETE i FROM OrderItem i WHERE i.OrderItemId = OrderItemId //

-- User

CREATE OR REPLACE PROCEDURE UserInsert(IN Guid CHAR(36), IN Name CHAR(50), IN UserName CHAR(50), IN Password CHAR(50), IN DateCreated DATETIME, IN CreatedBy CHAR(50))
BEGIN
    INSERT INTO `User` (Guid, Name, UserName, Password, DateCreated, CreatedBy)
    VALUES (Guid, Name, UserName, Password, DateCreated, CreatedBy);
    SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE UserSelect(IN UserId INT)
    SELECT * FROM `User` u WHERE u.UserId = UserId //

CREATE OR REPLACE PROCEDURE UserFind(IN CreatedBy CHAR(50), IN DateCreated DATETIME, IN Guid CHAR(36), IN Name CHAR(50), IN Password CHAR(50), IN UserId INT, IN UserName CHAR(50))
    SELECT * FROM `User` u
    WHERE (CreatedBy IS NULL OR u.CreatedBy = CreatedBy)
      AND (DateCreated IS NULL OR u.DateCreated = DateCreated)
      AND (Guid IS NULL OR u.Guid = Guid)
      AND (Name IS NULL OR u.Name = Name)
      AND (Password IS NULL OR u.Password = Password)
      AND (UserId IS NULL OR u.UserId = UserId)
      AND (UserName IS NULL OR u.UserName = UserName) //

CREATE OR REPLACE PROCEDURE UserUpdate(IN UserId INT, IN Guid CHAR(36), IN Name CHAR(50), IN UserName CHAR(50), IN Password CHAR(50), IN DateCreated DATETIME, IN CreatedBy CHAR(50))
    UPDATE `User` u SET u.Guid = Guid, u.Name = Name, u.UserName = UserName, u.Password = Password,
        u.DateCreated = DateCreated, u.CreatedBy = CreatedBy
    WHERE u.UserId = UserId //

CREATE OR REPLACE PROCEDURE UserDelete(IN UserId INT)
    DELETE u FROM `User` u WHERE u.UserId = UserId //

-- UserHistory

CREATE OR REPLACE PROCEDURE UserHistoryInsert(IN Guid CHAR(36), IN UserId INT, IN Description CHAR(255))
BEGIN
    INSERT INTO UserHistory (Guid, UserId, Description) VALUES (Guid, UserId, Description);
    SELECT LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE UserHistorySelect(IN UserHistoryId INT)
    SELECT * FROM UserHistory h WHERE h.UserHistoryId = UserHistoryId //

CREATE OR REPLACE PROCEDURE UserHistoryFind(IN Description CHAR(255), IN Guid CHAR(36), IN UserHistoryId INT, IN UserId INT)
    SELECT * FROM UserHistory h
    WHERE (Description IS NULL OR h.Description = Description)
      AND (Guid IS NULL OR h.Guid = Guid)
      AND (UserHistoryId IS NULL OR h.UserHistoryId = UserHistoryId)
      AND (UserId IS NULL OR h.UserId = UserId) //

CREATE OR REPLACE PROCEDURE UserHistoryUpdate(IN UserHistoryId INT, IN Guid CHAR(36), IN UserId INT, IN Description CHAR(255))
    UPDATE UserHistory h SET h.Guid = Guid, h.UserId = UserId, h.Description = Description
    WHERE h.UserHistoryId = UserHistoryId //

CREATE OR REPLACE PROCEDURE UserHistoryDelete(IN UserHistoryId INT)
    DELETE h FROM UserHistory h WHERE h.UserHistoryId = UserHistoryId //

DELIMITER ;
