using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Watches the end boss only: its death wins the game. The normal life monitor, which the boss
/// also has, removes it and tells of the kill.
/// </summary>
internal class EndBossLifeMonitor : NormalLifeMonitor
{
  public override void onDeath(Entity entity) => Native.postEvent(GameEngine.WonEvent);
}
