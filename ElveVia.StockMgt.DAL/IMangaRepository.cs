/*
 * Declares the contract for listing, fetching one, looking up by ID, updating and deleting Manga
 * records.
 */
using System.Collections.Generic;
using ElveVia.StockMgt.Model;

namespace ElveVia.StockMgt.DAL
{
    public interface IMangaRepository
    {
        void DeleteManga(Manga manga);
        Manga GetAManga();
        Manga GetByID(string id);
        List<Manga> GetManga();
        void UpdateManga(Manga manga);
    }
}
