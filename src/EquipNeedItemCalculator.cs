using System.Collections.Generic;

/// <summary>
/// 특정 장비를 제작하기 위한 필요한 재료 개수 및 
/// 재료 전체를 제작하는 데에 필요한 재화량 등을 계산하는 클래스
/// 여기서 계산된, 필요한 아이템들이 하나라도 모자를 경우 한번의 제작은 성공하지 못하므로
/// 최종 제작에 필요한 재화량은 그 사실을 전제로 한다. (유저의 재화가 모자를 경우에 대한 체크는 클라이언트에서는 함, 서버는 서버가 알아서 체크)
/// </summary>
internal class EquipNeedItemCalculator
{

	protected class NeedItemData
	{
		private Info_Item.HaveItemInfo _haveItem;
		private int _iNeedQty;

		public NeedItemData(Info_Item.HaveItemInfo item, int qty)
		{
			_haveItem = item;

			_iNeedQty = qty;
		}

		public NeedItemData(NeedItemData data)
		{
			_haveItem = data._haveItem;
			_iNeedQty = data._iNeedQty;
		}

		public void Release()
		{
			_haveItem = null;
		}

		public bool AddNeedQty(int qty)
		{
			int iNew = this._iNeedQty + qty;

			// The reservation is refused whole, leaving the stored amount unchanged, if the total
			// would pass what is owned; for example 3 already needed, 2 more, and 4 owned fails.
			if(iNew > _haveItem.Qty)
			{
				return false;
			}

			this._iNeedQty = iNew;
			return true;
		}

		public void ReplaceNeedQty(int qty)
		{
			// A larger request is ignored silently, so the earlier amount is kept.
			if(qty <= _haveItem.Qty)
			{
				this._iNeedQty = qty;
			}
		}

		public Info_Item.HaveItemInfo GetItemInfo() { return _haveItem; }
		public int GetNeedQty() { return _iNeedQty; }
	}

	protected class NeedItemDataDic
	{
		private Dictionary<int, NeedItemData> _dicNeedItem = new Dictionary<int, NeedItemData>();
		
		public int Count { get { return _dicNeedItem == null ? 0 : _dicNeedItem.Count; } }

		public static void  Release(ref NeedItemDataDic dic)
		{
			if(dic != null)
			{
				dic.releaseDic();

				dic = null;
			}
		}

		private void releaseDic()
		{
			ClearDic();

			_dicNeedItem = null;
		}

		public void ClearDic()
		{
			if(_dicNeedItem == null)
				return;

			var enumDic = _dicNeedItem.GetEnumerator();
			while(enumDic.MoveNext())
			{
				enumDic.Current.Value.Release();
			}
			_dicNeedItem.Clear();
		}

		public void MergeDic(NeedItemDataDic dicAccum)
		{
			var dicSrc = dicAccum._dicNeedItem;
			var enumSrc = dicSrc.GetEnumerator();

			while(enumSrc.MoveNext())
			{
				var kSource = enumSrc.Current;
				int pid = kSource.Key;

				var dSource = kSource.Value;
				
				NeedItemData dAccum;
				if(_dicNeedItem.TryGetValue(pid, out dAccum))
				{
					// 이미 아이템이 존재하면..
					// 보유량 이내일 때만 누적양을 치환한다.
					dAccum.ReplaceNeedQty(dSource.GetNeedQty());

					// The merged entry is released, so it must not be used after the merge; its
					// source dictionary is cleared below.
					dSource.Release();	// 합치는데 썻으니깐 버림.
				}
				else
				{
					// 없으면 그냥 취함.
					_dicNeedItem.Add(pid, dSource);
				}
			}

			dicSrc.Clear();
		}

		public bool TryGetValue(int pid, out NeedItemData accumData)
		{
			return _dicNeedItem.TryGetValue(pid, out accumData);
		}

		public void Add(int pid, Info_Item.HaveItemInfo haveItem, int qty)
		{
			Add(pid, new NeedItemData(haveItem, qty));
		}
		public void Add(int pid, NeedItemData data)
		{
			_dicNeedItem.Add(pid, data);
		}

