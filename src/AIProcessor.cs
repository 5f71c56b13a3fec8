/*
 * Builds a behaviour state machine from names: each added state is a clone of a prototype picked
 * by its type, and each connection gives a state one prototype transition condition and one
 * destination state. reset must run before addState, because it creates the dictionary the states
 * are stored in. The transition classes below test the controller's target or the controlled
 * entity's health.
 */
using System.Collections.Generic;

class AIProcessor
{
    Dictionary<string, BehaviorState> stateMachineRef;
    Dictionary<string, Transition> defaultTransitions = new Dictionary<string, Transition>();
    Dictionary<string, BehaviorState> defaultStates = new Dictionary<string, BehaviorState>();

    public AIProcessor()
    {
        defaultTransitions.Add("sees_player", new SeesPlayer());
        defaultTransitions.Add("not_seeing_player", new NotSeesPlayer());
        defaultTransitions.Add("low_health", new HealthChecker());
        defaultTransitions.Add("never", new Never());

        defaultStates.Add("aggressive", new Aggressive());
        defaultStates.Add("explore", new Explore());
        defaultStates.Add("scared", new Scared());
        defaultStates.Add("stop", new Stop());
    }

    public bool addState(string name, string type)
    {
        if (defaultStates.ContainsKey(type))
        {
            // A name added twice replaces the earlier state; an unknown type adds nothing and
            // returns false.
            stateMachineRef[name] = defaultStates[type].clone();
            return true;
        }

        return false;
    }

    public bool connectState(string name, string condition, string destination)
    {
        // Both states must already be added and the condition must be one of the four prototype
        // names; the same transition instance is passed to every state that uses that condition.
        if (stateMachineRef.ContainsKey(name) && stateMachineRef.ContainsKey(destination) && defaultTransitions.ContainsKey(condition))
        {
            stateMachineRef[name].setTransiter(defaultTransitions[condition]);
            stateMachineRef[name].setTransition(stateMachineRef[destination]);
            return true;
        }

        return false;
    }

    public BehaviorState getStartState()
    {
        // The entry state must be named start; without it null is returned.
        if (stateMachineRef.ContainsKey("start"))
        {
            return stateMachineRef["start"];
        }

        return null;
    }

    public void reset()
    {
        stateMachineRef = new Dictionary<string, BehaviorState>();
    }
}

//lol way over engineered...

class SeesPlayer : Transition{
    public virtual bool condition(AIController ai)
    {
        return ai.getTarget() != null;
    }
}

class NotSeesPlayer : Transition
{
    public virtual bool condition(AIController ai)
    {
        return ai.getTarget() == null;
    }
}

class HealthChecker : Transition
{
    public virtual bool condition(AIController ai)
    {
        Entity c = ai.getControlledEntity();

        double d = c.getHp();
    
        // d is a double, so this is not integer division; hp 5 of max 10 gives 0.5, which counts
        // as low health.
        return (d / c.getMaxHp()) <= 0.5;
    }
}
class Never : Transition
{
    public virtual bool condition(AIController ai)
    {
        return false;
    }
}
