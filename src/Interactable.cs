/*
 * Base for things an entity can walk into. Subclasses decide what interact does, and
 * checkPermissions tests whether the entity lists a given ability.
 */
using System;
using System.Diagnostics.CodeAnalysis;

internal abstract class Interactable : DrawableObject
{
  public Interactable()
  {
  }

  public Interactable(Interactable i)
    : base((DrawableObject) i)
  {
  }

  public bool checkPermissions(Entity e, string permToCheck) => e.getAbilities().Contains(permToCheck);

  public abstract void interact(Entity e);
}
