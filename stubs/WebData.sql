-- Stand-in for Google Chrome's profile database "Web Data", which is not on these machines:
-- its keywords table with only the columns that Chrome Search Importer reads and writes, and
-- two search engines. Make a file from it with: sqlite3 "Web Data" < stubs/WebData.sql
CREATE TABLE keywords (
    id INTEGER PRIMARY KEY,
    short_name VARCHAR NOT NULL,
    keyword VARCHAR NOT NULL,
    favicon_url VARCHAR NOT NULL,
    url VARCHAR NOT NULL
);
INSERT INTO keywords (short_name, keyword, favicon_url, url) VALUES ('Google', 'google.com', '', 'https://www.google.com/search?q={searchTerms}');
INSERT INTO keywords (short_name, keyword, favicon_url, url) VALUES ('Wikipedia', 'wp', '', 'https://en.wikipedia.org/w/index.php?search={searchTerms}');
