using System.Collections.Generic;
using System.Linq;
using ElveVia.StockMgt.Model;

namespace ElveVia.StockMgt.DAL
{
    public class MangaRepository : IMangaRepository
    {
        /// <summary>
        /// Static, so every repository instance shares one cached list, loaded once and never
        /// reloaded from the database.
        /// </summary>
        private static List<Manga> _lstManga;
        /// <summary>
        /// Fetch all Manga Data from the database
        /// </summary>
        /// <returns>A List data type of Manga</returns>
        public List<Manga> GetManga()
        {
            if (_lstManga == null)
            {
                LoadManga();
            }
            return _lstManga;
        }

        /// <summary>
        /// This returns one Manga
        /// </summary>
        /// <returns>A Manga data set</returns>
        public Manga GetAManga()
        {
            if (_lstManga == null)
            {
                LoadManga();
            }
            // Returns null when the catalogue is empty.
            return _lstManga.FirstOrDefault();
        }

        /// <summary>
        /// This method returns Manga by its ID
        /// </summary>
        /// <param name="id">ID Number</param>
        /// <returns>Manga data set</returns>
        public Manga GetByID (string id)
        {
            if (_lstManga == null)
            {
                LoadManga();
            }
            // Matches ID exactly by string equality; returns null when no title has that ID.
            return _lstManga.Where(m => m.ID == id).FirstOrDefault();
        }

        /// <summary>
        /// This method removes data from the database
        /// </summary>
        /// <param name="manga">A Manga data type</param>
        public void DeleteManga (Manga manga)
        {
            using (connMangaEntities _conn = new connMangaEntities())
            {
                // The {0} placeholder is sent as a parameter, not spliced into the text.
                string sql = "DELETE FROM Manga WHERE ID={0}";
                _conn.Database.ExecuteSqlCommand(
                    sql, manga.ID);
            }
            _lstManga.Remove(manga);
        }

        /// <summary>
        /// This method updates a Manga dataset
        /// </summary>
        /// <param name="manga">A Manga set of data</param>
        public void UpdateManga (Manga manga)
        {
            Manga editme = _lstManga.Where(m => m.ID == manga.ID).FirstOrDefault();

            using (connMangaEntities _conn = new connMangaEntities())
            {
                // ID is set to its own value, since {0} is also the WHERE key.
                string sql = "UPDATE Manga SET ID={0}, title={1}, imageFile={2}, onHand={3}, unitPrice={4}, releaseDate={5}, author={6}, publisher={7}, ISBN13={8} " +
                    "WHERE ID={0}";
                _conn.Database.ExecuteSqlCommand(
                    sql, manga.ID, manga.Title, manga.ImageFile, manga.OnHand, manga.UnitPrice, manga.ReleaseDate, manga.Author, manga.Publisher, manga.ISBN13);
            }
            if (editme != null)
            {
                _lstManga[_lstManga.IndexOf(editme)] = manga;
            }
        }

        /// <summary>
        /// Loads the Manga data from the database
        /// </summary>
        private void LoadManga()
        {
            using (connMangaEntities _conn = new connMangaEntities())
            {
                // The list outlives the context, so items are detached from it.
                _lstManga = _conn.Mangas.ToList();
            }
        }
    }
}
