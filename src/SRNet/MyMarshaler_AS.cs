/*
 * Serializes and deserializes the account server payloads through ProudNet Message streams: a
 * shared header, plus request and reply pairs for login, account change, version check and
 * service-state change. Each type has a Read that constructs a fresh instance and fills it field
 * by field. Each also has a Write that emits the same fields in the same sequence. Nothing in the
 * stream names a field, so every Read must mirror its Write exactly. Inserting, dropping or
 * reordering one field on a single side shifts every later field for the peer.
 */
using Nettention.Proud;

namespace SRNet
{
    public class MyMarshaler_AS : Nettention.Proud.Marshaler
    {
		/// <summary>
		/// The bool result is always true. It does not reflect whether the two reads succeeded, and
		/// nothing here checks the values read against AppCommon.iLoginVersion or anything else.
		/// </summary>
		public static bool Read( Message msg, out _CommonASHeader value )
          {
               value = new _CommonASHeader();
               msg.Read(out value.iLoginVersion );
               msg.Read(out value.byPhone );
               return true;
			}

          public static void Write( Message msg, _CommonASHeader value )
          {
               msg.Write(value.iLoginVersion );
               msg.Write(value.byPhone );
			}

          public static void Read( Message msg, out Req_AS_Login value )
          {
               value = new Req_AS_Login();
               msg.Read(out value.strMemberID );
               msg.Read(out value.byMemberType );
               msg.Read(out value.strAuthToken );
               msg.Read(out value.strEncryptToken );
			}

          public static void Write( Message msg, Req_AS_Login value )
          {
               msg.Write(value.strMemberID );
               msg.Write(value.byMemberType );
               msg.Write(value.strAuthToken );
               msg.Write(value.strEncryptToken );
			}

          /// <summary>
          /// Every reply in this class starts with byRet. Read still consumes all the fields after
          /// it whatever its value, so a writer must send the full layout even for a failure
          /// result.
          /// </summary>
          public static void Read( Message msg, out Rpy_AS_Login value )
          {
               value = new Rpy_AS_Login();
               msg.Read(out value.byRet );
               msg.Read(out value.byMemberType );
               msg.Read(out value.strUserID );
               msg.Read(out value.strAuthString );
			}

          public static void Write( Message msg, Rpy_AS_Login value )
          {
               msg.Write(value.byRet );
               msg.Write(value.byMemberType );
               msg.Write(value.strUserID );
               msg.Write(value.strAuthString );
			}

          /// <summary>
          /// The current-account fields come before the new-account fields, and the two tokens come
          /// last, for six fields in all. Write below emits them in the same order.
          /// </summary>
          public static void Read( Message msg, out Req_AS_Change_Account value )
          {
               value = new Req_AS_Change_Account();
               msg.Read(out value.strMemberID_Cur );
               msg.Read(out value.byMemberType_Cur );
               msg.Read(out value.strMemberID_New );
               msg.Read(out value.byMemberType_New );
               msg.Read(out value.strAuthToken );
               msg.Read(out value.strEncryptToken );
			}

          public static void Write( Message msg, Req_AS_Change_Account value )
          {
               msg.Write(value.strMemberID_Cur );
               msg.Write(value.byMemberType_Cur );
               msg.Write(value.strMemberID_New );
               msg.Write(value.byMemberType_New );
               msg.Write(value.strAuthToken );
               msg.Write(value.strEncryptToken );
			}

          /// <summary>
          /// Unlike the login reply, the fourth slot here is strMemberID rather than strAuthString,
          /// so neither reply can be decoded with the other's Read.
          /// </summary>
          public static void Read( Message msg, out Rpy_AS_Change_Account value )
          {
               value = new Rpy_AS_Change_Account();
               msg.Read(out value.byRet );
               msg.Read(out value.byMemberType );
               msg.Read(out value.strUserID );
               msg.Read(out value.strMemberID );
			}

          public static void Write( Message msg, Rpy_AS_Change_Account value )
          {
               msg.Write(value.byRet );
               msg.Write(value.byMemberType );
               msg.Write(value.strUserID );
               msg.Write(value.strMemberID );
			}

          /// <summary>
          /// The request has three fields. The reply repeats the same three in positions two to
          /// four, after byRet, and then appends address, port and CDN fields.
          /// </summary>
          public static void Read( Message msg, out Req_AS_Version_Check value )
          {
               value = new Req_AS_Version_Check();
               msg.Read(out value.byPlatform );
               msg.Read(out value.strAppVer );
               msg.Read(out value.iBundleVer );
			}

          public static void Write( Message msg, Req_AS_Version_Check value )
          {
               msg.Write(value.byPlatform );
               msg.Write(value.strAppVer );
               msg.Write(value.iBundleVer );
			}

          public static void Read( Message msg, out Rpy_AS_Version_Check value )
          {
               value = new Rpy_AS_Version_Check();
               msg.Read(out value.byRet );
               msg.Read(out value.byPlatform );
               msg.Read(out value.strAppVer );
               msg.Read(out value.iBundleVer );
               msg.Read(out value.ulIPAddress );
               msg.Read(out value.strIPAdress );
               msg.Read(out value.wTcpPort );
               msg.Read(out value.strCdnPath );
               msg.Read(out value.iRemain_ServerCheckEndTime );
               msg.Read(out value.byPathCDN );
			}

          /// <summary>
          /// All ten fields are written in the order Read consumes them. Both the numeric
          /// ulIPAddress and the string strIPAdress are emitted, so neither can be dropped from one
          /// side alone.
          /// </summary>
          public static void Write( Message msg, Rpy_AS_Version_Check value )
          {
               msg.Write(value.byRet );
               msg.Write(value.byPlatform );
               msg.Write(value.strAppVer );
               msg.Write(value.iBundleVer );
               msg.Write(value.ulIPAddress );
               msg.Write(value.strIPAdress );
               msg.Write(value.wTcpPort );
               msg.Write(value.strCdnPath );
               msg.Write(value.iRemain_ServerCheckEndTime );
               msg.Write(value.byPathCDN );
			}

          /// <summary>
          /// The service-state request carries only byServiceState, and its reply carries only
          /// byRet.
          /// </summary>
          public static void Read( Message msg, out Req_AS_GMT_Change_Service_State value )
          {
               value = new Req_AS_GMT_Change_Service_State();
               msg.Read(out value.byServiceState );
			}

          public static void Write( Message msg, Req_AS_GMT_Change_Service_State value )
          {
               msg.Write(value.byServiceState );
			}

          public static void Read( Message msg, out Rpy_AS_GMT_Change_Service_State value )
          {
               value = new Rpy_AS_GMT_Change_Service_State();
               msg.Read(out value.byRet );
			}

          public static void Write( Message msg, Rpy_AS_GMT_Change_Service_State value )
          {
               msg.Write(value.byRet );
			}
	}
}
