/*
 * Holds one character entry of a PID dialog. The constructor clones a prefab under a parent, links
 * its button to the dialog singleton, shows the character icon and PID, and places the entry in a
 * ten-column grid.
 */
using UnityEngine;

public class cCharPIDData
{
	public GameObject goCharPIDData = null;
	public UIButton charButton = null;
	public UITexture charTexture = null;
	public UILabel charLabelPID = null;

	public cCharPIDData(GameObject goParent, GameObject goInstance, int charPID, int count, float leftPosX, float topPosY)
	{
		goCharPIDData = NGUITools.AddChild(goParent, goInstance);
		goCharPIDData.name = charPID.ToString();
		Transform goTransform = goCharPIDData.transform;

		charButton = goTransform.FindChild("Button").GetComponent<UIButton>();
		// A click calls OnClickPIDButton on UI_CharPIDDialog.instance and passes this entry's
		// GameObject, whose name is the PID.
		EventDelegate parentOK = new EventDelegate(UI_CharPIDDialog.instance, "OnClickPIDButton");
		EventDelegate.Parameter param = new EventDelegate.Parameter();
		param.obj = goCharPIDData;
		param.expectedType = typeof(GameObject);
		parentOK.parameters[0] = param;
		EventDelegate.Add(charButton.onClick, parentOK);

		charTexture = goTransform.FindChild("Texture").GetComponent<UITexture>();
		IconUtil.SetCharIcon(charTexture, charPID, false);
		charLabelPID = goTransform.FindChild("Label").GetComponent<UILabel>();
		charLabelPID.text = charPID.ToString();

		// Cells are 110 apart: count 23 lands in column 3, row 2, at leftPosX + 330 and topPosY -
		// 220.
		goTransform.localPosition = new Vector3(leftPosX + 110 * (count % 10), topPosY - (110 * (count / 10)), 1.0f);
	}

	public void Remove()
	{
		// Only drops the references; the cloned GameObject is not destroyed here.
		goCharPIDData = null;
		charButton = null;
		charTexture = null;
		charLabelPID = null;
	}
}

public class UI_CharPIDDialog : MonoSingleton<UI_CharPIDDialog> {

}
