namespace Zalvotia.Ics.TestRoom;

public static class TestRoomDbProperties
{
    public static string DbTablePrefix { get; set; } = "TestRoom";

    // SQLite has no schemas, so the tables stay in the default one.
    public static string DbSchema { get; set; } = null;
}
