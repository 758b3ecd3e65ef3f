/*
 * Checks the client's rule code against fixed inputs. It covers TimeWork's three flows: counting
 * down from given seconds, counting toward an end time, and counting up. It also covers time
 * formatting, the TimeManager Unix-second conversions and daily reset wait, number formatting with
 * separators and signs, skill slot, enhance and evolution limits, item PID groups, and the guild
 * reply. Facts that depend on the clock compare against bounds or the server's own seconds instead
 * of exact values.
 */
using System;
using System.Collections.Generic;
using SRNet;
using Xunit;

public class CoreRulesTests
{
	/// <summary>
	/// Truncates the server time to whole seconds so an end time can be built from it, as the
	/// end-time fact does with two days ahead.
	/// </summary>
	static long ServerNow()
	{
		return (long)SRNet.TimeManager.GetServerTimeSeconds();
	}

	[Fact]
	public void RemainTimeCountsDownFromTheGivenSeconds()
	{
		// 3661 seconds is 1 h 1 min 1 s; in MM_SS all 61 minutes stay in the minute field instead
		// of carrying into hours.
		TimeWork work = TimeWork.Create(TimeWork.ETIME_FLOW.REMAIN_TIME, 3661);

		Assert.False(work.IsEnd());
		Assert.Equal(TimeSpan.FromSeconds(3661), work.GetTime());
		Assert.Equal("01:01:01", work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS));
		Assert.Equal("61:01", work.GetTimeString(TimeWork.ETIME_FORMAT.MM_SS));
	}

	[Fact]
	public void EndTimeRunsItsEndCallbackOnceUntilReset()
	{
		int iCalls = 0;
		// An end time of 1000 Unix seconds lies long in the past, so the work is already ended and
		// shows zero.
		TimeWork work = TimeWork.Create(TimeWork.ETIME_FLOW.END_TIME, 1000, w => iCalls++);

		Assert.True(work.IsEnd());
		Assert.Equal("00:00:00", work.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS));
		work.PlayWork();
		work.PlayWork();
		// Two PlayWork calls on an ended work give exactly one callback.
		Assert.Equal(1, iCalls);

		// A new end time (as the stamina refill sets it) starts the countdown again.
		work.SetTimeValue(ServerNow() + 86400 * 2);
		work.PlayWork();
		Assert.False(work.IsEnd());
		Assert.Equal(1, iCalls);
		// Two days ahead still leaves more than 47 hours after the seconds spent between ServerNow
		// and this check.
		Assert.True(work.GetTime().TotalHours > 47);
	}

	[Fact]
	public void IncreaseTimeCountsUpAndNeverEnds()
	{
		TimeWork work = TimeWork.Create(TimeWork.ETIME_FLOW.INCREASE_TIME, 90);
		work.PlayWork();

		Assert.False(work.IsEnd());
		// At least 90, since time may pass between Create and PlayWork.
		Assert.True(work.GetTime().TotalSeconds >= 90);
	}

	[Fact]
	public void TimeSpansFormatWithoutWrappingHours()
	{
		TimeSpan ts = new TimeSpan(1, 2, 3, 4);

		// For 1 d 2 h 3 min 4 s, hours absorb the day (24 + 2 = 26), minutes total 26 × 60 + 3 =
		// 1563, and DD shows only whole days.
		Assert.Equal("26:03:04", TimeWork.MakeTimeString(ts, TimeWork.ETIME_FORMAT.HH_MM_SS));
		Assert.Equal("1563:04", TimeWork.MakeTimeString(ts, TimeWork.ETIME_FORMAT.MM_SS));
		Assert.Equal("1563", TimeWork.MakeTimeString(ts, TimeWork.ETIME_FORMAT.MM));
		Assert.Equal("1", TimeWork.MakeTimeString(ts, TimeWork.ETIME_FORMAT.DD));
		// A negative span shows as zero.
		Assert.Equal("00:00:00", TimeWork.MakeTimeString(TimeSpan.FromSeconds(-5), TimeWork.ETIME_FORMAT.HH_MM_SS));
	}

	[Fact]
	public void UnixSecondsConvertBothWaysAndDailyResetIsWithinADay()
	{
		Assert.Equal(86400L, SRNet.TimeManager.DateTimeToUnixTimestamp(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc)));
		Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), SRNet.TimeManager.UNIXtoDateTime(86400).ToUniversalTime());

		long lRemain = SRNet.TimeManager.GetRemainTimeToInit();
		// The wait to the next daily reset falls in 1 to 86400 seconds at whatever moment the test
		// runs.
		Assert.InRange(lRemain, 1L, 86400L);
	}

	[Fact]
	public void MoneyIsFormattedWithThousandsSeparators()
	{
		Assert.Equal("1,234,567", Util.ConvNumberToStringWithComma(1234567));
		Assert.Equal("-1,500", Util.ConvNumberToStringWithComma(-1500L));
		Assert.Equal("0", Util.ConvNumberToStringWithComma(0));
		Assert.Equal("1,234.5", Util.ConvNumberToStringWithComma(1234.5f));
		Assert.Equal("+1,500", Util.ConvNumberToStringWithSignAndComma(1500));
		Assert.Equal("-20", Util.ConvNumberToStringWithSignAndComma(-20));
		Assert.Equal("[FF0000]5[-]", Util.ApplyBBCodeToString("[FF0000]", "5"));
	}

	[Fact]
	public void SkillSlotsOpenByEnhanceLevel()
	{
		// Enhance levels 0, 2, 5 and 6 give 1, 2, 3 and 4 slots; with a second argument of 2,
		// level 9 still gives 2.
		Assert.Equal(1, Def.ValCheck.GetOpenSkillCount(0, 4));
		Assert.Equal(2, Def.ValCheck.GetOpenSkillCount(2, 4));
		Assert.Equal(3, Def.ValCheck.GetOpenSkillCount(5, 4));
		Assert.Equal(4, Def.ValCheck.GetOpenSkillCount(6, 4));
		Assert.Equal(2, Def.ValCheck.GetOpenSkillCount(9, 2));

		// Level 3 opens slot index 2, while level 4 opens none and gives -1.
		Assert.Equal(2, Def.ValCheck.GetOpenSkillSlotIndexByEnhance(3));
		Assert.Equal(-1, Def.ValCheck.GetOpenSkillSlotIndexByEnhance(4));
	}

	[Fact]
	public void EnhanceAndEvolutionStopAtTheirMaximum()
	{
		// Enhancement is still allowed at 8 and full at 9; evolution is allowed at 4 and full at
		// 5.
		Assert.True(Def.ValCheck.IsCharEnableEnhanceMore(8));
		Assert.True(Def.ValCheck.IsCharFullEnhance(9));
		Assert.True(Def.ValCheck.IsEnableEvolutionMore(4));
		Assert.True(Def.ValCheck.IsFullEvolution(5));
	}

	[Fact]
	public void NoneItemPidsAreTheCurrenciesBelow22()
	{
		Assert.True(Def.Util.IsSortOfNoneItemPID((int)Def.ENONE_ITEM_PID.GOLD));
		Assert.False(Def.Util.IsSortOfNoneItemPID(0));
		Assert.False(Def.Util.IsSortOfNoneItemPID(250));
		Assert.True(Def.Util.IsSortOfMoneyItemPID((int)Def.ENONE_ITEM_PID.DIA));
		Assert.False(Def.Util.IsSortOfMoneyItemPID((int)Def.ENONE_ITEM_PID.STAMINA));
		Assert.Equal(Def.ECONTENTS_NEEDLEVEL.ITEM_ENHANCE, Def.Util.ConvertContentsToNeedLevel(Def.ECONTENTS_TYPE.AKA_RAID));
	}

	// The my-guild reply's own donation tries are kept with the guild it carries.
	[Fact]
	public void TheMyGuildReplyKeepsItsDonationTries()
	{
		// Info_Guild is a ScriptableObject, so it is made through CreateInstance.
		Info_Guild guild = UnityEngine.ScriptableObject.CreateInstance<Info_Guild>();
		Rpy_Guild_My_Guild_Info rpy = new Rpy_Guild_My_Guild_Info();
		rpy.sMyGuild.sGuild.lGuildNo = 7;
		rpy.sMyGuild.sGuild.lst_GuildBuff = new List<SGuild_Buff> { new SGuild_Buff { iBuffPID = 1 } };
		// The try count sits on the reply itself, outside sMyGuild, yet the assertion reads it
		// back through GetMyGuildInfo.
		rpy.byGuildDonateTryCnt = 2;
		guild.Recv_Rpy_Guild_My_Guild_Info(rpy);

		Assert.Equal(7L, guild.GetGuildNo());
		Assert.Equal(2, guild.GetMyGuildInfo().byDonate_TryCnt);
	}
}
