CREATE TABLE Tasks (TaskID INTEGER PRIMARY KEY, Title TEXT);
INSERT INTO Tasks (Title) VALUES ('Write the report'), ('Fix <b>bold</b> & italics'), ('Call the client');
