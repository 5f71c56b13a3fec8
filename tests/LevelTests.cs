/*
 * Builds 40 by 40 levels and checks their maps by counting: Count tallies tiles passing a test,
 * and Reachable floods four-way from the player's start, so an open count equal to the reachable
 * count means no open tile is cut off. Reading Game.Ended first makes sure the game has run once
 * before a builder is made.
 */
using System.Collections.Generic;

/// <summary>
/// The dungeon, cave and arena generators, through the level director's build steps.
/// </summary>
public class LevelTests
{
    static List<List<Tile>> Build<T>() where T : LevelBuilder, new()
    {
        Assert.True(Game.Ended);
        LevelBuilder builder = new T();
        builder.createNewLevel(40, 40);
        builder.buildMap();
        builder.buildMapContent();
        builder.buildStartingPoint();
        builder.buildExits();
        builder.buildEntities();
        return builder.getLevel().getMap();
    }

    static int Count(List<List<Tile>> map, System.Func<Tile, bool> test)
    {
        int n = 0;
        foreach (List<Tile> row in map)
            foreach (Tile t in row)
                n += test(t) ? 1 : 0;
        return n;
    }

    /// <summary>
    /// A door blocks until opened but can be walked through, so it counts as open.
    /// </summary>
    static bool Open(Tile t) => !t.blocksMovement() || t.getFurniture() is Door;

    /// <summary>
    /// Counts the open tiles that the player can walk to from the start, four-way.
    /// </summary>
    static int Reachable(List<List<Tile>> map)
    {
        // Read after Build, so it is wherever the level's starting point put the persistent Yar.
        MapPoint start = EntityManager.getInstance().getPersistentEntity("Yar").getControlledEntity().getCoordinates();
        HashSet<(int, int)> seen = new HashSet<(int, int)> { (start.getX(), start.getY()) };
        Queue<(int x, int y)> todo = new Queue<(int x, int y)>(seen);
        while (todo.Count > 0)
        {
            (int x, int y) = todo.Dequeue();
            foreach ((int nx, int ny) in new[] { (x + 1, y), (x - 1, y), (x, y + 1), (x, y - 1) })
                if (ny >= 0 && nx >= 0 && ny < map.Count && nx < map[ny].Count && Open(map[ny][nx]) && seen.Add((nx, ny)))
                    todo.Enqueue((nx, ny));
        }
        return seen.Count;
    }

    [Fact]
    public void EveryDungeonRoomIsReachableThroughDoorsAndOneHasStairs()
    {
        List<List<Tile>> map = Build<DungeonGenerator>();
        Assert.Equal(Count(map, Open), Reachable(map));
        Assert.True(Count(map, t => t.getFurniture() is Door) > 0);
        Assert.Equal(1, Count(map, t => t.getFurniture() is Stairs));
    }

    [Fact]
    public unsafe void CavesAreOneRegionOfCaveGroundWithWallsInTheCorners()
    {
        List<List<Tile>> map = Build<CaveGenerator>();
        Image* ground = TileManager.getInstance().getFloorTile("cave").getImageWrapper();
        int open = Count(map, t => !t.blocksMovement());
        Assert.InRange(open, 1, 40 * 40 - 1);
        // As many tiles show the cave ground image as are open.
        Assert.Equal(open, Count(map, t => t.getImageWrapper() == ground));
        // Without a join, about one cave in five left a pocket cut off from the start, so twenty are walked.
        for (int i = 0; i < 20; i++, map = Build<CaveGenerator>())
            Assert.Equal(Count(map, t => !t.blocksMovement()), Reachable(map));
        // map was rebuilt after the last walked check, so corners and stairs are tested on a 21st
        // cave.
        Assert.True(map[0][0].blocksMovement() && map[0][39].blocksMovement() && map[39][0].blocksMovement() && map[39][39].blocksMovement());
        Assert.Equal(1, Count(map, t => t.getFurniture() is Stairs));
    }

    [Fact]
    public void TheSixthLevelIsTheWalledArenaWithTheEndBoss()
    {
        Assert.True(Game.Ended);
        LevelDirector director = new LevelDirector();
        Level level = null;
        // Each call makes the next level, so the loop ends holding the sixth.
        for (int i = 0; i < 6; i++)
            level = director.generateLevel();
        List<List<Tile>> map = level.getMap();
        int n = map.Count;
        // 4n - 4 is the border of a square of n rows, 156 when n is 40; with the two border tiles
        // checked next, this points to a walled ring around open ground.
        Assert.Equal(4 * n - 4, Count(map, t => t.blocksMovement()));
        Assert.True(map[0][n / 2].blocksMovement() && map[n / 2][n - 1].blocksMovement());
        Assert.Contains(level.getControllers(), c => c is BossAIController && c.getControlledEntity().getName() == "F-Teen-1000");
    }
}
