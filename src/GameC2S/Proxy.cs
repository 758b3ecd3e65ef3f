/*
 * Builds and sends outgoing remote calls through the Nettention ProudNet RMI proxy, one named
 * request each, with IDs 5013 through 5033 in sequence. Each method creates a fresh Message and
 * copies the core's simple-packet setting onto it. It then writes the call's RmiID, the common
 * header Hd and the request object, in that order; the two arena calls also add a checksum at the
 * end. Finally it hands the message to RmiSend and returns that call's bool. Where a name has two
 * overloads, the single-host one puts its HostID into a one-element array, so both share the same
 * send path.
 */
namespace GameC2S
{
	/// <summary>
	/// This is stub(proxy) class that support functions of RMI invocations.
	/// </summary>
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Sends the card-evolution request to one host under RmiID 5013. The message holds the ID,
		/// then Hd, then req, and the method returns whatever RmiSend reports. Neither Hd nor req
		/// is checked here; each is handed straight to SRNet.MyMarshaler.Write.
		/// </summary>
		public bool P_Req_Card_Evolution( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_Evolution req )
		{
			// Each call gets its own Message, so nothing is shared between sends or carried over
			// from an earlier request.
			Nettention.Proud.Message __msgToSend_P_Req_Card_Evolution = new Nettention.Proud.Message();
			// The mode is read from base.core at send time and set before anything is written. A
			// later change to the core's mode therefore affects only messages built after it.
			__msgToSend_P_Req_Card_Evolution.SimplePacketMode = base.core.IsSimplePacketMode();
			// The ID 5013 is used by both Card_Evolution overloads, so the same request reaches
			// the wire with the same ID whichever overload sends it.
			Nettention.Proud.RmiID __msgToSend_P_Req_Card_Evolution_rmiID = (Nettention.Proud.RmiID)5013;
			// The ID is written before any argument, so it is the first field of the message body.
			// The arguments follow it.
			__msgToSend_P_Req_Card_Evolution.Write(__msgToSend_P_Req_Card_Evolution_rmiID);
			// The header goes in before the request. Swapping these two writes changes the byte
			// layout of the message even though the argument types stay the same.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Card_Evolution, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Card_Evolution, req);
			// RmiSend takes an array of hosts, so the single remote is wrapped in an array of
			// length 1 to reuse that path.
			Nettention.Proud.HostID[] __msgToSend_P_Req_Card_Evolution_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Card_Evolution_remote[0] = remote;
			// The bool from RmiSend is passed back unchanged. The method adds no retry, no logging
			// and no exception handling of its own.
			return RmiSend(__msgToSend_P_Req_Card_Evolution_remote,rmiContext,__msgToSend_P_Req_Card_Evolution,RmiName_P_Req_Card_Evolution,  __msgToSend_P_Req_Card_Evolution_rmiID );
		}
		/// <summary>
		/// Multi-host form of the card-evolution call. The caller's remotes array goes to RmiSend
		/// as given, without a copy, a length check or a null check, and the message is built only
		/// once for all listed hosts.
		/// </summary>
		public bool P_Req_Card_Evolution( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Card_Evolution req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Card_Evolution = new Nettention.Proud.Message();
			__msgToSend_P_Req_Card_Evolution.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Card_Evolution_rmiID = (Nettention.Proud.RmiID)5013;
			__msgToSend_P_Req_Card_Evolution.Write(__msgToSend_P_Req_Card_Evolution_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Card_Evolution, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Card_Evolution, req);
			// The same Message instance and RmiID 5013 go out together with the whole remotes
			// array. How an empty array or a partial failure is reported comes from RmiSend's
			// return value.
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Card_Evolution,RmiName_P_Req_Card_Evolution,  __msgToSend_P_Req_Card_Evolution_rmiID );
		}
		/// <summary>
		/// Item-combine request to a single host under RmiID 5014. It uses the same layout as the
		/// other calls: ID, Hd, then the Req_Item_Combine payload.
		/// </summary>
		public bool P_Req_Item_Combine( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Combine req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Item_Combine = new Nettention.Proud.Message();
			__msgToSend_P_Req_Item_Combine.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5014 is one above the card-evolution ID. Each request name in this class has its own
			// consecutive ID.
			Nettention.Proud.RmiID __msgToSend_P_Req_Item_Combine_rmiID = (Nettention.Proud.RmiID)5014;
			__msgToSend_P_Req_Item_Combine.Write(__msgToSend_P_Req_Item_Combine_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Combine, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Combine, req);
			// One-element array holding the given remote, so the single-host call uses the same
			// RmiSend path as the array overload.
			Nettention.Proud.HostID[] __msgToSend_P_Req_Item_Combine_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Item_Combine_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Item_Combine_remote,rmiContext,__msgToSend_P_Req_Item_Combine,RmiName_P_Req_Item_Combine,  __msgToSend_P_Req_Item_Combine_rmiID );
		}
		/// <summary>
		/// Array overload of the item-combine call. It writes the same fields in the same order as
		/// the single-host version, so both send identical message contents for the same arguments.
		/// </summary>
		public bool P_Req_Item_Combine( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Combine req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Item_Combine = new Nettention.Proud.Message();
			__msgToSend_P_Req_Item_Combine.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Item_Combine_rmiID = (Nettention.Proud.RmiID)5014;
			__msgToSend_P_Req_Item_Combine.Write(__msgToSend_P_Req_Item_Combine_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Combine, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Combine, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Item_Combine,RmiName_P_Req_Item_Combine,  __msgToSend_P_Req_Item_Combine_rmiID );
		}
		/// <summary>
		/// Skill-up request under RmiID 5015. For example, a call with host h produces a message of
		/// 5015, Hd, req, wraps h as {h} and returns RmiSend's result.
		/// </summary>
		public bool P_Req_Char_SkillUp( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Char_SkillUp req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Char_SkillUp = new Nettention.Proud.Message();
			__msgToSend_P_Req_Char_SkillUp.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Char_SkillUp_rmiID = (Nettention.Proud.RmiID)5015;
			// The ID must stay the first write. Moving it after the header would put Hd's bytes
			// where the ID is expected.
			__msgToSend_P_Req_Char_SkillUp.Write(__msgToSend_P_Req_Char_SkillUp_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Char_SkillUp, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Char_SkillUp, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Char_SkillUp_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Char_SkillUp_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Char_SkillUp_remote,rmiContext,__msgToSend_P_Req_Char_SkillUp,RmiName_P_Req_Char_SkillUp,  __msgToSend_P_Req_Char_SkillUp_rmiID );
		}
		/// <summary>
		/// Multi-host skill-up call, ID 5015. The remotes array is passed straight through to
		/// RmiSend.
		/// </summary>
		public bool P_Req_Char_SkillUp( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Char_SkillUp req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Char_SkillUp = new Nettention.Proud.Message();
			__msgToSend_P_Req_Char_SkillUp.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Char_SkillUp_rmiID = (Nettention.Proud.RmiID)5015;
			__msgToSend_P_Req_Char_SkillUp.Write(__msgToSend_P_Req_Char_SkillUp_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Char_SkillUp, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Char_SkillUp, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Char_SkillUp,RmiName_P_Req_Char_SkillUp,  __msgToSend_P_Req_Char_SkillUp_rmiID );
		}
		/// <summary>
		/// Artifact-enhance request to one host under RmiID 5016. The payload is Hd followed by the
		/// Req_Artifact_Enhance object.
		/// </summary>
		public bool P_Req_Artifact_Enhance( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Artifact_Enhance req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Artifact_Enhance = new Nettention.Proud.Message();
			// As in every method here, the simple-packet flag is set before the first Write. The
			// ID and arguments are all added after the mode is fixed.
			__msgToSend_P_Req_Artifact_Enhance.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Artifact_Enhance_rmiID = (Nettention.Proud.RmiID)5016;
			__msgToSend_P_Req_Artifact_Enhance.Write(__msgToSend_P_Req_Artifact_Enhance_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Artifact_Enhance, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Artifact_Enhance, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Artifact_Enhance_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Artifact_Enhance_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Artifact_Enhance_remote,rmiContext,__msgToSend_P_Req_Artifact_Enhance,RmiName_P_Req_Artifact_Enhance,  __msgToSend_P_Req_Artifact_Enhance_rmiID );
		}
		/// <summary>
		/// Array overload for artifact enhancement, same ID 5016 and field order as the single-host
		/// form.
		/// </summary>
		public bool P_Req_Artifact_Enhance( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Artifact_Enhance req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Artifact_Enhance = new Nettention.Proud.Message();
			__msgToSend_P_Req_Artifact_Enhance.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Artifact_Enhance_rmiID = (Nettention.Proud.RmiID)5016;
			__msgToSend_P_Req_Artifact_Enhance.Write(__msgToSend_P_Req_Artifact_Enhance_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Artifact_Enhance, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Artifact_Enhance, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Artifact_Enhance,RmiName_P_Req_Artifact_Enhance,  __msgToSend_P_Req_Artifact_Enhance_rmiID );
		}
		/// <summary>
		/// Market-list request to one host under RmiID 5017. It carries only the header and the
		/// Req_MarketList object, with no checksum.
		/// </summary>
		public bool P_Req_MarketList( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MarketList req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_MarketList = new Nettention.Proud.Message();
			__msgToSend_P_Req_MarketList.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5017 ties this message to the MarketList name. RmiName_P_Req_MarketList is passed
			// alongside it in the RmiSend call below.
			Nettention.Proud.RmiID __msgToSend_P_Req_MarketList_rmiID = (Nettention.Proud.RmiID)5017;
			__msgToSend_P_Req_MarketList.Write(__msgToSend_P_Req_MarketList_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_MarketList, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_MarketList, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_MarketList_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_MarketList_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_MarketList_remote,rmiContext,__msgToSend_P_Req_MarketList,RmiName_P_Req_MarketList,  __msgToSend_P_Req_MarketList_rmiID );
		}
		/// <summary>
		/// Multi-host market-list call, ID 5017. The single message is handed to RmiSend together
		/// with the full remotes array.
		/// </summary>
		public bool P_Req_MarketList( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MarketList req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_MarketList = new Nettention.Proud.Message();
			__msgToSend_P_Req_MarketList.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_MarketList_rmiID = (Nettention.Proud.RmiID)5017;
			__msgToSend_P_Req_MarketList.Write(__msgToSend_P_Req_MarketList_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_MarketList, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_MarketList, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_MarketList,RmiName_P_Req_MarketList,  __msgToSend_P_Req_MarketList_rmiID );
		}
		/// <summary>
		/// Market-buy request to one host under RmiID 5018. It is built in the same steps as the
		/// other single-host calls and returns RmiSend's bool.
		/// </summary>
		public bool P_Req_Market_Buy( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Market_Buy req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Market_Buy = new Nettention.Proud.Message();
			__msgToSend_P_Req_Market_Buy.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Market_Buy_rmiID = (Nettention.Proud.RmiID)5018;
			__msgToSend_P_Req_Market_Buy.Write(__msgToSend_P_Req_Market_Buy_rmiID);
			// The header comes before the purchase request, keeping the same header-then-payload
			// order used throughout this class.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Market_Buy, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Market_Buy, req);
			// The single remote becomes a one-element array, so RmiSend always receives an array.
			Nettention.Proud.HostID[] __msgToSend_P_Req_Market_Buy_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Market_Buy_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Market_Buy_remote,rmiContext,__msgToSend_P_Req_Market_Buy,RmiName_P_Req_Market_Buy,  __msgToSend_P_Req_Market_Buy_rmiID );
		}
		/// <summary>
		/// Array overload of the market-buy call under ID 5018. The remotes array itself goes to
		/// RmiSend, not a copy.
		/// </summary>
		public bool P_Req_Market_Buy( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Market_Buy req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Market_Buy = new Nettention.Proud.Message();
			__msgToSend_P_Req_Market_Buy.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Market_Buy_rmiID = (Nettention.Proud.RmiID)5018;
			__msgToSend_P_Req_Market_Buy.Write(__msgToSend_P_Req_Market_Buy_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Market_Buy, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Market_Buy, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Market_Buy,RmiName_P_Req_Market_Buy,  __msgToSend_P_Req_Market_Buy_rmiID );
		}
		/// <summary>
		/// Mail-list request to one host, RmiID 5019. Its message layout is ID, Hd, Req_MailList.
		/// </summary>
		public bool P_Req_MailList( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MailList req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_MailList = new Nettention.Proud.Message();
			__msgToSend_P_Req_MailList.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_MailList_rmiID = (Nettention.Proud.RmiID)5019;
			__msgToSend_P_Req_MailList.Write(__msgToSend_P_Req_MailList_rmiID);
			// Both arguments go through SRNet.MyMarshaler.Write, so how the header and the request
			// turn into bytes is decided there, not here.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_MailList, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_MailList, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_MailList_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_MailList_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_MailList_remote,rmiContext,__msgToSend_P_Req_MailList,RmiName_P_Req_MailList,  __msgToSend_P_Req_MailList_rmiID );
		}
		/// <summary>
		/// Multi-host mail-list call, ID 5019, with the same field order as the single-host
		/// version.
		/// </summary>
		public bool P_Req_MailList( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_MailList req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_MailList = new Nettention.Proud.Message();
			__msgToSend_P_Req_MailList.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_MailList_rmiID = (Nettention.Proud.RmiID)5019;
			__msgToSend_P_Req_MailList.Write(__msgToSend_P_Req_MailList_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_MailList, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_MailList, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_MailList,RmiName_P_Req_MailList,  __msgToSend_P_Req_MailList_rmiID );
		}
		/// <summary>
		/// Mail-read request to one host under RmiID 5020. It builds its message in the same steps
		/// as the other single-host calls.
		/// </summary>
		public bool P_Req_Mail_Read( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Read req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Mail_Read = new Nettention.Proud.Message();
			__msgToSend_P_Req_Mail_Read.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Mail_Read_rmiID = (Nettention.Proud.RmiID)5020;
			__msgToSend_P_Req_Mail_Read.Write(__msgToSend_P_Req_Mail_Read_rmiID);
			// Header before request, matching every other method here. Changing the order here
			// alone would give this one call a different layout.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Read, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Read, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Mail_Read_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Mail_Read_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Mail_Read_remote,rmiContext,__msgToSend_P_Req_Mail_Read,RmiName_P_Req_Mail_Read,  __msgToSend_P_Req_Mail_Read_rmiID );
		}
		/// <summary>
		/// Array overload of the mail-read call. It writes ID 5020, then Hd, then req, and passes
		/// the caller's remotes to RmiSend as given.
		/// </summary>
		public bool P_Req_Mail_Read( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Read req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Mail_Read = new Nettention.Proud.Message();
			__msgToSend_P_Req_Mail_Read.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Mail_Read_rmiID = (Nettention.Proud.RmiID)5020;
			__msgToSend_P_Req_Mail_Read.Write(__msgToSend_P_Req_Mail_Read_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Read, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Read, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Mail_Read,RmiName_P_Req_Mail_Read,  __msgToSend_P_Req_Mail_Read_rmiID );
		}
		/// <summary>
		/// Mail-take request to one host under RmiID 5021, one below the take-all call's 5022. Each
		/// name keeps a separate ID.
		/// </summary>
		public bool P_Req_Mail_Take( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Take req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Mail_Take = new Nettention.Proud.Message();
			__msgToSend_P_Req_Mail_Take.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5021 is reused by the array overload below, so both forms of Mail_Take share one ID.
			Nettention.Proud.RmiID __msgToSend_P_Req_Mail_Take_rmiID = (Nettention.Proud.RmiID)5021;
			__msgToSend_P_Req_Mail_Take.Write(__msgToSend_P_Req_Mail_Take_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Take, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Take, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Mail_Take_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Mail_Take_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Mail_Take_remote,rmiContext,__msgToSend_P_Req_Mail_Take,RmiName_P_Req_Mail_Take,  __msgToSend_P_Req_Mail_Take_rmiID );
		}
		/// <summary>
		/// Multi-host mail-take call, ID 5021. It skips the one-element array step and sends to the
		/// given remotes directly.
		/// </summary>
		public bool P_Req_Mail_Take( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Take req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Mail_Take = new Nettention.Proud.Message();
			__msgToSend_P_Req_Mail_Take.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Mail_Take_rmiID = (Nettention.Proud.RmiID)5021;
			__msgToSend_P_Req_Mail_Take.Write(__msgToSend_P_Req_Mail_Take_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Take, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Take, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Mail_Take,RmiName_P_Req_Mail_Take,  __msgToSend_P_Req_Mail_Take_rmiID );
		}
		/// <summary>
		/// Take-all mail request to one host under RmiID 5022. Like the single Mail_Take call, it
		/// carries only Hd and the request object.
		/// </summary>
		public bool P_Req_Mail_Take_All( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Take_All req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Mail_Take_All = new Nettention.Proud.Message();
			__msgToSend_P_Req_Mail_Take_All.SimplePacketMode = base.core.IsSimplePacketMode();
			// The ID is cast from the integer 5022 to RmiID and written first, ahead of the
			// header.
			Nettention.Proud.RmiID __msgToSend_P_Req_Mail_Take_All_rmiID = (Nettention.Proud.RmiID)5022;
			__msgToSend_P_Req_Mail_Take_All.Write(__msgToSend_P_Req_Mail_Take_All_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Take_All, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Take_All, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Mail_Take_All_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Mail_Take_All_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Mail_Take_All_remote,rmiContext,__msgToSend_P_Req_Mail_Take_All,RmiName_P_Req_Mail_Take_All,  __msgToSend_P_Req_Mail_Take_All_rmiID );
		}
		/// <summary>
		/// Array overload of the take-all call under ID 5022. The same single message goes to every
		/// host in remotes.
		/// </summary>
		public bool P_Req_Mail_Take_All( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Mail_Take_All req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Mail_Take_All = new Nettention.Proud.Message();
			__msgToSend_P_Req_Mail_Take_All.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Mail_Take_All_rmiID = (Nettention.Proud.RmiID)5022;
			__msgToSend_P_Req_Mail_Take_All.Write(__msgToSend_P_Req_Mail_Take_All_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Take_All, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Mail_Take_All, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Mail_Take_All,RmiName_P_Req_Mail_Take_All,  __msgToSend_P_Req_Mail_Take_All_rmiID );
		}
		/// <summary>
		/// Item-use request to one host, RmiID 5023. It builds a fresh message, writes ID, Hd and
		/// req, and returns RmiSend's result.
		/// </summary>
		public bool P_Req_Item_Use( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Use req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Item_Use = new Nettention.Proud.Message();
			__msgToSend_P_Req_Item_Use.SimplePacketMode = base.core.IsSimplePacketMode();
			// The ID goes in before either argument. A message that began with Hd instead would
			// put the header's bytes in the ID position.
			Nettention.Proud.RmiID __msgToSend_P_Req_Item_Use_rmiID = (Nettention.Proud.RmiID)5023;
			__msgToSend_P_Req_Item_Use.Write(__msgToSend_P_Req_Item_Use_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Use, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Use, req);
			// The given host becomes the only element of a new array, so this overload shares
			// RmiSend's multi-host path.
			Nettention.Proud.HostID[] __msgToSend_P_Req_Item_Use_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Item_Use_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Item_Use_remote,rmiContext,__msgToSend_P_Req_Item_Use,RmiName_P_Req_Item_Use,  __msgToSend_P_Req_Item_Use_rmiID );
		}
		/// <summary>
		/// Multi-host item-use call, ID 5023. It does not check remotes before passing it on.
		/// </summary>
		public bool P_Req_Item_Use( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Use req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Item_Use = new Nettention.Proud.Message();
			__msgToSend_P_Req_Item_Use.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Item_Use_rmiID = (Nettention.Proud.RmiID)5023;
			__msgToSend_P_Req_Item_Use.Write(__msgToSend_P_Req_Item_Use_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Use, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Use, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Item_Use,RmiName_P_Req_Item_Use,  __msgToSend_P_Req_Item_Use_rmiID );
		}
		/// <summary>
		/// Item-sell request to one host under RmiID 5024. Its layout is the shared ID, Hd, req,
		/// with no checksum.
		/// </summary>
		public bool P_Req_Item_Sell( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Sell req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Item_Sell = new Nettention.Proud.Message();
			__msgToSend_P_Req_Item_Sell.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Item_Sell_rmiID = (Nettention.Proud.RmiID)5024;
			__msgToSend_P_Req_Item_Sell.Write(__msgToSend_P_Req_Item_Sell_rmiID);
			// The header is marshalled before the Req_Item_Sell payload, as in the other calls.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Sell, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Sell, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Item_Sell_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Item_Sell_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Item_Sell_remote,rmiContext,__msgToSend_P_Req_Item_Sell,RmiName_P_Req_Item_Sell,  __msgToSend_P_Req_Item_Sell_rmiID );
		}
		/// <summary>
		/// Array overload of the item-sell call, same ID 5024 and write order.
		/// </summary>
		public bool P_Req_Item_Sell( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Item_Sell req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Item_Sell = new Nettention.Proud.Message();
			__msgToSend_P_Req_Item_Sell.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Item_Sell_rmiID = (Nettention.Proud.RmiID)5024;
			__msgToSend_P_Req_Item_Sell.Write(__msgToSend_P_Req_Item_Sell_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Sell, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Item_Sell, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Item_Sell,RmiName_P_Req_Item_Sell,  __msgToSend_P_Req_Item_Sell_rmiID );
		}
		/// <summary>
		/// Market-refresh request to one host, RmiID 5025. Apart from the ID and the request type,
		/// it matches the market-list and market-buy calls step for step.
		/// </summary>
		public bool P_Req_Market_Refresh( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Market_Refresh req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Market_Refresh = new Nettention.Proud.Message();
			__msgToSend_P_Req_Market_Refresh.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5025 follows 5024 (Item_Sell) and precedes 5026 (Arena_MatchUserList) in this
			// class's ID sequence.
			Nettention.Proud.RmiID __msgToSend_P_Req_Market_Refresh_rmiID = (Nettention.Proud.RmiID)5025;
			__msgToSend_P_Req_Market_Refresh.Write(__msgToSend_P_Req_Market_Refresh_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Market_Refresh, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Market_Refresh, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Market_Refresh_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Market_Refresh_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Market_Refresh_remote,rmiContext,__msgToSend_P_Req_Market_Refresh,RmiName_P_Req_Market_Refresh,  __msgToSend_P_Req_Market_Refresh_rmiID );
		}
		/// <summary>
		/// Multi-host market-refresh call, ID 5025, which returns RmiSend's bool directly.
		/// </summary>
		public bool P_Req_Market_Refresh( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Market_Refresh req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Market_Refresh = new Nettention.Proud.Message();
			__msgToSend_P_Req_Market_Refresh.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Market_Refresh_rmiID = (Nettention.Proud.RmiID)5025;
			__msgToSend_P_Req_Market_Refresh.Write(__msgToSend_P_Req_Market_Refresh_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Market_Refresh, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Market_Refresh, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Market_Refresh,RmiName_P_Req_Market_Refresh,  __msgToSend_P_Req_Market_Refresh_rmiID );
		}
		/// <summary>
		/// Arena match-user-list request to one host under RmiID 5026. It is the last call before
		/// the two arena calls that add a checksum.
		/// </summary>
		public bool P_Req_Arena_MatchUserList( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_MatchUserList req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Arena_MatchUserList = new Nettention.Proud.Message();
			__msgToSend_P_Req_Arena_MatchUserList.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Arena_MatchUserList_rmiID = (Nettention.Proud.RmiID)5026;
			__msgToSend_P_Req_Arena_MatchUserList.Write(__msgToSend_P_Req_Arena_MatchUserList_rmiID);
			// Header first, then the Req_Arena_MatchUserList object. No third field is written for
			// this call.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_MatchUserList, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_MatchUserList, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Arena_MatchUserList_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Arena_MatchUserList_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Arena_MatchUserList_remote,rmiContext,__msgToSend_P_Req_Arena_MatchUserList,RmiName_P_Req_Arena_MatchUserList,  __msgToSend_P_Req_Arena_MatchUserList_rmiID );
		}
		/// <summary>
		/// Array overload of the match-user-list call. It builds the same message and sends it to
		/// every entry of remotes.
		/// </summary>
		public bool P_Req_Arena_MatchUserList( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_MatchUserList req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Arena_MatchUserList = new Nettention.Proud.Message();
			__msgToSend_P_Req_Arena_MatchUserList.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Arena_MatchUserList_rmiID = (Nettention.Proud.RmiID)5026;
			__msgToSend_P_Req_Arena_MatchUserList.Write(__msgToSend_P_Req_Arena_MatchUserList_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_MatchUserList, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_MatchUserList, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Arena_MatchUserList,RmiName_P_Req_Arena_MatchUserList,  __msgToSend_P_Req_Arena_MatchUserList_rmiID );
		}
		/// <summary>
		/// Arena-start request to one host under RmiID 5027. Unlike the earlier calls, it takes a
		/// third argument, Checksum, written after req. Its layout is therefore ID, Hd, req,
		/// Checksum.
		/// </summary>
		public bool P_Req_Arena_Start( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_Start req, SRNet._CheckSum Checksum )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Arena_Start = new Nettention.Proud.Message();
			__msgToSend_P_Req_Arena_Start.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Arena_Start_rmiID = (Nettention.Proud.RmiID)5027;
			__msgToSend_P_Req_Arena_Start.Write(__msgToSend_P_Req_Arena_Start_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Start, Hd);
			// The request is written before the checksum, so the checksum sits at the end of the
			// message body.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Start, req);
			// The checksum is the final write. Moving it ahead of req or Hd would shift every
			// later field in the message.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Start, Checksum);
			// The single-host array is built only after all four writes, so the message is
			// complete before RmiSend sees it.
			Nettention.Proud.HostID[] __msgToSend_P_Req_Arena_Start_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Arena_Start_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Arena_Start_remote,rmiContext,__msgToSend_P_Req_Arena_Start,RmiName_P_Req_Arena_Start,  __msgToSend_P_Req_Arena_Start_rmiID );
		}
		/// <summary>
		/// Multi-host arena-start call with the same four fields in the same order, ID 5027. The
		/// Checksum value is written exactly as passed in.
		/// </summary>
		public bool P_Req_Arena_Start( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_Start req, SRNet._CheckSum Checksum )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Arena_Start = new Nettention.Proud.Message();
			__msgToSend_P_Req_Arena_Start.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Arena_Start_rmiID = (Nettention.Proud.RmiID)5027;
			__msgToSend_P_Req_Arena_Start.Write(__msgToSend_P_Req_Arena_Start_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Start, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Start, req);
			// Both arena-start overloads end with this checksum write. A change here must be made
			// in both places to keep their layouts equal.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Start, Checksum);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Arena_Start,RmiName_P_Req_Arena_Start,  __msgToSend_P_Req_Arena_Start_rmiID );
		}
		/// <summary>
		/// Arena-finish request to one host under RmiID 5028. Like arena start, it appends Checksum
		/// after req, giving ID, Hd, req, Checksum.
		/// </summary>
		public bool P_Req_Arena_Finish( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_Finish req, SRNet._CheckSum Checksum )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Arena_Finish = new Nettention.Proud.Message();
			__msgToSend_P_Req_Arena_Finish.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Arena_Finish_rmiID = (Nettention.Proud.RmiID)5028;
			__msgToSend_P_Req_Arena_Finish.Write(__msgToSend_P_Req_Arena_Finish_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Finish, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Finish, req);
			// The checksum follows the finish request. This method only marshals the value it is
			// given and does not compute or check it.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Finish, Checksum);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Arena_Finish_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Arena_Finish_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Arena_Finish_remote,rmiContext,__msgToSend_P_Req_Arena_Finish,RmiName_P_Req_Arena_Finish,  __msgToSend_P_Req_Arena_Finish_rmiID );
		}
		/// <summary>
		/// Array overload of the arena-finish call. It has the same four writes and ID 5028 and
		/// passes remotes straight to RmiSend.
		/// </summary>
		public bool P_Req_Arena_Finish( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_Finish req, SRNet._CheckSum Checksum )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Arena_Finish = new Nettention.Proud.Message();
			__msgToSend_P_Req_Arena_Finish.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Arena_Finish_rmiID = (Nettention.Proud.RmiID)5028;
			__msgToSend_P_Req_Arena_Finish.Write(__msgToSend_P_Req_Arena_Finish_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Finish, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Finish, req);
			// Trailing checksum for the multi-host finish call, placed last as in the single-host
			// version.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_Finish, Checksum);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Arena_Finish,RmiName_P_Req_Arena_Finish,  __msgToSend_P_Req_Arena_Finish_rmiID );
		}
		/// <summary>
		/// Arena my-info request to one host under RmiID 5029. It returns to the plain ID, Hd, req
		/// layout with no checksum.
		/// </summary>
		public bool P_Req_Arena_My_Info( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_My_Info req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Arena_My_Info = new Nettention.Proud.Message();
			__msgToSend_P_Req_Arena_My_Info.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Arena_My_Info_rmiID = (Nettention.Proud.RmiID)5029;
			__msgToSend_P_Req_Arena_My_Info.Write(__msgToSend_P_Req_Arena_My_Info_rmiID);
			// Only the header and the request are written here. Unlike the start and finish calls,
			// this one has no third argument.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_My_Info, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_My_Info, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Arena_My_Info_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Arena_My_Info_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Arena_My_Info_remote,rmiContext,__msgToSend_P_Req_Arena_My_Info,RmiName_P_Req_Arena_My_Info,  __msgToSend_P_Req_Arena_My_Info_rmiID );
		}
		/// <summary>
		/// Multi-host my-info call, ID 5029, built in the same steps as the single-host form.
		/// </summary>
		public bool P_Req_Arena_My_Info( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Arena_My_Info req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Arena_My_Info = new Nettention.Proud.Message();
			__msgToSend_P_Req_Arena_My_Info.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Arena_My_Info_rmiID = (Nettention.Proud.RmiID)5029;
			__msgToSend_P_Req_Arena_My_Info.Write(__msgToSend_P_Req_Arena_My_Info_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_My_Info, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Arena_My_Info, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Arena_My_Info,RmiName_P_Req_Arena_My_Info,  __msgToSend_P_Req_Arena_My_Info_rmiID );
		}
		/// <summary>
		/// Rank-list request to one host, RmiID 5030. It builds the message and wraps the host
		/// exactly as the other single-host calls do.
		/// </summary>
		public bool P_Req_Rank_List( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Rank_List req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Rank_List = new Nettention.Proud.Message();
			__msgToSend_P_Req_Rank_List.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5030 belongs to Rank_List alone, and both of its overloads use it.
			Nettention.Proud.RmiID __msgToSend_P_Req_Rank_List_rmiID = (Nettention.Proud.RmiID)5030;
			__msgToSend_P_Req_Rank_List.Write(__msgToSend_P_Req_Rank_List_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Rank_List, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Rank_List, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Rank_List_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Rank_List_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Rank_List_remote,rmiContext,__msgToSend_P_Req_Rank_List,RmiName_P_Req_Rank_List,  __msgToSend_P_Req_Rank_List_rmiID );
		}
		/// <summary>
		/// Array overload of the rank-list call. The single message and the caller's remotes go to
		/// RmiSend together.
		/// </summary>
		public bool P_Req_Rank_List( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Rank_List req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Rank_List = new Nettention.Proud.Message();
			__msgToSend_P_Req_Rank_List.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Rank_List_rmiID = (Nettention.Proud.RmiID)5030;
			__msgToSend_P_Req_Rank_List.Write(__msgToSend_P_Req_Rank_List_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Rank_List, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Rank_List, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Rank_List,RmiName_P_Req_Rank_List,  __msgToSend_P_Req_Rank_List_rmiID );
		}
		/// <summary>
		/// Deck-set request to one host under RmiID 5031. Its layout is ID, Hd, Req_Deck_Set.
		/// </summary>
		public bool P_Req_Deck_Set( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Deck_Set req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Deck_Set = new Nettention.Proud.Message();
			__msgToSend_P_Req_Deck_Set.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Deck_Set_rmiID = (Nettention.Proud.RmiID)5031;
			__msgToSend_P_Req_Deck_Set.Write(__msgToSend_P_Req_Deck_Set_rmiID);
			// Header before the deck request, in the same order as every other call in this class.
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Deck_Set, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Deck_Set, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Deck_Set_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Deck_Set_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Deck_Set_remote,rmiContext,__msgToSend_P_Req_Deck_Set,RmiName_P_Req_Deck_Set,  __msgToSend_P_Req_Deck_Set_rmiID );
		}
		/// <summary>
		/// Multi-host deck-set call, ID 5031, with no change in field order from the single-host
		/// form.
		/// </summary>
		public bool P_Req_Deck_Set( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Deck_Set req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Deck_Set = new Nettention.Proud.Message();
			__msgToSend_P_Req_Deck_Set.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Deck_Set_rmiID = (Nettention.Proud.RmiID)5031;
			__msgToSend_P_Req_Deck_Set.Write(__msgToSend_P_Req_Deck_Set_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Deck_Set, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Deck_Set, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Deck_Set,RmiName_P_Req_Deck_Set,  __msgToSend_P_Req_Deck_Set_rmiID );
		}
		/// <summary>
		/// Attendance reward-list request to one host under RmiID 5032. It builds a fresh message
		/// and returns RmiSend's bool.
		/// </summary>
		public bool P_Req_Attendance_RewardList( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Attendance_RewardList req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Attendance_RewardList = new Nettention.Proud.Message();
			__msgToSend_P_Req_Attendance_RewardList.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5032 sits between Deck_Set's 5031 and the reward-item call's 5033.
			Nettention.Proud.RmiID __msgToSend_P_Req_Attendance_RewardList_rmiID = (Nettention.Proud.RmiID)5032;
			__msgToSend_P_Req_Attendance_RewardList.Write(__msgToSend_P_Req_Attendance_RewardList_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Attendance_RewardList, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Attendance_RewardList, req);
			Nettention.Proud.HostID[] __msgToSend_P_Req_Attendance_RewardList_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Attendance_RewardList_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Attendance_RewardList_remote,rmiContext,__msgToSend_P_Req_Attendance_RewardList,RmiName_P_Req_Attendance_RewardList,  __msgToSend_P_Req_Attendance_RewardList_rmiID );
		}
		/// <summary>
		/// Array overload of the reward-list call. It sends the same fields under ID 5032 to every
		/// host in remotes.
		/// </summary>
		public bool P_Req_Attendance_RewardList( Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Attendance_RewardList req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Attendance_RewardList = new Nettention.Proud.Message();
			__msgToSend_P_Req_Attendance_RewardList.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgToSend_P_Req_Attendance_RewardList_rmiID = (Nettention.Proud.RmiID)5032;
			__msgToSend_P_Req_Attendance_RewardList.Write(__msgToSend_P_Req_Attendance_RewardList_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Attendance_RewardList, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Attendance_RewardList, req);
			return RmiSend(remotes,rmiContext,__msgToSend_P_Req_Attendance_RewardList,RmiName_P_Req_Attendance_RewardList,  __msgToSend_P_Req_Attendance_RewardList_rmiID );
		}
		/// <summary>
		/// Attendance reward-item request to one host under RmiID 5033, the highest ID in this
		/// class. It writes ID, Hd and req, wraps the remote in a one-element array, and returns
		/// RmiSend's result.
		/// </summary>
		public bool P_Req_Attendance_Reward_Item( Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, SRNet._CommonHeader Hd, SRNet.Req_Attendance_Reward_Item req )
		{
			Nettention.Proud.Message __msgToSend_P_Req_Attendance_Reward_Item = new Nettention.Proud.Message();
			__msgToSend_P_Req_Attendance_Reward_Item.SimplePacketMode = base.core.IsSimplePacketMode();
			// 5033 ends the consecutive run that starts at 5013 with Card_Evolution.
			Nettention.Proud.RmiID __msgToSend_P_Req_Attendance_Reward_Item_rmiID = (Nettention.Proud.RmiID)5033;
			__msgToSend_P_Req_Attendance_Reward_Item.Write(__msgToSend_P_Req_Attendance_Reward_Item_rmiID);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Attendance_Reward_Item, Hd);
			SRNet.MyMarshaler.Write(__msgToSend_P_Req_Attendance_Reward_Item, req);
			// As in the other single-host methods, the lone remote becomes the only entry of the
			// array passed to RmiSend.
			Nettention.Proud.HostID[] __msgToSend_P_Req_Attendance_Reward_Item_remote = new Nettention.Proud.HostID[1];
			__msgToSend_P_Req_Attendance_Reward_Item_remote[0] = remote;
			return RmiSend(__msgToSend_P_Req_Attendance_Reward_Item_remote,rmiContext,__msgToSend_P_Req_Attendance_Reward_Item,RmiName_P_Req_Attendance_Reward_Item,  __msgToSend_P_Req_Attendance_Reward_Item_rmiID );
		}
	}
}