		public List<Info_Item.HaveItemInfo> GatherNeedItemToList()
		{
			List<Info_Item.HaveItemInfo>	result = new List<Info_Item.HaveItemInfo>();

			foreach(var kv in _dicNeedItem)
			{
				var dicNeedItem = kv.Value;

				Info_Item.HaveItemInfo originItem = dicNeedItem.GetItemInfo();
				Info_Item.HaveItemInfo consumeItem = new Info_Item.HaveItemInfo(originItem.nUID, originItem.masterRef, dicNeedItem.GetNeedQty());

				result.Add(consumeItem);
			}

			return result;
		}
	}

	public EquipNeedItemCalculator() { }

	public static bool IsArtefactEnableFuse(Info_Item.Master_Item itemInfo)
	{
		bool bIsEnableFuseItem = false;

		if(itemInfo != null)
		{
			var listSourceItem = itemInfo.GetSourceItemList();
			int result_iFuseGold = 0;
			// An item with no source materials is treated as not craftable.
			if(listSourceItem.Count > 0)
			{
				bIsEnableFuseItem = true;

				var info = MonoSingleton<Info_Manager>.instance.Item;
				// One accumulator is shared across all materials, so materials used by several
				// sources are counted against the same stock.
				NeedItemDataDic dicNeedItem_ForAccum = new NeedItemDataDic();

				foreach(var listSourceItem_iter in listSourceItem)
				{
					// listSourceItem_iter.PID : 재료 아이템 PID,
					// listSourceItem_iter.Qty : 재료가 필요한 개수

					if(!checkRecipeItemsEnough(info, listSourceItem_iter.PID, listSourceItem_iter.Qty, ref result_iFuseGold, dicNeedItem_ForAccum, null, null))
					{
						bIsEnableFuseItem = false;
						break;
					}
				}

				NeedItemDataDic.Release(ref dicNeedItem_ForAccum); // 청소..
			}
		}

		return bIsEnableFuseItem;
	}

	protected static bool checkRecipeItemsEnough
	(
		Info_Item infoItem,
		int pidFuseResult,
		int qty,
		ref int iFuseGold,
		NeedItemDataDic dicFuseNeedItemAccum,
		NeedItemDataDic dicGatheredItem = null, /// 0번 지정시, 제작 시뮬레이션에 나타날 예상 결과 아이템(장비아이템)들은 제외
		List<int> lstFuseResultItem = null,		/// 1번 지정시, 0번 조건도 동일 하므로, 제작 시뮬레이션에 나타날 예상 결과 아이템(장비아이템)들 리턴
		bool bCheckHaveItem = true)
	{
		bool bResult = false;

		NeedItemData accumItem;
		if(dicFuseNeedItemAccum.TryGetValue(pidFuseResult, out accumItem))
		{
			// 누적해도 보유 개수 이내이면 수집 끝, 아니면 더 제작해봐야함.
			if(accumItem.AddNeedQty(qty))
			{
				//100% 보유중이므로 필요한 만큼 제작시의(현재 호출되는 부분) 소모 개수 계산은 끝
				bResult = true;
			}
			else
			{
				bResult = checkItemEnableFuse(infoItem, pidFuseResult, 0, qty, ref iFuseGold, dicFuseNeedItemAccum, dicGatheredItem, lstFuseResultItem);
			}
		}
		else
		{
			NeedItemData accumItemByNeedItem;
			if(dicGatheredItem != null && dicGatheredItem.TryGetValue(pidFuseResult, out accumItemByNeedItem))
			{
				// The gathered entry is copied, so reserving quantity does not change the gathered
				// dictionary.
				accumItem = new NeedItemData(accumItemByNeedItem);
				if(accumItem.AddNeedQty(qty))
				{
					//100% 보유중이므로 필요한 만큼 수집 끝
					bResult = true;
					dicFuseNeedItemAccum.Add(pidFuseResult, accumItem);
				}
				else
				{
					accumItem.Release();
				}
			}
			else
			{
				Info_Item.HaveItemInfo haveItem = bCheckHaveItem ? infoItem.TryGetHaveItem(pidFuseResult) : null;
				// When the item is owned in full, it is reserved and the recursion stops here.
				if(haveItem != null && qty <= haveItem.Qty)
				{
					//100% 보유중이므로 필요한 만큼 수집 끝
					bResult = true;
					dicFuseNeedItemAccum.Add(pidFuseResult, haveItem, qty);
				}
				else
				{
					//100% 보유중이 아니면, 재귀적으로 더 파고 들어가서 깊이우선 세부 재료 아이템 PID별 필요 개수 수집
					int haveQty = haveItem == null ? 0 : haveItem.Qty;
					if(haveItem != null)
					{
						dicFuseNeedItemAccum.Add(pidFuseResult, haveItem, haveQty);
					}
					bResult = checkItemEnableFuse(infoItem, pidFuseResult, haveQty, qty, ref iFuseGold, dicFuseNeedItemAccum, dicGatheredItem, lstFuseResultItem);
				}
			}
		}

		return bResult;
	}

