-- Schema of the SyvoTra stock database. Columns stand in the order in which
-- the classes' find methods read them.
DROP DATABASE IF EXISTS db_lorrotec_stock;
CREATE DATABASE db_lorrotec_stock CHARACTER SET utf8mb4;
USE db_lorrotec_stock;

CREATE TABLE tbl_items (
  item_no VARCHAR(50) NOT NULL PRIMARY KEY,
  description VARCHAR(255) NOT NULL,
  unit_price DECIMAL(10,2) NOT NULL,
  need_print TINYINT NOT NULL DEFAULT 0
);

CREATE TABLE tbl_user (
  user_name VARCHAR(50) NOT NULL PRIMARY KEY,
  password VARCHAR(255) NOT NULL
);

CREATE TABLE tbl_temp (
  rec_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  tbl_name VARCHAR(50) NOT NULL,
  item_no VARCHAR(50) NOT NULL,
  unit_price DECIMAL(10,2) NOT NULL,
  qty DECIMAL(10,2) NOT NULL,
  total_price DECIMAL(10,2) NOT NULL DEFAULT (unit_price * qty),
  status TINYINT NOT NULL DEFAULT 0
);

CREATE TABLE tbl_waste (
  rec_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  rec_time DATETIME NOT NULL,
  item_no VARCHAR(50) NOT NULL,
  qty DECIMAL(10,2) NOT NULL
);

CREATE TABLE tbl_daily_sales (
  rec_no INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  rec_date DATE NOT NULL,
  item_no VARCHAR(50) NOT NULL,
  quantity DECIMAL(10,2) NOT NULL
);

CREATE TABLE tbl_daily_stock (
  rec_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  rec_time DATETIME NOT NULL,
  item_no VARCHAR(50) NOT NULL,
  qty DECIMAL(10,2) NOT NULL
);
