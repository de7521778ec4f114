CREATE TABLE SecurityUser (ID INT PRIMARY KEY, Name VARCHAR(100), EMailAddress VARCHAR(100));
CREATE TABLE Test (ID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(100), Description VARCHAR(1000),
	CreatedBy INT, CreatedOn DATETIME(6));
INSERT INTO SecurityUser (ID, Name) VALUES (1, 'Ann Tester'), (2, 'Bob Checker');
