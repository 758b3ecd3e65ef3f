using System;

/// <summary>
/// Marks a string field that the inspector shows under the given label without letting it be
/// edited.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class ReadOnlyStringAttribute : Attribute
{
	public readonly string label;

	public ReadOnlyStringAttribute(string label)
	{
		this.label = label;
	}
}
