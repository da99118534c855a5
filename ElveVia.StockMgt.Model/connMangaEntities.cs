/*
 * Entity Framework context exposing stored manga records, with its connection taken from the
 * configured connection string named connMangaEntities.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace ElveVia.StockMgt.Model
{
    public class connMangaEntities : DbContext
    {
        public connMangaEntities()
            : base("name=connMangaEntities")
        {
        }

        public virtual DbSet<Manga> Mangas { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Code First alone calls this, so throwing stops the model from being built by
            // conventions.
            throw new UnintentionalCodeFirstException();
        }
    }
}
