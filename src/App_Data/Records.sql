CREATE TABLE admin (Name nvarchar PRIMARY KEY, Password nvarchar, Confirm_password nvarchar);
CREATE TABLE Voters (Id int PRIMARY KEY, Age datetime);
CREATE TABLE poll (Id integer PRIMARY KEY, poll1 nvarchar, option bit, Pimg nvarchar);
CREATE TABLE Result (Id integer PRIMARY KEY, PID int, option bit, comment nvarchar);
CREATE TABLE ContactUS (Id integer PRIMARY KEY, Name nvarchar, Email nvarchar, Message nvarchar);
CREATE TABLE DateInfo (Id integer PRIMARY KEY, startDate datetime, endDate datetime);
INSERT INTO admin VALUES ('admin', 'admin', 'admin');
