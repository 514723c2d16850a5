-- Content of the HANA stand-in (PostgreSQL database "hana"): SAP Business One's company list in
-- SBOCOMMON.SRGC and each company's CINF with its version.
SET client_min_messages = warning;
DROP SCHEMA IF EXISTS "SBOCOMMON", "SBODEMOUS", "SBODEMODE", "SBOOLD" CASCADE;
CREATE SCHEMA "SBOCOMMON";
CREATE TABLE "SBOCOMMON".srgc (dbname varchar(100), cmpname varchar(100));
INSERT INTO "SBOCOMMON".srgc VALUES
    ('SBOOLD', 'OEC Computers (9.3)'),
    ('SBODEMOUS', 'OEC Computers US'),
    ('SBODEMODE', 'OEC Computers Germany');
CREATE SCHEMA "SBOOLD";
CREATE TABLE "SBOOLD".cinf (version integer);
INSERT INTO "SBOOLD".cinf VALUES (930240);
CREATE SCHEMA "SBODEMOUS";
CREATE TABLE "SBODEMOUS".cinf (version integer);
INSERT INTO "SBODEMOUS".cinf VALUES (1000190);
CREATE SCHEMA "SBODEMODE";
CREATE TABLE "SBODEMODE".cinf (version integer);
INSERT INTO "SBODEMODE".cinf VALUES (1000190);
