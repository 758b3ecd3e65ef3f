using UnityEngine;

/// <summary>
/// Effect-editor scene helper: holds the skill table being edited, which the table data
/// components register themselves into when loaded in the editor.
/// </summary>
public class SkillTableInspectorProcess : MonoSingleton<SkillTableInspectorProcess>
{
	public SkillTable_Data EffectEdit;
}