	protected static bool checkItemEnableFuse(Info_Item infoItem, int pidFuseResult, int iHaveQty, int qty,
		ref int iFuseGold,
		NeedItemDataDic dicFuseNeedItemAccum,
		NeedItemDataDic dicGatheredItem = null,
		List<int> lstFuseResultItem = null)
	{
		bool bResult = false;

		Info_Item.Master_Item resultItemMasterReference;
		if(infoItem.TryGetItem(pidFuseResult, out resultItemMasterReference))
		{
			var recipe = resultItemMasterReference.GetRecipe();

			if(recipe != null && recipe.SourceList.Count > 0)
			{
				bResult = true;

				// Only the shortfall is crafted; for example needing 5 and owning 2 crafts 3, so
				// each material is needed at its quantity times 3.
				int remainQty = (qty - iHaveQty);

				var enumerReceipe = recipe.SourceList.GetEnumerator();
				while(enumerReceipe.MoveNext() && bResult)
				{
					var curSourceItem = enumerReceipe.Current;

					/// 순간 순간건 필요한 전체 개수의 합겨이라 포문을 또 돌릴 필요 없음. 그리고 잉여 개수는 체크하지 않는다.(인벤에 있든 없든 재귀로 갯수 찍어내기 때문.)
					/// 그리고 100개 짜리 목표면 0개일 수도 있으니 클라가 계산할 때 0일 수 도있고 아닐 수도 있다. 물론 서버는 다 계산해서 보내주겠지만 꼭 100% 계산머신이라고는 생각하지 말자.
					if(!checkRecipeItemsEnough(infoItem, curSourceItem.PID, curSourceItem.Qty * remainQty, ref iFuseGold, dicFuseNeedItemAccum, dicGatheredItem, lstFuseResultItem))
					{
						/// 재료 아이템 중 하나라도 부족하면 이 artifact 장비는 가망성이 없음.
						bResult = false;
						break;
					}
				}

				if(bResult && lstFuseResultItem != null)
				{
					// Gold and result PIDs are added once per crafted unit, and only when a result
					// list is given.
					for(int i = 0; i < remainQty; i++)
					{
						iFuseGold += resultItemMasterReference.iMake_Gold;
						lstFuseResultItem.Add(pidFuseResult);
					}
				}
			}
		}

		return bResult;
	}

	public static List<int> GetItemEnableFusePIDs(int pidFuseResult, bool bCheckHaveItem)
	{
		List<int>		result = new List<int>();

		int iFuseGold = 0;
		NeedItemDataDic	dicGatheredItemCalc = new NeedItemDataDic();
		NeedItemDataDic dicResultItemCalc = new NeedItemDataDic();
		// The gathered dictionary is passed as the accumulator and the result dictionary as the
		// gathered set, so results are collected for a single unit.
		checkRecipeItemsEnough(MonoSingleton<Info_Manager>.instance.Item, pidFuseResult, 1, ref iFuseGold, dicGatheredItemCalc, dicResultItemCalc, result, bCheckHaveItem);
	

		return result;
	}

}
