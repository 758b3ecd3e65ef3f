/// <summary>
/// An empty class with no fields or methods; instances carry no data.
/// </summary>
public class cEntrySkillBlock
{
}
