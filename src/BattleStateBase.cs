/*
 * Base for battle states: holds the owning BattleSystem and offers empty enter, update and exit
 * hooks.
 */
using UnityEngine;

public class BattleStateBase
{
    protected BattleSystem Owner;

    public BattleStateBase(BattleSystem owner)
    {
        Owner = owner;
    }

    public virtual void OnEnter() { }

    public virtual void OnUpdate() { }

    public virtual void OnExit() { }
}
