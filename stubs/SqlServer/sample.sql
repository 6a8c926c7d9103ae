-- Stand-in for SQL Server: the sample database BackEndSample and its login, in MariaDB. Three
-- related tables (Invoice refers to Customer, InvoiceLine to Invoice; InvoiceLine has a two-column
-- key) and the procedures named as SqlScriptWriter names them. The identity key of each Insert
-- procedure is INOUT, as SQL Server reports an OUTPUT parameter. Column references in the
-- procedures are qualified by their table, since MariaDB would read a bare name as the parameter.
DROP DATABASE IF EXISTS BackEndSample;
CREATE DATABASE BackEndSample;
USE BackEndSample;

CREATE TABLE Customer (
    CustomerId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Name varchar(50) NOT NULL,
    Email varchar(100) NULL
) ENGINE=InnoDB;

CREATE TABLE Invoice (
    InvoiceId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CustomerId int NOT NULL,
    IssuedOn datetime NOT NULL,
    Total decimal(10,2) NULL,
    Note varchar(1000) NULL,
    CONSTRAINT FK_Invoice_Customer FOREIGN KEY (CustomerId) REFERENCES Customer (CustomerId)
) ENGINE=InnoDB;

CREATE TABLE InvoiceLine (
    InvoiceId int NOT NULL,
    LineNumber int NOT NULL,
    Product char(40) NOT NULL,
    Quantity int NOT NULL,
    PRIMARY KEY (InvoiceId, LineNumber),
    CONSTRAINT FK_InvoiceLine_Invoice FOREIGN KEY (InvoiceId) REFERENCES Invoice (InvoiceId)
) ENGINE=InnoDB;

INSERT INTO Customer (Name, Email) VALUES ('Ada Lovelace', 'ada@example.org'), ('Alan Turing', NULL);
INSERT INTO Invoice (CustomerId, IssuedOn, Total) VALUES (1, '2026-01-15 10:00:00', 120.50);
INSERT INTO InvoiceLine (InvoiceId, LineNumber, Product, Quantity) VALUES (1, 1, 'Notebook', 3), (1, 2, 'Pencil', 12);

DELIMITER //
CREATE PROCEDURE GetAllFromCustomer()
BEGIN SELECT Customer.CustomerId, Customer.Name, Customer.Email FROM Customer; END//
CREATE PROCEDURE GetCustomer(IN CustomerId int)
BEGIN SELECT Customer.CustomerId, Customer.Name, Customer.Email FROM Customer WHERE Customer.CustomerId = CustomerId; END//
CREATE PROCEDURE InsertCustomer(INOUT CustomerId int, IN Name varchar(50), IN Email varchar(100))
BEGIN INSERT INTO Customer (Name, Email) VALUES (Name, Email); SET CustomerId = LAST_INSERT_ID(); END//
CREATE PROCEDURE UpdateCustomer(IN CustomerId int, IN Name varchar(50), IN Email varchar(100))
BEGIN UPDATE Customer SET Customer.Name = Name, Customer.Email = Email WHERE Customer.CustomerId = CustomerId; END//
CREATE PROCEDURE DeleteCustomer(IN CustomerId int)
BEGIN DELETE FROM Customer WHERE Customer.CustomerId = CustomerId; END//

CREATE PROCEDURE GetAllFromInvoice()
BEGIN SELECT Invoice.InvoiceId, Invoice.CustomerId, Invoice.IssuedOn, Invoice.Total FROM Invoice; END//
CREATE PROCEDURE GetInvoice(IN InvoiceId int)
BEGIN SELECT Invoice.InvoiceId, Invoice.CustomerId, Invoice.IssuedOn, Invoice.Total FROM Invoice WHERE Invoice.InvoiceId = InvoiceId; END//
CREATE PROCEDURE InsertInvoice(INOUT InvoiceId int, IN CustomerId int, IN IssuedOn datetime, IN Total decimal(10,2))
BEGIN INSERT INTO Invoice (CustomerId, IssuedOn, Total) VALUES (CustomerId, IssuedOn, Total); SET InvoiceId = LAST_INSERT_ID(); END//
CREATE PROCEDURE UpdateInvoice(IN InvoiceId int, IN CustomerId int, IN IssuedOn datetime, IN Total decimal(10,2))
BEGIN UPDATE Invoice SET Invoice.CustomerId = CustomerId, Invoice.IssuedOn = IssuedOn, Invoice.Total = Total WHERE Invoice.InvoiceId = InvoiceId; END//
CREATE PROCEDURE DeleteInvoice(IN InvoiceId int)
BEGIN DELETE FROM Invoice WHERE Invoice.InvoiceId = InvoiceId; END//

CREATE PROCEDURE GetAllFromInvoiceLine()
BEGIN SELECT InvoiceLine.InvoiceId, InvoiceLine.LineNumber, InvoiceLine.Product, InvoiceLine.Quantity FROM InvoiceLine; END//
CREATE PROCEDURE GetInvoiceLine(IN InvoiceId int, IN LineNumber int)
BEGIN SELECT InvoiceLine.InvoiceId, InvoiceLine.LineNumber, InvoiceLine.Product, InvoiceLine.Quantity FROM InvoiceLine WHERE InvoiceLine.InvoiceId = InvoiceId AND InvoiceLine.LineNumber = LineNumber; END//
CREATE PROCEDURE InsertInvoiceLine(IN InvoiceId int, IN LineNumber int, IN Product char(40), IN Quantity int)
BEGIN INSERT INTO InvoiceLine (InvoiceId, LineNumber, Product, Quantity) VALUES (InvoiceId, LineNumber, Product, Quantity); END//
CREATE PROCEDURE UpdateInvoiceLine(IN InvoiceId int, IN LineNumber int, IN Product char(40), IN Quantity int)
BEGIN UPDATE InvoiceLine SET InvoiceLine.Product = Product, InvoiceLine.Quantity = Quantity WHERE InvoiceLine.InvoiceId = InvoiceId AND InvoiceLine.LineNumber = LineNumber; END//
CREATE PROCEDURE DeleteInvoiceLine(IN InvoiceId int, IN LineNumber int)
BEGIN DELETE FROM InvoiceLine WHERE InvoiceLine.InvoiceId = InvoiceId AND InvoiceLine.LineNumber = LineNumber; END//
DELIMITER ;

CREATE USER IF NOT EXISTS 'backend'@'localhost' IDENTIFIED BY 'backend';
GRANT ALL PRIVILEGES ON BackEndSample.* TO 'backend'@'localhost';
GRANT SELECT ON sys.* TO 'backend'@'localhost';
