/*
 * An empty MonoSingleton component; any behavior is inherited from the base.
 */
using UnityEngine;

public class BattleSimulationPanel : MonoSingleton<BattleSimulationPanel>
{
}
