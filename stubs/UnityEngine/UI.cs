// Stand-in for UnityEngine.UI.Text (uGUI text): keeps the text it is given.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		[SerializeField] string m_Text = "";

		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}
}
