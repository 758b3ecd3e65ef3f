/*
 * Declares a panel type that adds nothing to PanelBase's behavior.
 */
using UnityEngine;

public class UI_Background : PanelBase
{
}
