/*
 * Declares an empty Unity component class in the SRNet namespace with no members.
 */
using UnityEngine;

using SRNet;
using SRNetwork;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace SRNet
{
    public class Change_Serveraddress : MonoBehaviour
    {

    }
}
