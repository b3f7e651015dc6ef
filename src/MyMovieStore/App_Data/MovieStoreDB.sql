-- The database behind MovieStoreDBEntities3 (MariaDB), and the user of Web.config's connection string.
CREATE DATABASE IF NOT EXISTS MovieStoreDB;
USE MovieStoreDB;
CREATE TABLE IF NOT EXISTS AdminSignUp (Id int AUTO_INCREMENT PRIMARY KEY, Name varchar(255), Email_Id varchar(255), Password varchar(255));
CREATE TABLE IF NOT EXISTS ClientSignUp (Id int AUTO_INCREMENT PRIMARY KEY, Name varchar(255), Email_Id varchar(255), Password varchar(255), Profile_Pic varchar(255));
CREATE TABLE IF NOT EXISTS StoreMovies (Id int AUTO_INCREMENT PRIMARY KEY, MovieName varchar(255), Released_Year int NOT NULL, Producer_Name varchar(255), Genre varchar(255), path varchar(255), image varchar(255), Actors varchar(255));
CREATE USER IF NOT EXISTS 'moviestore'@'localhost' IDENTIFIED BY 'moviestore';
GRANT ALL ON MovieStoreDB.* TO 'moviestore'@'localhost';
