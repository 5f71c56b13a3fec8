using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Runs objects at future tick numbers. Several objects at the same tick run in the order they were
/// added.
/// </summary>
internal class Scheduler
{
  private int ticks = 0;
  private readonly Dictionary<int, List<Schedulable>> schedule = new Dictionary<int, List<Schedulable>>();

  public void scheduleTurn(int interval, Schedulable o)
  {
    // Intervals are relative to the current tick. For example, interval 3 at tick 10 is stored
    // under tick 13.
    if (!this.schedule.ContainsKey(this.ticks + interval))
      this.schedule.Add(this.ticks + interval, new List<Schedulable>(40));
    this.schedule[this.ticks + interval].Add(o);
  }

  public void nextTurn()
  {
    while (this.schedule.ContainsKey(this.ticks))
    {
      List<Schedulable> schedulableList = this.schedule[this.ticks];
      // The list is removed before it runs, so objects that schedule themselves with interval 0
      // land on a new list, which runs next on the same tick.
      this.schedule.Remove(this.ticks);
      foreach (Schedulable schedulable in schedulableList)
        schedulable.doTurn();
    }
    // The tick always advances, even when nothing was due.
    ++this.ticks;
  }

  public void clear() => this.schedule.Clear();
}
