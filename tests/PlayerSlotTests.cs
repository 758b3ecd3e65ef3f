/*
 * Checks PlayerSlotInfo through a bare subclass: a zero first SetSlot argument leaves iValue 0, 7
 * sorts after 2, and non-slots compare as 1.
 */
using Xunit;

public class PlayerSlotTests
{
	class Slot : PlayerSlotInfo { }

	[Fact]
	public void EmptySlotKeepsNoValueAndSlotsSortByPid()
	{
		var empty = new Slot();
		empty.SetSlot(0, 50);
		Assert.Equal(0, empty.iValue);

		var a = new Slot();
		a.SetSlot(7, 3);
		var b = new Slot();
		b.SetSlot(2, 9);
		Assert.Equal(9, b.iValue);
		Assert.True(a.CompareTo(b) > 0);
		Assert.Equal(1, a.CompareTo((object)"not a slot"));
	}
}
