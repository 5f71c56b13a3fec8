/*
 * A creature on the map, with hit points, a weapon, factions, a position and the controller that
 * acts for it. Every change to its position, hit points or weapon notifies its observers, such as
 * the camera and the life monitors. It applies item effects as an item visitor. Walking into an
 * entity attacks it when the walker shares none of its factions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

internal partial class Entity : Interactable, ItemVisitor
{
  private Controller controller;
  private List<Item> inventory;
  private Weapon currentWeapon;
  private string name;
  private int hp;
  private int maxHp;
  private int los;
  private int speed;
  private List<string> abilities;
  private List<string> factions;
  private MapPoint coord;
  /// <summary>
  /// Created at the first registration; until then notify does nothing and unregisterObserver
  /// cannot be called.
  /// </summary>
  private List<EntityObserver> obsList;

  public Entity(string name, int hp, int maxHp, int los, int speed, List<string> abilities, List<string> factions, Weapon weapon)
  {
    this.name = name;
    this.hp = hp;
    this.maxHp = maxHp;
    this.los = los;
    this.speed = speed;
    // The lists are kept as passed, not copied, so clones share them with the original.
    this.abilities = abilities;
    this.factions = factions;
    this.currentWeapon = weapon;
    this.coord = new MapPoint();
  }

  /// <summary>
  /// The copy gets its own point and hit points and no observers; its controller registers its own.
  /// </summary>
  public unsafe Entity(Entity other)
    : this(other.name, other.hp, other.maxHp, other.los, other.speed, other.abilities, other.factions, other.currentWeapon)
  {
    this.image = other.image;
    this.colour = other.colour;
  }

  public void registerObserver(EntityObserver o)
  {
    if (this.obsList == null)
      this.obsList = new List<EntityObserver>(10);
    this.obsList.Add(o);
    // The observer sees the current state at once.
    o.update(this);
  }

  public void unregisterObserver(EntityObserver o) => this.obsList.Remove(o);

  public Entity clone() => new Entity(this);

  public string getName() => this.name;

  public int getSpeed() => this.speed;

  public int getMaxHp() => this.maxHp;

  public int getHp() => this.hp;

  public Weapon getCurrentWeapon() => this.currentWeapon;

  public List<string> getAbilities() => this.abilities;

  public List<string> getFactions() => this.factions;

  public MapPoint getCoordinates() => this.coord;

  public int getLOS() => this.los;

  public void setCoord(int x, int y)
  {
    this.coord.setX(x);
    this.coord.setY(y);
    this.notify();
  }

  public override void interact(Entity e)
  {
    List<string> stringList1 = new List<string>(e.factions);
    // Example: a walker in [player] against an entity in [monster] counts 1 of 1 and attacks. A
    // walker in [monster, boss] counts 1 of 2 and does nothing. A walker with no factions counts 0
    // of 0 and attacks.
    int num = 0;
    foreach (string faction in stringList1)
    {
      if (!this.factions.Contains(faction))
        ++num;
    }
    // The count equals e's faction count only when every one of e's factions is missing from this
    // list.
    if (num != stringList1.Count)
      return;
    this.controller.handleAttack(e);
  }

  public virtual void visit(Weapon w)
  {
    this.currentWeapon = w;
    this.notify();
  }

  /// <summary>
  /// Heals by the item's amount, never above the maximum.
  /// </summary>
  public virtual void visit(HealingItem hi)
  {
    this.hp = Math.Min(this.maxHp, this.hp + hi.getHeal());
    this.notify();
  }

  public void applyDamage(int damage)
  {
    // There is no floor at zero; the life monitors treat any value of 0 or below as death.
    this.hp -= damage;
    this.notify();
  }

  public Controller getController() => this.controller;

  public void setController(Controller contr) => this.controller = contr;

  private void notify()
  {
    if (this.obsList == null)
      return;
    foreach (EntityObserver obs in this.obsList)
      obs.update(this);
  }
}
