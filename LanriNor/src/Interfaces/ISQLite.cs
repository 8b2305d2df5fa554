/*
 * Contract that returns a SQLiteConnection; LevelsViewModel disposes each connection it receives.
 */
using SQLite;

namespace LanriNor.Interfaces
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection();
    }
}
