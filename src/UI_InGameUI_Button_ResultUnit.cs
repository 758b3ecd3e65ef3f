/*
 * Decides, each time the result button is enabled, whether its alarm badge shows, by checking the
 * player's data for something the button's lobby destination can act on. Depending on the
 * destination, that is a character that can still level with owned exp items, a skill that can be
 * upgraded, an equip or enhance that is available, or an evolution that is available. Each check
 * scans the current deck's cards (summoner included, spell cards excluded) first and then falls
 * back to the owned summoner cards, stopping at the first hit. Clicking the skill destination
 * below user level 7 shows a level-limit toast instead of navigating.
 */
using DG.Tweening;
using SRNet;
using UnityEngine;

public class UI_InGameUI_Button_ResultUnit : UI_InGameUI_Button_ResultOK
{
	[SerializeField]
	private UI_Alarm _alarmUI;

	protected override void OnDestroy()
	{
		_alarmUI = null;
		base.OnDestroy();
	}

	private void OnEnable()
	{
		// Stays false for any lobby type without a case below, so the alarm is hidden.
		bool flag = false;
		switch (_toLobbyType)
		{
		case Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT_CARDINFO_POTION:
		{
			System.Collections.Generic.List<Info_Item.HaveItemInfo> list3 = MonoSingleton<Info_Manager>.instance.Item.GatherAndSortCharExpHaveItems();
			// Without any character exp items there is nothing to level with, so no card is
			// scanned.
			if (list3.Count <= 0)
			{
				break;
			}
			int maxCharLevel = MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevel();
			Info_Deck.CDeck cDeck = null;
			if (MonoSingleton<Info_Manager>.instance.Deck.TryGetDeck(out cDeck))
			{
				System.Collections.Generic.List<Info_Deck.CDeckCard> list4 = cDeck.CloneDeckCardList_ImportSummoner_NotSpellCard();
				foreach (Info_Deck.CDeckCard item3 in list4)
				{
					// A card under the user's max character level can still gain levels, e.g.
					// level 20 with a max of 30.
					if (item3.myCard.GetLevel() < maxCharLevel)
					{
						flag = true;
						break;
					}
				}
			}
			if (!flag)
			{
				System.Collections.Generic.List<PlayerMyCharInfo> summonerCardList = MonoSingleton<Info_Manager>.instance.Card.GetSummonerCardList();
				{
					foreach (PlayerMyCharInfo item4 in summonerCardList)
					{
						if (item4.GetLevel() < maxCharLevel)
						{
							flag = true;
							break;
						}
					}
					break;
				}
			}
			break;
		}
		case Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT_CARDINFO_SKILL:
			// Same level-7 gate as OnClickEvent, so the badge never appears on a button that only
			// shows the toast.
			if (MonoSingleton<Info_Manager>.instance.User.GetLevel() < 7)
			{
				flag = false;
				break;
			}
			if (MonoSingleton<Info_Manager>.instance.User.sUser.SkillPoint > 0)
			{
				Info_Deck.CDeck cDeck2 = null;
				if (MonoSingleton<Info_Manager>.instance.Deck.TryGetDeck(out cDeck2))
				{
					int maxCharLevel2 = MonoSingleton<Info_Manager>.instance.User.GetMaxCharLevel();
					System.Collections.Generic.List<Info_Deck.CDeckCard> list = cDeck2.CloneDeckCardList_ImportSummoner_NotSpellCard();
					foreach (Info_Deck.CDeckCard item in list)
					{
						for (int i = 0; i < item.myCard.SkillSlot.Length; i++)
						{
							int iSkillLevel = item.myCard.SkillSlot[i].iSkillLevel;
							// A slot counts when it is unlocked (level above 0) and lags the
							// card's own level, e.g. skill level 3 on a level 5 card.
							if (iSkillLevel > 0 && iSkillLevel < item.myCard.GetLevel())
							{
								flag = true;
								break;
							}
						}
						if (flag)
						{
							break;
						}
					}
				}
				if (!flag)
				{
					// Falls back to the current summoner's own card data when no deck card
					// qualifies.
					PlayerCharInfo cardData = MonoSingleton<Info_Manager>.instance.Deck.CurrentSummoner._cardData;
					for (int j = 0; j < cardData.SkillSlot.Length; j++)
					{
						int iSkillLevel2 = cardData.SkillSlot[j].iSkillLevel;
						if (iSkillLevel2 > 0 && cardData.SkillSlot[j].iSkillLevel < cardData.GetLevel())
						{
							flag = true;
							break;
						}
					}
				}
			}
			break;
		case Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT_CARDINFO_ENHNACE:
		{
			Info_Deck.CDeck cDeck3 = null;
			if (MonoSingleton<Info_Manager>.instance.Deck.TryGetDeck(out cDeck3))
			{
				System.Collections.Generic.List<Info_Deck.CDeckCard> list2 = cDeck3.CloneDeckCardList_ImportSummoner_NotSpellCard();
				foreach (Info_Deck.CDeckCard item in list2)
				{
					bool bDeckCardResult = false;
					// Only the return value decides here; the flag written through ref is not
					// read.
					if (item.myCard.CheckEnableEquipItemOrEnhance(ref bDeckCardResult))
					{
						flag = true;
						break;
					}
				}
			}
			if (flag)
			{
				break;
			}
			System.Collections.Generic.List<PlayerMyCharInfo> summonerCardList2 = MonoSingleton<Info_Manager>.instance.Card.GetSummonerCardList();
			{
				foreach (PlayerMyCharInfo item2 in summonerCardList2)
				{
					bool bSummonerResult = false;
					if (item2.CheckEnableEquipItemOrEnhance(ref bSummonerResult))
					{
						flag = true;
						break;
					}
				}
				break;
			}
		}
		case Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT_CARDINFO_EVOLUTION:
		{
			Info_Deck.CDeck cDeck4 = null;
			if (MonoSingleton<Info_Manager>.instance.Deck.TryGetDeck(out cDeck4))
			{
				System.Collections.Generic.List<Info_Deck.CDeckCard> list5 = cDeck4.CloneDeckCardList_ImportSummoner_NotSpellCard();
				foreach (Info_Deck.CDeckCard item5 in list5)
				{
					if (item5.myCard.CheckEvolutionEnable())
					{
						flag = true;
						break;
					}
				}
			}
			if (flag)
			{
				break;
			}
			System.Collections.Generic.List<PlayerMyCharInfo> summonerCardList3 = MonoSingleton<Info_Manager>.instance.Card.GetSummonerCardList();
			{
				foreach (PlayerMyCharInfo item6 in summonerCardList3)
				{
					if (item6.CheckEvolutionEnable())
					{
						flag = true;
						break;
					}
				}
				break;
			}
		}
		}
		_alarmUI.SetAlarmPrefab(flag);
	}

	protected override void OnClickEvent()
	{
		if (_toLobbyType == Info_Map.EINGAME_TO_LOBBY_TYPE.MOVE_TO_UNIT_CARDINFO_SKILL && MonoSingleton<Info_Manager>.instance.User.GetLevel() < 7)
		{
			MonoSingleton<UI_PopupManager>.instance.OpenLevelLimitToastMsg(7);
		}
		else
		{
			base.OnClickEvent();
		}
	}
}
