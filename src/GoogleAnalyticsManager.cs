/*
 * Singleton that is kept across scene loads; its transaction, item and screen logging methods have
 * empty bodies, so calls to them have no effect.
 */
using UnityEngine;

/** 
	* @file     GoogleAnalyticsManager.cs
	* @ingroup  Rush1_PC
	* @brief    구글 Analytics Log.(Manager)
	*/
public class GoogleAnalyticsManager : MonoSingleton<GoogleAnalyticsManager> 
{
    protected override void Awake()
    {
        base.Awake();

        DontDestroyOnLoad(this);
    }

	void Start () 
	{
	}

	public void LogTransaction(string transID, string affiliation, double revenue, double tax, double shipping, string currencyCode)
	{
	}

	public void LogItem(string transID, string name, string SKU, string category, double price, long quantity, string currencyCode)
	{
	}

	public void LogScreen(string title)
	{
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
