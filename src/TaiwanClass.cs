/*
 * Holds purchase and server-login details for the SDK; every field is a string, so numbers such as
 * price or level are carried as text.
 */
using UnityEngine;
using LitJson;

public class TaiwanProductInfo
{
    public string productPrice;
    public string serverId;
    public string userName;
    public string userLevel;
    public string skuId;
    public string productName;
    public string blackHouse_OrderNumber;
    public string productDesc;
}

public class TaiwanLoginServerData
{
    public string roleName;
    public string roleId;
    public string roleLevel;
    public string serverId;
}
