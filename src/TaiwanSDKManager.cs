using System.Collections.Generic;
using UnityEngine;
using LitJson;
using SRNet;
using IXROREL.InAppBilling;
using System.Text;
using System;

public class TaiwanSDKManager : MonoSingleton< TaiwanSDKManager > {

	private TeldeTraSDK_Base	teldeTraSDK;
	private bool loginSuccess = false;
	private string userId = string.Empty;

	public string UserId {
		get {
			return userId;
		}
		set {
			userId = value;
		}
	}

	public bool LoginSuccess {
		get {
			return loginSuccess;
		}
		set {
			loginSuccess = value;
		}
	}

	protected override void Awake ()
	{
		base.Awake ();

		teldeTraSDK	= new TeldeTraSDK_Android ();
		teldeTraSDK.Init(name);

		DontDestroyOnLoad(this);
	}
	
	protected override void OnDestroy ()
	{
		teldeTraSDK.OnDestroy ();
		base.OnDestroy ();
	}

	public void TeldeTraLogin()
	{
		teldeTraSDK.TeldeTraLogin ();
	}

	public void TeldeTraLogout()
	{
		teldeTraSDK.TeldeTraLogout ();
	}

	public void TeldeTraPay( int pid )
	{
		// 구매하려는 아이템 정보 찾기
		// Info_Market에 구매하려는 형식으로 데이터 변환 해야함.
		Info_Market.CashProduct_MasterData item = Info_Manager.instance.Market.FindCashProduct(pid);

		// 검은별이 주문 번호 생성 : 닉네임_상품ID_시간(년월일시분초)
		StringBuilder blackHouseOrderNumber = new StringBuilder ();
		blackHouseOrderNumber.Append (Info_Manager.instance.User.sUser.strNickName);
		blackHouseOrderNumber.Append ("_");
		blackHouseOrderNumber.Append (pid.ToString());
		blackHouseOrderNumber.Append ("_");
		blackHouseOrderNumber.Append (DateTime.Now.ToString(@"yyyy-MM-dd-HH-mm-ss"));

		UI_BMShop.BMShop_ProductCash cashProduct = null;
		List<SMarket_Product> shopList = Info_Manager.instance.Market.GetMarketProductList (Info_Market.EMARKET_TYPE.CASH);
		foreach( SMarket_Product product in shopList )
		{
			Info_Market.CashProduct_MasterData data = Info_Manager.instance.Market.FindCashProduct(pid);

			if (pid == data.iPID)
			{
				cashProduct = new UI_BMShop.BMShop_ProductCash(ref data, product.bySlotNum, product.byIsBuy, product.byEventType, product.iEventRemainTime, product.iEventValue1, product.iEventValue2);
				break;
			}
		}
		
		TaiwanProductInfo data_ = new TaiwanProductInfo ();
		data_.productPrice 			= item.iPrice_Cash_Korea.ToString();
		data_.serverId 				= Info_Manager.instance.User.SvrVersion.ToString();
		data_.userName 				= Info_Manager.instance.User.sUser.strNickName;
		data_.userLevel 			= Info_Manager.instance.User.sUser.CurrLevelData.Level.ToString ();
		data_.skuId 				= IABManager.instance.GetProductName(pid);
		data_.productName			= cashProduct.GetProductName ();
		data_.blackHouse_OrderNumber= blackHouseOrderNumber.ToString ();
		data_.productDesc			= cashProduct.GetProductDes();
		
		string json = JsonMapper.ToJson(data_);
		
		#if UNITY_EDITOR || UNITY_STANDALONE_WIN
		// PC 에서는 SDK 결제 연동 안돼는듯.
		// 결제 요청 칠 instance 없다고 떨어짐.
		#else
		teldeTraSDK.TeldeTraPay (json);
		#endif
	}

	public void TeldeTraLoginServerLogging()
	{
		TaiwanLoginServerData data_ = new TaiwanLoginServerData ();
		data_.roleId 				= Info_Manager.instance.User.sUser.strMemberID;
		data_.roleLevel 			= Info_Manager.instance.User.sUser.CurrLevelData.Level.ToString ();
		data_.roleName 				= Info_Manager.instance.User.sUser.strNickName;
		data_.serverId 				= Info_Manager.instance.User.SvrVersion.ToString();

		string json = JsonMapper.ToJson(data_);

		#if UNITY_EDITOR || UNITY_STANDALONE_WIN
		// PC 에서는 SDK 결제 연동 안돼는듯.
		// 결제 요청 칠 instance 없다고 떨어짐.
		#else
		teldeTraSDK.TeldeTraLoginServerLogging (json);
		#endif
	}

	/// <summary>
	/// Teldetra server 통신 결과 오는곳
	/// </summary>
	/// <param name="result">Result.</param>
	public void LoginResult(string result)
	{
		teldeTraSDK.LoginResult (result);
	}

	/// <summary>
	/// Teldetra server 통신 결과 오는곳
	/// </summary>
	/// <param name="result">Result.</param>
	public void LogoutResult(string result)
	{
		teldeTraSDK.LogoutResult (result);
	}

	/// <summary>
	/// Teldetra server 통신 결과 오는곳
	/// </summary>
	/// <param name="result">Result.</param>
	public void PayResult(string result)
	{
		teldeTraSDK.PayResult (result);
	}
}
