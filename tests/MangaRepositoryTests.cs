/*
 * Seeds a fresh SQLite Manga.db from Manga.sql, then checks each repository call against both its
 * return values and the rows read back through a separate connection.
 */
using System;
using System.IO;
using ElveVia.StockMgt.DAL;
using ElveVia.StockMgt.Model;
using Microsoft.Data.Sqlite;
using Xunit;

namespace ElveVia.StockMgt.Tests
{
    /// <summary>
    /// The repository's list is static, so the database is made once and each test has its own rows.
    /// </summary>
    public class MangaRepositoryTests
    {
        private readonly MangaRepository _repository = new MangaRepository();

        static MangaRepositoryTests()
        {
            // File.Delete does not throw when the file is missing, so the first run also starts
            // clean.
            File.Delete("Manga.db");
            // Besides the seed rows, the unique index on title and the Sale row that refers to A1
            // exist only so that a duplicate-title update and a delete of A1 fail.
            Query(File.ReadAllText("Manga.sql") + "INSERT INTO Manga (ID, title, onHand, unitPrice, releaseDate) VALUES " +
                "('A1','Akira',5,12.5,'1984-12-06'),('U1','Old',1,1,'2000-01-01'),('D1','Gone',1,1,'2000-01-01');" +
                "CREATE UNIQUE INDEX T ON Manga(title);CREATE TABLE Sale(ID REFERENCES Manga);INSERT INTO Sale VALUES('A1')");
        }

        private static object Query(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("data source=Manga.db"))
            {
                connection.Open();
                return new SqliteCommand(sql, connection).ExecuteScalar();
            }
        }

        [Fact]
        public void GetMangaListsTheCatalogue()
        {
            // ExecuteScalar returns COUNT(*) as a boxed long, so Count is cast to long, because a
            // boxed int would not equal it.
            Assert.Equal(Query("SELECT COUNT(*) FROM Manga"), (long)_repository.GetManga().Count);
            Assert.Contains(_repository.GetManga(), m => m.Title == "Akira" && m.UnitPrice == 12.5m);
        }

        [Fact]
        public void GetAMangaReturnsTheFirstTitle()
        {
            Assert.Equal("A1", _repository.GetAManga().ID);
        }

        [Fact]
        public void GetByIDFindsATitleOrNull()
        {
            Assert.Equal(new DateTime(1984, 12, 6), _repository.GetByID("A1").ReleaseDate);
            Assert.Null(_repository.GetByID("none"));
        }

        [Fact]
        public void UpdateMangaWritesTheDatabaseAndTheList()
        {
            Assert.Equal("Old", _repository.GetByID("U1").Title);
            _repository.UpdateManga(new Manga { ID = "U1", Title = "New", OnHand = 9, ReleaseDate = DateTime.Today });
            // Updating an unknown ID is expected not to throw, and the later null check shows it
            // is not added.
            _repository.UpdateManga(new Manga { ID = "none" });
            Assert.ThrowsAny<Exception>(() => _repository.UpdateManga(new Manga { ID = "U1", Title = "Akira" }));
            Assert.Equal("New", _repository.GetByID("U1").Title);
            Assert.Null(_repository.GetByID("none"));
            // Reads the row back over its own connection to prove the change reached the database,
            // not just the list.
            Assert.Equal("New", Query("SELECT title FROM Manga WHERE ID='U1' AND onHand=9"));
        }

        [Fact]
        public void DeleteMangaRemovesFromTheDatabaseAndTheList()
        {
            _repository.DeleteManga(_repository.GetByID("D1"));
            Assert.Null(_repository.GetByID("D1"));
            // A1 has a Sale row referring to it, so this delete should fail and leave A1 in place.
            Assert.ThrowsAny<Exception>(() => _repository.DeleteManga(_repository.GetByID("A1")));
            Assert.NotNull(_repository.GetByID("A1"));
            Assert.Equal(0L, Query("SELECT COUNT(*) FROM Manga WHERE ID='D1'"));
        }
    }
}
