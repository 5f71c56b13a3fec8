/*
 * Keeps the engine's observers and calls update on each one when the engine changes. A new
 * observer is updated once as it registers, so it starts in step with the current level.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

internal class EngineSubject
{
  protected List<EngineObserver> obsList = new List<EngineObserver>();

  public void registerObserver(EngineObserver o)
  {
    this.obsList.Add(o);
    o.update();
  }

  public void unregisterObserver(EngineObserver o) => this.obsList.Remove(o);

  protected void notify()
  {
    foreach (EngineObserver obs in this.obsList)
      obs.update();
  }
}
