/*
 * Base of AI behaviour states. Each think either switches the controller to a fresh clone of the
 * successor state, when the transition condition holds, or performs the state's own action. The
 * condition object must be set before the first think, and a switch takes the whole turn.
 */
using System.Diagnostics.CodeAnalysis;

internal abstract class BehaviorState
{
  protected Transition transiter;
  protected BehaviorState transition;

  public abstract BehaviorState clone();

  protected BehaviorState(BehaviorState other)
  {
    this.transiter = other.transiter;
    this.transition = other.transition;
  }

  public BehaviorState()
  {
  }

  public void think(AIController ai)
  {
    if (this.transiter.condition(ai))
      ai.setState(this.transition.clone());
    else
      this.action(ai);
  }

  protected abstract void action(AIController ai);

  public void setTransiter(Transition t) => this.transiter = t;

  public void setTransition(BehaviorState s) => this.transition = s;
}
