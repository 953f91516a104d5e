-- rbsForm's database. The start script makes rbsData.s3db from this file once; the tests make a
-- temporary copy of it for each test.
CREATE TABLE regions (number INTEGER);
CREATE TABLE forests (number INTEGER);
CREATE TABLE species (number INTEGER);

INSERT INTO regions (number) VALUES (1), (2), (3), (4), (5), (6), (8), (9), (10);
INSERT INTO forests (number) VALUES (1), (2), (3), (4), (5), (6), (7), (8), (9), (10);
INSERT INTO species (number) VALUES (15), (19), (93), (108), (122), (202), (242), (263), (746);

CREATE TABLE location (id INTEGER PRIMARY KEY, region INTEGER, forest INTEGER, district TEXT,
    location TEXT, crew TEXT, created TEXT, notes TEXT);
CREATE TABLE tree (id INTEGER PRIMARY KEY, species INTEGER, dbh REAL, totalHt REAL, ht2live REAL,
    weight REAL, notes TEXT, created TEXT, deviceName TEXT, lID INTEGER REFERENCES location (id));
-- id is the location's id, shared by every branch row of a tree; tID is the tree's id.
CREATE TABLE branch (number INTEGER, diameter REAL, weight REAL, expFact REAL, notes TEXT,
    id INTEGER REFERENCES location (id), tID INTEGER REFERENCES tree (id), created TEXT);

-- The grid saves its edits through this view, so it reads the tree table alone.
CREATE VIEW treeView AS SELECT * FROM tree;
