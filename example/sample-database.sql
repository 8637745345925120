-- The sample database of the data-access example and tests. The pages treat the schema dbo as
-- the default one, so the main tables live there.
DROP SCHEMA IF EXISTS dbo CASCADE;
DROP SCHEMA IF EXISTS sales CASCADE;
CREATE SCHEMA dbo;
CREATE SCHEMA sales;

CREATE TABLE dbo.customers (
    customer_id serial PRIMARY KEY,
    name varchar(100) NOT NULL,
    email varchar(200),
    created_on timestamp NOT NULL DEFAULT now()
);

CREATE TABLE dbo.orders (
    order_id serial PRIMARY KEY,
    customer_id integer NOT NULL REFERENCES dbo.customers,
    total numeric(10, 2) NOT NULL,
    shipped boolean,
    notes text
);

-- Columns whose database types have no .NET type: the tables page refuses this table.
CREATE TABLE dbo.places (
    location point,
    search tsvector
);

CREATE VIEW dbo.customer_orders AS
    SELECT c.name, o.order_id, o.total
    FROM dbo.customers c JOIN dbo.orders o ON o.customer_id = c.customer_id;

CREATE TABLE sales.regions (
    region_id integer PRIMARY KEY,
    region_name varchar(50) NOT NULL
);
