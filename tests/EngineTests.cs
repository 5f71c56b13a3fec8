/*
 * Plays the game's rules on the engine that Game's static constructor left behind: each test gives
 * it a fresh open map, places a newly read player and monsters, and takes turns by writing a key
 * into the engine's input event before calling doTurn. Game.Events drains SDL's queue, so each
 * check sees only event types posted since the previous call. Maps are indexed row first, as
 * map[y][x].
 */
using System.Collections.Generic;

/// <summary>
/// Start-up, the player's turns, items, furniture and the end of a game.
/// </summary>
public class EngineTests
{
    /// <summary>
    /// The symbols PlayerController switches on; any other key, such as 97 below, only spends a
    /// turn.
    /// </summary>
    const int Up = 273, Down = 274, Right = 275, Left = 276;

    static MapPoint At(Controller c) => c.getControlledEntity().getCoordinates();

    [Fact]
    public void StartsAndEndsOnQuitAfterHandlingItsEvents()
    {
        // Reading Game.Ended runs Game's static constructor; it is true only if the game thread
        // returned from run within 60 seconds.
        Assert.True(Game.Ended);
        Assert.Equal("Congratulations, you won!", Game.Engine.getGlobalMessage());
    }

    [Fact]
    public void ATurnScheduledDuringItsTickRunsOnThatTick()
    {
        Scheduler scheduler = new Scheduler();
        List<string> ran = new List<string>();
        // Scheduled one tick ahead, so the first nextTurn runs nothing; the second runs it, and
        // the zero-delay turn it adds runs on that same tick, after it.
        scheduler.scheduleTurn(1, new Turn(() =>
        {
            ran.Add("first");
            scheduler.scheduleTurn(0, new Turn(() => ran.Add("second")));
        }));
        scheduler.nextTurn();
        Assert.Empty(ran);
        scheduler.nextTurn();
        Assert.Equal(new List<string> { "first", "second" }, ran);
    }

    class Turn : Schedulable
    {
        readonly System.Action action;

        public Turn(System.Action action) => this.action = action;

        public void doTurn() => this.action();
    }

    [Fact]
    public void ArrowKeysMoveOneTileAndOtherKeysWait()
    {
        Game.Open(5);
        PlayerController p = Game.Player(2, 2);
        // From (2,2): Right gives (3,2), Up (3,1), Left (2,1), Down (2,2) again, and 97 leaves it
        // there.
        Game.Turn(p, Right);
        Assert.True(At(p).Equals(new MapPoint(3, 2)));
        Game.Turn(p, Up);
        Game.Turn(p, Left);
        Assert.True(At(p).Equals(new MapPoint(2, 1)));
        Game.Turn(p, Down);
        Game.Turn(p, 97);
        Assert.True(At(p).Equals(new MapPoint(2, 2)));
        // The camera observes the player, so its centre follows each move; the tile left behind is
        // emptied.
        Assert.True(Game.Engine.getCamera().getCenter().Equals(new MapPoint(2, 2)));
        Assert.Same(p.getControlledEntity(), Game.Engine.getTileAt(new MapPoint(2, 2)).getEntity());
        Assert.Null(Game.Engine.getTileAt(new MapPoint(3, 2)).getEntity());
    }

    [Fact]
    public void BumpingAMonsterHurtsItUntilItDiesAndOthersKeepTheirOwnState()
    {
        Game.Open(5);
        PlayerController p = Game.Player(1, 1);
        AIController zombie = Game.Monster("Zombie", 2, 1);
        AIController other = Game.Monster("Zombie", 3, 3);
        // Moving into an occupied tile attacks instead: the zombie drops from 10 to 8 and the
        // player stays at (1,1).
        Game.Turn(p, Right);
        Assert.Equal(8, zombie.getControlledEntity().getHp());
        Assert.True(At(p).Equals(new MapPoint(1, 1)));
        // Four more bumps of 2 take 8 hp to 0; the dead zombie leaves its tile and a 28 message is
        // posted, while the second zombie keeps its own 10 hp.
        for (int i = 0; i < 4; i++)
            Game.Turn(p, Right);
        Assert.Null(Game.Engine.getTileAt(new MapPoint(2, 1)).getEntity());
        Assert.Contains(28, Game.Events());
        Assert.Equal(10, other.getControlledEntity().getHp());
        Assert.True(At(other).Equals(new MapPoint(3, 3)));
    }

