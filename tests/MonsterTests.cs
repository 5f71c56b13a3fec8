/*
 * Checks monster behaviour by calling doTurn on AI controllers directly on a fresh open map with a
 * newly read player placed, then reading positions and hp; the last two tests use the engine's
 * path finder and the PriorityQueue alone.
 */
using System.Collections.Generic;

/// <summary>
/// The monsters' behaviour states from monsterStats.xml, the path finder and its queue.
/// </summary>
public class MonsterTests
{
    static MapPoint At(Controller c) => c.getControlledEntity().getCoordinates();

    [Fact]
    public void AZombieThatSeesThePlayerChasesAndAttacks()
    {
        Game.Open(9);
        PlayerController p = Game.Player(1, 4);
        // A second faction that the zombie does not share leaves Yar an enemy it sees and bites.
        p.getControlledEntity().getFactions().Add("wanderers");
        AIController zombie = Game.Monster("Zombie", 5, 4);
        // The first turn leaves the zombie at (5,4); the next three move it one tile each to
        // (2,4), beside Yar, and the fifth bites, 30 to 28.
        zombie.doTurn();
        Assert.True(At(zombie).Equals(new MapPoint(5, 4)));
        for (int i = 0; i < 3; i++)
            zombie.doTurn();
        Assert.True(At(zombie).Equals(new MapPoint(2, 4)));
        zombie.doTurn();
        Assert.Equal(28, p.getControlledEntity().getHp());
    }

    [Fact]
    public void AZombieAloneWandersAndANullmonsterStands()
    {
        Game.Open(9);
        AIController zombie = Game.Monster("Zombie", 4, 4);
        AIController nullmonster = Game.Monster("Nullmonster", 0, 0);
        Game.Player(1, 1);
        for (int i = 0; i < 6; i++)
        {
            zombie.doTurn();
            nullmonster.doTurn();
        }
        Assert.False(At(zombie).Equals(new MapPoint(4, 4)));
        Assert.True(At(nullmonster).Equals(new MapPoint(0, 0)));
    }

    [Fact]
    public void AGoastLowOnHealthRunsAway()
    {
        Game.Open(9);
        Game.Player(4, 4);
        AIController goast = Game.Monster("Goast", 5, 4);
        // Hurt by 5, the Goast ends three turns at (6,4), one tile further from Yar than it began.
        goast.getControlledEntity().applyDamage(5);
        for (int i = 0; i < 3; i++)
            goast.doTurn();
        Assert.True(At(goast).Equals(new MapPoint(6, 4)));
    }

    [Fact]
    public void PathsAreShortestAroundWallsAndNullWhenWalledOff()
    {
        List<List<Tile>> map = Game.Open(7);
        // Column 3 is wall in rows 0 to 5, leaving a gap only in row 6, so the route goes down 6,
        // across 6 and up 6: 18 steps.
        for (int y = 0; y < 6; y++)
            map[y][3].blockMovement(true);
        MapPoint from = new MapPoint(0, 0), goal = new MapPoint(6, 0);
        // Goal first; the stack pops from the step beside the start to the goal, leaving the start
        // out.
        Stack<MapPoint> path = Game.Engine.getPath(goal, from);
        Assert.Equal(18, path.Count);
        MapPoint last = from;
        foreach (MapPoint step in path)
        {
            Assert.Equal(1, System.Math.Abs(step.getX() - last.getX()) + System.Math.Abs(step.getY() - last.getY()));
            Assert.False(map[step.getY()][step.getX()].blocksMovement());
            last = step;
        }
        Assert.True(last.Equals(goal));
        // Walling row 6's gap leaves no route, so getPath returns null.
        map[6][3].blockMovement(true);
        Assert.Null(Game.Engine.getPath(goal, from));
    }

    [Fact]
    public void TheQueuePollsTheSmallestFirst()
    {
        PriorityQueue<int> queue = new PriorityQueue<int>();
        // Duplicates are kept: both 3s come out in turn.
        foreach (int i in new[] { 5, 3, 9, 1, 7, 3, 8, 2, 6, 0 })
            queue.Add(i);
        List<int> polled = new List<int>();
        while (queue.Count() > 0)
            polled.Add(queue.poll());
        Assert.Equal(new List<int> { 0, 1, 2, 3, 3, 5, 6, 7, 8, 9 }, polled);
    }
}
