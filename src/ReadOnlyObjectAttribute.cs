using System;

/// <summary>
/// Marks an object reference field that the inspector shows under the given label without letting it be
/// edited.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class ReadOnlyObjectAttribute : Attribute
{
	public readonly string label;

	public ReadOnlyObjectAttribute(string label)
	{
		this.label = label;
	}
}
