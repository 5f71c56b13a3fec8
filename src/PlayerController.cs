using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Moves the player by the key that the engine's input event holds.
/// </summary>
internal class PlayerController : Controller
{
  private const int UpKey = 273;
  private const int DownKey = 274;
  private const int RightKey = 275;
  private const int LeftKey = 276;

  /// <summary>
  /// The camera follows the player and the status monitor shows its state.
  /// </summary>
  public PlayerController(Entity entity)
    : base(entity)
  {
    this.controlledEntity.registerObserver((EntityObserver) this.engine.getCamera());
    this.controlledEntity.registerObserver((EntityObserver) this.engine.getStatusMonitor());
  }

  /// <summary>
  /// An arrow key moves one tile, any other key waits a turn. The next turn comes after the
  /// player's speed, and the engine runs that many ticks for the next key press.
  /// </summary>
  public override unsafe void doTurn()
  {
    if (this.controlledEntity.getHp() <= 0)
      return;
    switch (*(int*) ((byte*) this.engine.getInputEvent() + 8))
    {
      case UpKey:
        this.relativeMove(new MapPoint(0, -1));
        break;
      case DownKey:
        this.relativeMove(new MapPoint(0, 1));
        break;
      case RightKey:
        this.relativeMove(new MapPoint(1, 0));
        break;
      case LeftKey:
        this.relativeMove(new MapPoint(-1, 0));
        break;
    }
    this.engine.addToScheduler(this.controlledEntity.getSpeed(), (Schedulable) this);
    this.engine.setInterval(this.controlledEntity.getSpeed());
  }

  public override Controller clone() => (Controller) new PlayerController(this.controlledEntity.clone());
}
