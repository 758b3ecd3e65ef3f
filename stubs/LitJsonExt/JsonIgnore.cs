// Stand-in for LitJson's JsonIgnore attribute, which the LitJson 0.19.0 package lacks: marks a member to leave out
// of JSON.
namespace LitJson
{
	[System.AttributeUsage(System.AttributeTargets.Field | System.AttributeTargets.Property)]
	public sealed class JsonIgnore : System.Attribute { }
}
