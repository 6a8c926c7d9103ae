-- Stand-in for SQL Server: the catalog views that SqlSchema.GetRelations queries
-- (sys.all_objects, sys.all_columns, sys.foreign_keys, sys.foreign_key_columns, sys.indexes),
-- made as MariaDB views over information_schema. Object ids are "schema.name" strings and column
-- ids are column names, so the joins of the given query hold. Each view shows the objects of the
-- connection's own database.
CREATE DATABASE IF NOT EXISTS sys;

CREATE OR REPLACE SQL SECURITY INVOKER VIEW sys.all_objects AS
SELECT CONCAT(TABLE_SCHEMA, '.', TABLE_NAME) AS object_id, TABLE_NAME AS name
FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE();

CREATE OR REPLACE SQL SECURITY INVOKER VIEW sys.all_columns AS
SELECT CONCAT(TABLE_SCHEMA, '.', TABLE_NAME) AS object_id, COLUMN_NAME AS name, COLUMN_NAME AS column_id
FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE();

CREATE OR REPLACE SQL SECURITY INVOKER VIEW sys.foreign_keys AS
SELECT CONCAT(CONSTRAINT_SCHEMA, '.', CONSTRAINT_NAME) AS object_id, CONSTRAINT_NAME AS name,
       CONCAT(CONSTRAINT_SCHEMA, '.', TABLE_NAME) AS parent_object_id,
       CONCAT(UNIQUE_CONSTRAINT_SCHEMA, '.', REFERENCED_TABLE_NAME) AS referenced_object_id,
       UNIQUE_CONSTRAINT_NAME AS key_index_id
FROM information_schema.REFERENTIAL_CONSTRAINTS WHERE CONSTRAINT_SCHEMA = DATABASE();

CREATE OR REPLACE SQL SECURITY INVOKER VIEW sys.foreign_key_columns AS
SELECT CONCAT(CONSTRAINT_SCHEMA, '.', CONSTRAINT_NAME) AS constraint_object_id,
       COLUMN_NAME AS parent_column_id, REFERENCED_COLUMN_NAME AS referenced_column_id
FROM information_schema.KEY_COLUMN_USAGE
WHERE CONSTRAINT_SCHEMA = DATABASE() AND REFERENCED_TABLE_NAME IS NOT NULL;

CREATE OR REPLACE SQL SECURITY INVOKER VIEW sys.indexes AS
SELECT CONCAT(TABLE_SCHEMA, '.', TABLE_NAME) AS object_id, CONSTRAINT_NAME AS index_id
FROM information_schema.TABLE_CONSTRAINTS
WHERE TABLE_SCHEMA = DATABASE() AND CONSTRAINT_TYPE IN ('PRIMARY KEY', 'UNIQUE');
