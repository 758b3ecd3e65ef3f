// The result panel of the tutorial battle (Panel_TutorialResult): the battle group's result panel with the button
// that ends the tutorial (OnClick_TutorialEnd: back to the lobby through the login).
using UnityEngine;

public static partial class Prefabs
{
	static partial void RegisterTutorial()
	{
		EngineHost.RegisterPrefab("Prefab/UI/InGame/Panel/Panel_TutorialResult", go =>
		{
			BuildResult(go, typeof(Panel_TutorialResult));
			Placeholders.Button(go, "_Button_OK", go.GetComponent<Panel_TutorialResult>(), "OnClick_TutorialEnd");
		});
	}
}
