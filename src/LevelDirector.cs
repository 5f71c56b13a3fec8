/*
 * Picks a level builder and directs it through the build steps for each new level. For the first
 * five levels it picks at random among all but the last builder; after that it always uses the
 * last. Levels are square, 20 or 40 tiles a side.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

internal class LevelDirector : IDisposable
{
  private int levelCount = 0;
  private readonly List<LevelBuilder> builders = new List<LevelBuilder>();
  private Random r = new Random();

  public LevelDirector()
  {
    this.builders.Add((LevelBuilder) new DungeonGenerator());
    this.builders.Add((LevelBuilder) new CaveGenerator());
    this.builders.Add((LevelBuilder) new ArenaGenerator());
  }

  private void releaseResources()
  {
  }

  public void addBuilder(LevelBuilder builder) => this.builders.Add(builder);

  public Level generateLevel()
  {
    // With the three default builders, levels one to five use index 0 or 1, since Next's upper
    // bound is exclusive. From the sixth level on, index 2 is used. A builder added with
    // addBuilder becomes the last one, so it takes over from the sixth level and ArenaGenerator
    // joins the random pick.
    int index = this.levelCount >= 5 ? this.builders.Count - 1 : this.r.Next(this.builders.Count - 1);
    LevelBuilder builder = this.builders[index];
    // Next(2) gives 0 or 1, so the side is 20 or 40.
    int num = (this.r.Next(2) + 1) * 20;
    builder.createNewLevel((uint) num, (uint) num);
    builder.buildMap();
    builder.buildMapContent();
    builder.buildStartingPoint();
    builder.buildExits();
    builder.buildEntities();
    ++this.levelCount;
    return builder.getLevel();
  }

  protected virtual void Dispose(bool disposing)
  {
    if (disposing)
      this.releaseResources();
  }

  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize((object) this);
  }
}
