/*
 * Plain record for one manga title held in stock; the context's Mangas set reads and writes these
 * objects through Entity Framework.
 */
using System;

namespace ElveVia.StockMgt.Model
{
    public class Manga
    {
        public string ID { get; set; }
        public string Title { get; set; }
        public int OnHand { get; set; }
        public decimal UnitPrice { get; set; }
        public DateTime ReleaseDate { get; set; }
        public string Author { get; set; }
        public string Publisher { get; set; }
        public string ISBN13 { get; set; }
        public string ImageFile { get; set; }
    }
}
