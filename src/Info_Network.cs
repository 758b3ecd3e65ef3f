/*
 * Holds a login-success flag and a server group number, starting at 1.
 */
using UnityEngine;

public class Info_Network : InfoType {

    public bool bLoginOk = false;
    public int ServerGroup = 1;

    public override void Data_Release()
    {
    }

}
