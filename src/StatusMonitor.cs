/*
 * Life monitor of the player that also keeps the player's hit points and weapon for the status
 * screen. The player's death loses the game.
 */
using System.Diagnostics.CodeAnalysis;

internal class StatusMonitor : NormalLifeMonitor
{
  private double currHp;
  private double maxHp;
  private string wpnName;
  private int wpnDamage;

  public override void update(Entity entity)
  {
    // The base runs first, so a death is handled before the values are stored.
    base.update(entity);
    this.maxHp = (double) entity.getMaxHp();
    this.currHp = (double) entity.getHp();
    this.wpnName = entity.getCurrentWeapon().getName();
    this.wpnDamage = entity.getCurrentWeapon().getDamage();
  }

  /// <summary>
  /// The player's death loses the game.
  /// </summary>
  public override void onDeath(Entity entity)
  {
    GameEngine.getInstance().removeEntity(entity);
    Native.postEvent(GameEngine.LostEvent);
  }

  public double getCurrentHp() => this.currHp;

  public double getMaxHp() => this.maxHp;

  public string getWeaponName() => this.wpnName;

  public int getWeaponDamage() => this.wpnDamage;
}
