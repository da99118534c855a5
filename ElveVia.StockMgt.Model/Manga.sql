CREATE TABLE Manga (
    ID TEXT PRIMARY KEY,
    title TEXT,
    imageFile TEXT,
    onHand INT NOT NULL,
    unitPrice DECIMAL NOT NULL,
    releaseDate DATETIME NOT NULL,
    author TEXT,
    publisher TEXT,
    ISBN13 TEXT
);
