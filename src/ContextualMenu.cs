/*
 * Declares a component on GameObjectBase with one private GameObject field and no behaviour.
 */
using UnityEngine;

public class ContextualMenu : GameObjectBase
{
    GameObject sdsd;
}
