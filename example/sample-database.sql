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

-- Stored procedures for the mapping dialogs.
CREATE PROCEDURE dbo.insert_customer(IN p_name varchar, IN p_email varchar, OUT p_customer_id integer)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO dbo.customers (name, email) VALUES (p_name, p_email) RETURNING customer_id INTO p_customer_id;
END
$$;

CREATE PROCEDURE dbo.update_customer(IN p_customer_id integer, IN p_name varchar, IN p_email varchar)
LANGUAGE sql AS $$
    UPDATE dbo.customers SET name = p_name, email = p_email WHERE customer_id = p_customer_id;
$$;

CREATE PROCEDURE dbo.rename_customer(INOUT p_customer_id integer, IN p_name varchar)
LANGUAGE sql AS $$
    UPDATE dbo.customers SET name = p_name WHERE customer_id = p_customer_id RETURNING customer_id;
$$;

CREATE FUNCTION dbo.get_all_customers()
RETURNS TABLE (customer_id integer, name varchar, email varchar, created_on timestamp)
LANGUAGE sql AS $$
    SELECT c.customer_id, c.name, c.email, c.created_on FROM dbo.customers c;
$$;

CREATE FUNCTION dbo.get_customer(p_customer_id integer)
RETURNS TABLE (customer_id integer, name varchar, email varchar, created_on timestamp)
LANGUAGE sql AS $$
    SELECT c.customer_id, c.name, c.email, c.created_on FROM dbo.customers c WHERE c.customer_id = p_customer_id;
$$;

CREATE PROCEDURE dbo.delete_customer(IN p_customer_id integer)
LANGUAGE sql AS $$
    DELETE FROM dbo.customers WHERE customer_id = p_customer_id;
$$;