    [Fact]
    public void PickingUpAWeaponChangesTheStatusAndTheDamageDealt()
    {
        List<List<Tile>> map = Game.Open(5);
        map[1][2].setFurniture(FurnitureManager.getInstance().getItemPile(ItemManager.getInstance().getItem("Katana")));
        PlayerController p = Game.Player(1, 1);
        AIController zombie = Game.Monster("Zombie", 3, 1);
        // Stepping onto the pile at (2,1) takes the katana and empties the tile; the next bump
        // costs the zombie 6, from 10 to 4.
        Game.Turn(p, Right);
        Assert.Null(map[1][2].getFurniture());
        Assert.Equal("Katana", Game.Engine.getStatusMonitor().getWeaponName());
        Game.Turn(p, Right);
        Assert.Equal(4, zombie.getControlledEntity().getHp());
    }

    [Fact]
    public void HealingPilesHealUpToTheMaximum()
    {
        List<List<Tile>> map = Game.Open(5);
        map[1][2].setFurniture(FurnitureManager.getInstance().getItemPile(ItemManager.getInstance().getItem("Minor Healing")));
        map[1][3].setFurniture(FurnitureManager.getInstance().getItemPile(ItemManager.getInstance().getItem("Minor Healing")));
        PlayerController p = Game.Player(1, 1);
        // From 30, 15 damage leaves 15; the first pile heals to 25 and the second stops at 30, not
        // 35.
        p.getControlledEntity().applyDamage(15);
        Game.Turn(p, Right);
        Assert.Equal(25, p.getControlledEntity().getHp());
        Game.Turn(p, Right);
        Assert.Equal(30, Game.Engine.getStatusMonitor().getCurrentHp());
    }

    [Fact]
    public void StairsMakeANewLevelForThePlayerOnly()
    {
        List<List<Tile>> map = Game.Open(5);
        map[1][2].setFurniture(FurnitureManager.getInstance().getStairs("dungeon"));
        map[3][2].setFurniture(FurnitureManager.getInstance().getStairs("cave"));
        PlayerController p = Game.Player(1, 1);
        AIController zombie = Game.Monster("Zombie", 1, 3);
        // The zombie's step onto the cave stairs succeeds but posts no 25; the player's step onto
        // the dungeon stairs does.
        Assert.True(zombie.relativeMove(new MapPoint(1, 0)));
        Assert.DoesNotContain(25, Game.Events());
        Game.Turn(p, Right);
        Assert.Contains(25, Game.Events());
    }

    [Fact]
    public unsafe void DoorsOpenForThePlayerButNotForMonstersWithoutTheAbility()
    {
        List<List<Tile>> map = Game.Open(5);
        Door door = FurnitureManager.getInstance().getDoor();
        map[1][2].setFurniture(door);
        // The door is linked to its tile; the zombie above cannot enter, the player's first bump
        // opens it and changes its image, and the second walks in.
        door.setAssociatedTile(map[1][2]);
        Image* closed = door.getImageWrapper();
        AIController zombie = Game.Monster("Zombie", 2, 0);
        Assert.False(zombie.relativeMove(new MapPoint(0, 1)));
        Assert.True(map[1][2].blocksMovement());
        PlayerController p = Game.Player(1, 1);
        Game.Turn(p, Right);
        Assert.False(map[1][2].blocksMovement());
        Assert.True(door.getImageWrapper() != closed);
        Game.Turn(p, Right);
        Assert.True(At(p).Equals(new MapPoint(2, 1)));
    }

    [Fact]
    public void ThePlayersDeathLosesAndTheBossesDeathWins()
    {
        Game.Open(5);
        PlayerController p = Game.Player(1, 1);
        p.getControlledEntity().applyDamage(30);
        // The player's death posts 26 and frees its tile; a zombie's death posts no 27, but the
        // boss's posts 27 and 28.
        Assert.Contains(26, Game.Events());
        Assert.Null(Game.Engine.getTileAt(new MapPoint(1, 1)).getEntity());
        Game.Monster("Zombie", 2, 2).getControlledEntity().applyDamage(10);
        Assert.DoesNotContain(27, Game.Events());
        Game.Monster("F-Teen-1000", 3, 3).getControlledEntity().applyDamage(40);
        List<int> events = Game.Events();
        Assert.Contains(27, events);
        Assert.Contains(28, events);
    }
}
