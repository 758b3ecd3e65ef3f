/*
 * Adds no members to MLObjectTag; the attribute makes it run in edit mode.
 */
using UnityEngine;
using GameMessage;

[ExecuteInEditMode]
public class MLButtonTag : MLObjectTag
{
}
