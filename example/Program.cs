/*
 * Lists every manga in the catalogue and the first title. Then, given an ID and a count, it sets
 * that title's stock on hand. Given a third ID as well, it deletes that title.
 */
using System;
using ElveVia.StockMgt.DAL;
using ElveVia.StockMgt.Model;

// Usage: example [<id> <onHand> [<id to delete>]]
MangaRepository repository = new MangaRepository();
foreach (Manga m in repository.GetManga())
{
    Console.WriteLine($"{m.ID}  {m.Title}  {m.OnHand}  {m.UnitPrice}  {m.ReleaseDate:yyyy-MM-dd}");
}
Manga first = repository.GetAManga();
Console.WriteLine(first == null ? "The catalogue is empty" : $"First title: {first.Title}");
if (args.Length < 2)
{
    return;
}
Manga manga = repository.GetByID(args[0]);
if (manga == null)
{
    Console.WriteLine($"No title has ID {args[0]}");
}
else
{
    // int.Parse throws on a count that is not a whole number, and it does so before anything is
    // saved.
    manga.OnHand = int.Parse(args[1]);
    repository.UpdateManga(manga);
    Console.WriteLine($"Updated {manga.ID}: on hand {manga.OnHand}");
}
manga = args.Length > 2 ? repository.GetByID(args[2]) : null;
if (manga != null)
{
    repository.DeleteManga(manga);
    Console.WriteLine($"Deleted {args[2]}");
}
