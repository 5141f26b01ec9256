CREATE TABLE Customers (
    CustomerID nchar(5) NOT NULL PRIMARY KEY,
    CompanyName nvarchar(40) NOT NULL,
    ContactName nvarchar(50) NULL,
    ContactTitle nvarchar(50) NULL,
    Address nvarchar(50) NULL
);

INSERT INTO Customers (CustomerID, CompanyName, ContactName, ContactTitle, Address) VALUES
('ALPHA', 'Alpha Office Supply', 'Mira Holt', 'Sales Representative', '12 Birch Lane'),
('BRICK', 'Brickwork Traders', 'Owen Lacey', 'Owner', '4 Quarry Road'),
('CEDAR', 'Cedar Grove Foods', 'Ana Duarte', 'Marketing Manager', '77 Elm Street'),
('DUNES', 'Dunes Provisions', 'Karl Stein', 'Sales Representative', '9 Harbour Walk'),
('EMBER', 'Ember & Ash Grocers', 'Lena Moss', 'Accounting Manager', '301 Kiln Avenue'),
('FJORD', 'Fjord Fisheries', 'Nils Berg', 'Sales Agent', '2 Pier Street'),
('GLADE', 'Glade Market', 'Rosa Vidal', 'Sales Representative', '58 Meadow Court'),
('HAVEN', 'Haven Delicatessen', 'Tom Price', 'Owner', '16 Market Square'),
('IVORY', 'Ivory Tea House', 'Yuki Sato', 'Order Administrator', '40 Lantern Row'),
('JUNCO', 'Junco Bakery', 'Paul Girard', 'Sales Manager', '5 Mill Lane'),
('KESTR', 'Kestrel Wines', 'Ines Costa', 'Sales Representative', '88 Vine Road'),
('LUMEN', 'Lumen Health Foods', 'Eva Novak', 'Marketing Assistant', '23 Beacon Hill');
