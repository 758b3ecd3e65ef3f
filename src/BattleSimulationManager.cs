using UnityEngine;
using DG.Tweening;

using AssetBundles;

using ProtocolEnum;

using UnityEngine.UI;




//////////////////////////////////////////////////////////////////////////////////////////
// Manager

public class BattleSimulationManager : MonoSingleton<BattleSimulationManager>
{
}
