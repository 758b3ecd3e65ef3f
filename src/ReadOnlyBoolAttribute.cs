using System;

/// <summary>
/// Marks a bool field that the inspector shows under the given label without letting it be
/// edited.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class ReadOnlyBoolAttribute : Attribute
{
	public readonly string label;

	public ReadOnlyBoolAttribute(string label)
	{
		this.label = label;
	}
}
