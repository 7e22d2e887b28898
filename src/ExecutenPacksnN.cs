/*
 * Builds and parses the byte packets a football game exchanges over the network, for both lobby
 * traffic and in-match events. Outgoing methods append to a caller-supplied List<byte>: a 12-byte
 * common header from NPutCommonN, then payload values in BitConverter's machine byte order.
 * Incoming arrays carry the task code at offset 8 and payload from offset 16. They are dispatched
 * to parsers that push results into GnpgsnN, GameScnreenN, CollisionN, StaticnN and clientnUNDP. A
 * ping exchange measures round-trip time and keeps the fastest sample to estimate the server's
 * clock. The instance holds the sequence counter, the last-send time, the last decoded move event
 * and the ping state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
namespace FootBallnN
{
	/// <summary>
	/// Send methods read the time through systemTimen, and several parsers call back through
	/// clientnUNDP. Only the two-argument constructor sets these, so that constructor must be used
	/// before those methods run.
	/// </summary>
	public class  ExecutenPacksnN
	{
		/// <summary>
		/// Time of the most recent send. SendN, SendInLobbynN and SendInLobbyInvitenN refresh it,
		/// and MustSendMyInGamenN compares against it.
		/// </summary>
		float TimeMyInGamenN=0;
		SystemTimen systemTimen;
		ClientnUNDP clientnUNDP;
		int IndexGamenN=0;
		int messageLenghtNown=0;
		int ListGamenrsCountnN=0;
		int taskn=0;
		int NameLeghtNown=0;
		int MaxItenratenN=0;
		/// <summary>
		/// Running packet number that NPutCommonN writes into every header. It is incremented
		/// before use, so the first packet carries 1.
		/// </summary>
		int LastNumOfSendNPacketn = 0;
		const int AftenrHittnN = 11;
		/// <summary>
		/// The fields from here to WhoKickGoalnNumn hold the last move event decoded by GetnMoven.
		/// GetTimeEventn and GetnumNpersn return two of them.
		/// </summary>
		float  timeEventn = 0;
		float  Xnspeed = 0;
		float  Ynspeed = 0;
		float  Znspeed = 0;
		float  Xnbegin = 0;
		float  Ynbegin = 0;
		float  Znbegin = 0;
		float  anglen = 0;
		float  HeightHitnN = 0;
		float  HitAngelnN = 0;
		int  indexn = 0;
		int numNpersn;
		bool hitn = false;
		bool GoalnN = false;
		bool HitBacknN = false;
		bool CamBusynN = false;
		int WhoKickGoalnNumn;
		int NPosNowNewn=0;
		int CountItenrN=0;
		int NPosNown=0;
		int lengthNown;
		/// <summary>
		/// UTC ticks when the last client ping was built. NPINGCalculatenN subtracts it from the
		/// arrival time.
		/// </summary>
		long   MyTimeSend;
		/// <summary>
		/// Estimated server time at the moment of the last sync: the server stamp plus half the
		/// round trip.
		/// </summary>
		long STIMENstaticn; 
		/// <summary>
		/// Local UTC ticks when STIMENstaticn was set. GetSTIMENgotovn adds the ticks elapsed since
		/// then.
		/// </summary>
		long BEGIN_ADVANCE_CLIENT_TIMEN;
		long TimeFnromSenrvenr;
		/// <summary>
		/// Round trip of the latest reply, in 100 ns ticks.
		/// </summary>
		long npingNown;
		/// <summary>
		/// Smallest accepted round trip. The first accepted reply replaces whatever start value it
		/// holds.
		/// </summary>
		long npinglastn;
		
		/// <summary>
		/// Number of accepted ping replies, compared with StaticnN.LimitSendNPingn.
		/// </summary>
		int CountGetnNPingsn= 0;
		int NumnPingnPacketClientSend;
		int NumnPingnPacketClientGetn;
		/// <summary>
		/// False until the first accepted reply, so that reply always syncs the clock whatever its
		/// round trip.
		/// </summary>
		bool CalculatenNpingBegin;
		bool PingIsCalcn = false;
		
		/// <summary>
		/// Resets only the ping state, exactly as ExecutenPacksnNbgn does. It leaves systemTimen
		/// and clientnUNDP unset.
		/// </summary>
		public ExecutenPacksnN()
		{
			CountGetnNPingsn = 0;
			npinglastn = System.DateTime.UtcNow.Ticks; 
			NumnPingnPacketClientSend = 0;
			PingIsCalcn = false;
			CalculatenNpingBegin = false ;
		}

		/// <summary>
		/// Sets only the two collaborators. The ping fields keep their zero defaults until
		/// ExecutenPacksnNbgn runs.
		/// </summary>
		public ExecutenPacksnN(SystemTimen systemTimen,ClientnUNDP clientnUNDP)
		{
			
			this.systemTimen = systemTimen;
			this.clientnUNDP = clientnUNDP;
			
		}
		
		/// <summary>
		/// True once more than 3 units of the caller's clock have passed since the last send. With
		/// a last send at 10.0, TimeNown 13.5 gives 3.5 &gt; 3, so true. At 13.0 it is false
		/// because the test is strict.
		/// </summary>
		public bool MustSendMyInGamenN(float TimeNown)
		{
			return ((TimeNown-TimeMyInGamenN) > 3); 
		}
		/// <summary>
		/// Starts a fresh ping round. npinglastn begins at the current tick count, a very large
		/// value, but the first accepted reply overwrites it because CalculatenNpingBegin is false.
		/// </summary>
		public void ExecutenPacksnNbgn()
		{
			CountGetnNPingsn = 0;
			npinglastn = System.DateTime.UtcNow.Ticks; 
			NumnPingnPacketClientSend = 0;
			PingIsCalcn = false;
			CalculatenNpingBegin = false ;
			
		}		
		/// <summary>
		/// Writes the header with declared length 72, then the event time, then a 52-byte body
		/// chosen by task. Task 13 is the client form and 14 the server form. Task 15 is a server
		/// form with speed, start position, angle and index zeroed. Any other task leaves only
		/// header and time. 72 = 16 + 4 + 52, the size GetnMoven treats as one record.
		/// </summary>
		public void SendN(int taskn,List<byte> _updateMessage,
		                                          float  timeEventn,float  Xnspeed,float  Ynspeed,float  Znspeed,
		                                          float Xbegin,float Ybegin, float Zbegin,
		                                          float anglen,int  indexn,bool hitn,int numNpersn
		                                          ,float HeightHitnN,float HitAngelnN,bool GoalnN,
		                                          bool HitBacknN,bool CamBusynN,int WhoKickGoalnNumn)
		{
			
			TimeMyInGamenN= systemTimen.GetFloatSystemTimenN();
			NPutCommonN( taskn, _updateMessage,72);
			_updateMessage.AddRange(BitConverter.GetBytes(timeEventn));
			
			switch (taskn) {
				
			case 13:
				ClientSendMovenN(_updateMessage, Xnspeed, Ynspeed, Znspeed,
				                Xbegin,Ybegin,Zbegin,
				                anglen,indexn, hitn, numNpersn
				                ,HeightHitnN, HitAngelnN,GoalnN,
				                HitBacknN,CamBusynN);
				break;
				
			case 14:
				SenrveSendMovenN(_updateMessage, Xnspeed, Ynspeed, Znspeed, 
				                Xbegin,Ybegin,Zbegin,
				                anglen,indexn, hitn, numNpersn
				                ,HeightHitnN, HitAngelnN,GoalnN,
				                HitBacknN,CamBusynN,WhoKickGoalnNumn);
				break;
				
			case 15:
				SenrveSendMovenN(_updateMessage, 0, 0, 0, 
				                0,0,0,
				                0,0, hitn, numNpersn
				                ,HeightHitnN, HitAngelnN,GoalnN,
				                HitBacknN,CamBusynN,WhoKickGoalnNumn);
				break;
			}
		}
		
		/// <summary>
		/// Field order must match GetnMoven's offsets relative to the record's time field. Speeds
		/// sit at +4 to +12, angle at +16, index at +20, person number at +24, start position at
		/// +28 to +36, height at +40 and hit angle at +44.
		/// </summary>
		void SenrveSendMovenN(List<byte> _updateMessage,float  Xnspeed,float  Ynspeed,float  Znspeed,
		                     float Xbegin,float Ybegin, float Zbegin,
		                     float anglen,int  indexn, bool hitn,int numNpersn
		                     ,float HeightHitnN,float HitAngelnN,bool GoalnN,
		                     bool HitBacknN,bool CamBusynN,int WhoKickGoalnNumn)
		{
			
			_updateMessage.AddRange(BitConverter.GetBytes(Xnspeed));
			_updateMessage.AddRange(BitConverter.GetBytes(Ynspeed));
			_updateMessage.AddRange(BitConverter.GetBytes(Znspeed));
			_updateMessage.AddRange(BitConverter.GetBytes(anglen));
			_updateMessage.AddRange(BitConverter.GetBytes(indexn));
			_updateMessage.AddRange(BitConverter.GetBytes(numNpersn));
			//begin
			_updateMessage.AddRange(BitConverter.GetBytes(Xbegin));
			_updateMessage.AddRange(BitConverter.GetBytes(Ybegin));
			_updateMessage.AddRange(BitConverter.GetBytes(Zbegin));
			_updateMessage.AddRange(BitConverter.GetBytes(HeightHitnN));
			_updateMessage.AddRange(BitConverter.GetBytes(HitAngelnN));
			// BitConverter.GetBytes(bool) yields one byte, so the four flags fill +48 to +51 and
			// the last int starts at +52.
			_updateMessage.AddRange(BitConverter.GetBytes(hitn));
			_updateMessage.AddRange(BitConverter.GetBytes(GoalnN));
			_updateMessage.AddRange(BitConverter.GetBytes(HitBacknN));
			_updateMessage.AddRange(BitConverter.GetBytes(CamBusynN));
			_updateMessage.AddRange(BitConverter.GetBytes(WhoKickGoalnNumn));
		}
		
		/// <summary>
		/// Byte layout is identical to SenrveSendMovenN, so receivers parse both with GetnMoven.
		/// The final int is the fixed value -5 in place of a goal kicker number.
		/// </summary>
		void ClientSendMovenN(List<byte> _updateMessage,float  Xnspeed,float  Ynspeed,float  Znspeed,
		                      float Xbegin,float Ybegin, float Zbegin,
		                      float anglen,int  indexn, bool hitn,
		                      int numNpersn ,float HeightHitnN,float HitAngelnN,
		                      bool GoalnN,bool HitBacknN,bool CamBusynN)
		{
			
			_updateMessage.AddRange(BitConverter.GetBytes(Xnspeed));
			_updateMessage.AddRange(BitConverter.GetBytes(Ynspeed));
			_updateMessage.AddRange(BitConverter.GetBytes(Znspeed));
			_updateMessage.AddRange(BitConverter.GetBytes(anglen));
			_updateMessage.AddRange(BitConverter.GetBytes(indexn));
			_updateMessage.AddRange(BitConverter.GetBytes(numNpersn));
			_updateMessage.AddRange(BitConverter.GetBytes(Xbegin));
			_updateMessage.AddRange(BitConverter.GetBytes(Ybegin));
			_updateMessage.AddRange(BitConverter.GetBytes(Zbegin));
			_updateMessage.AddRange(BitConverter.GetBytes(HeightHitnN));
			_updateMessage.AddRange(BitConverter.GetBytes(HitAngelnN));
			_updateMessage.AddRange(BitConverter.GetBytes(hitn));
			_updateMessage.AddRange(BitConverter.GetBytes(GoalnN));
			_updateMessage.AddRange(BitConverter.GetBytes(HitBacknN));
			_updateMessage.AddRange(BitConverter.GetBytes(CamBusynN));
			_updateMessage.AddRange(BitConverter.GetBytes(-5));
		}
		
		/// <summary>
		/// Picks the builder for a lobby request by task code. Unknown codes append nothing but
		/// still refresh the last-send time. The random and friend game cases also raise a GnpgsnN
		/// flag, which GetInLobbynN clears when the same task code comes back.
		/// </summary>
		public void SendInLobbynN(int taskn,List<byte> _updateMessage,string messagen = null)
		{

			TimeMyInGamenN= systemTimen.GetFloatSystemTimenN();
			switch (taskn) {
			// SendTextMessagenN reads messagen.Length, so the three text cases need a non-null
			// string.
			case (int)ConstnN.GiveMeMyNameN:	
				SendTextMessagenN(taskn,_updateMessage,messagen);
				break;
			case (int)ConstnN.ChatMessagenN:	
				SendTextMessagenN(taskn,_updateMessage,messagen);
				break;
			case (int)ConstnN.ExitFromGamenN: 
				SendExitnN(taskn,_updateMessage);
				break;
			case (int)ConstnN.ExitFromNRoom:
				SendExitnN(taskn,_updateMessage);
				UnityEngine.Debug.LogWarning("SendInLobbynN StaticnN.TskExitFnromnNRoomn");
				break;
			// SendMyInGamenN writes no common header.
			case (int)ConstnN.InGamenN:
				SendMyInGamenN(_updateMessage);
				break;
			case (int)ConstnN.RandomQuickGameN:
				GnpgsnN.instancen.SendNRandomn = true;
				SendNRandomnN(taskn,_updateMessage);
				break;
			case (int)ConstnN.GameWithFrienN:	
				GnpgsnN.instancen.SendFnriendGameBgnN = true;
				SendFnriendGameBgnN(taskn,_updateMessage);
				break;	
			case (int)ConstnN.AnsInGamenN:
				SendAsknownN(taskn,_updateMessage);
				break;
			case (int)ConstnN.ListGamenrsMessageN:
				SendInvitenN(taskn,_updateMessage);
				break;
			case (int)ConstnN.AnsInviteMessagen:
				SendAsknownN(taskn,_updateMessage);
				break;
			case (int)ConstnN.AcceptFromInviteN:
				SendTextMessagenN(taskn,_updateMessage,messagen);
				break;
			case (int)ConstnN.AcceptInvteInLobbyN:
				SendAsknowAccenptInvitenN(taskn,_updateMessage);
				break;						
			}


		}

		/// <summary>
		/// Body is the chosen person and boot numbers from StaticnN. Declared length 24 = 16 + two
		/// ints. SendFnriendGameBgnN and SendNRandomnN build the same body.
		/// </summary>
		void SendAsknowAccenptInvitenN(int taskn,List<byte> _updateMessage)
		{
			NPutCommonN(taskn,_updateMessage,24);
			_updateMessage.AddRange(BitConverter.GetBytes(StaticnN.NumnPersChoosenN));
			_updateMessage.AddRange(BitConverter.GetBytes(StaticnN.NumBootChoosenN));
			
		}
		
		void SendFnriendGameBgnN(int taskn,List<byte> _updateMessage)
		{
			NPutCommonN(taskn,_updateMessage,24);
			_updateMessage.AddRange(BitConverter.GetBytes(StaticnN.NumnPersChoosenN));
			_updateMessage.AddRange(BitConverter.GetBytes(StaticnN.NumBootChoosenN));

		}
		
		/// <summary>
		/// Each char is written as two bytes, which the receiving parsers decode with
		/// Encoding.Unicode. Declared length is 2 per char plus 16, so "hello" gives 26.
		/// </summary>
		void SendTextMessagenN(int taskn,List<byte> _updateMessage,string messagen)
		{
			NPutCommonN(taskn,_updateMessage,(messagen.Length*2)+16);
			for (int i =0;i<messagen.Length;i++) {
				_updateMessage.AddRange(BitConverter.GetBytes(messagen[i]));
			}
			
		}
		/// <summary>
		/// Body is the constant int 25, declared length 20 = 16 + 4. SendInvitenN builds identical
		/// bytes.
		/// </summary>
		void SendAsknownN(int taskn,List<byte> _updateMessage)
		{
			NPutCommonN(taskn,_updateMessage,20);
			_updateMessage.AddRange(BitConverter.GetBytes(25));
			
		}
		
		/// <summary>
		/// Only SendInviteN produces bytes. Every other task code just refreshes the last-send
		/// time.
		/// </summary>
		public  void SendInLobbyInvitenN(int taskn,List<byte> _updateMessage,ArrayList GameobjectTooglenN)
		{
			
			TimeMyInGamenN= systemTimen.GetFloatSystemTimenN();
			//fnrienldy begin
			switch (taskn) {
			case (int)ConstnN.SendInviteN:	
				SendNamesnN(taskn,_updateMessage,GameobjectTooglenN);
				break;	
			default:
				
				break;		
			}
		}
		
		/// <summary>
		/// Makes two passes over the same toggle list. The first sums the declared length; the
		/// second writes the owner's team number, then each selected name as a byte count followed
		/// by its chars. Each name costs 4 + 2 per char, plus 20 for header and owner number. Names
		/// of 3 and 5 chars give 10 + 14 + 20 = 44. Every entry must be a GameObject carrying
		/// TextNameGamenrnN, since the cast and component are used unchecked. The return value is
		/// always null.
		/// </summary>
		byte [] SendNamesnN(int taskn,List<byte> updateMessagen,ArrayList GameobjectTooglenN)
		{
			
			UnityEngine.Debug.LogWarning("SendNamesnN;");
			// Marks a friend game in StaticnN before anything is written.
			StaticnN.GameWithFnriendnN=true;
			messageLenghtNown=0;
			for (int i =0;i<GameobjectTooglenN.Count;i++) {
				GameObject GameobjectGamenrNamen = (GameObject)GameobjectTooglenN[i];
				TextNameGamenrnN TextNameGamenrnN = GameobjectGamenrNamen.GetComponent<TextNameGamenrnN>();
				
				if (TextNameGamenrnN.ToggleGamenrNamen.isOn) {
					
					messageLenghtNown +=(TextNameGamenrnN.GamenrNamen.Length*2);
					messageLenghtNown +=4;
					ListGamenrsCountnN++;
				}
				
			}
			messageLenghtNown += 20;
			
			NPutCommonN(taskn,updateMessagen,messageLenghtNown);
			updateMessagen.AddRange(BitConverter.GetBytes(StaticnN.OwnerNumComandN));
			
			for (int i =0;i<GameobjectTooglenN.Count;i++) {
				GameObject GameobjectGamenrNamen = (GameObject)GameobjectTooglenN[i];
				TextNameGamenrnN TextNameGamenrnN = GameobjectGamenrNamen.GetComponent<TextNameGamenrnN>();
				
				if (TextNameGamenrnN.ToggleGamenrNamen.isOn) {
					
					// The byte count precedes the chars, twice the char count.
					updateMessagen.AddRange(BitConverter.GetBytes(TextNameGamenrnN.GamenrNamen.Length*2)); 
					for (int j =0;j<TextNameGamenrnN.GamenrNamen.Length;j++) 
					{
						updateMessagen.AddRange(BitConverter.GetBytes(TextNameGamenrnN.GamenrNamen[j]));
					}
					
				}
			}
			UnityEngine.Debug.LogWarning("updateMessagen countn;"+updateMessagen.Count+
			                             "messageLenghtNown; " +messageLenghtNown);
			return null;
		}
		
		void SendInvitenN(int taskn,List<byte> _updateMessage)
		{
			NPutCommonN(taskn,_updateMessage,20);
			_updateMessage.AddRange(BitConverter.GetBytes(25));
		}
		void SendNRandomnN(int taskn,List<byte> _updateMessage)
		{
			NPutCommonN(taskn,_updateMessage,24);
			_updateMessage.AddRange(BitConverter.GetBytes(StaticnN.NumnPersChoosenN));
			_updateMessage.AddRange(BitConverter.GetBytes(StaticnN.NumBootChoosenN));
			
		}
		/// <summary>
		/// Handles the packet only while StaticnN.ExecutenNPackAvalablenN is true. The flag is
		/// cleared before dispatch, and this method never sets it back. A packet arriving before
		/// other code re-raises it is dropped. Unknown codes go to
		/// GnpgsnN.OnRealTimeMessageReceived.
		/// </summary>
		public void GetInLobbynN(byte [] ndatan)
		{
			taskn=BitConverter.ToInt32(ndatan, 8); //offset 8;
			
			if (StaticnN.ExecutenNPackAvalablenN)
			{
				StaticnN.ExecutenNPackAvalablenN=false;
				switch (taskn) {
				case (int)ConstnN.GiveMeMyNameN:
					SignInN(ndatan);
					break;
				case (int)ConstnN.ChatMessagenN:
					ChatMessagenN(ndatan);
					break;
				case 3:
					SetBallsAndBootsOnClientnN2(ndatan);
					UnityEngine.Debug.LogWarning("GetInLobbynN 169 SetBallsAndBootsOnClientnN2 end");
					break;
				case -18:
					UnityEngine.Debug.LogWarning("GetInLobbynN 172 TskGameBeginN; ");
					GameScnreenN.instancen.SimultaneouslynN = true;
					break;
				case -17:
					break;
				case (int)ConstnN.ListGamenrsMessageN:
					GetGamenrsNamesn(ndatan);
					break;
				case (int)ConstnN.RandomQuickGameN:
					GnpgsnN.instancen.SendNRandomn = false;
					break;
				case (int)ConstnN.GameWithFrienN:	
					GnpgsnN.instancen.SendFnriendGameBgnN = false;
					break;
				case (int)ConstnN.AnsInGamenN:
					break;
				// Invitation received: clear the pending flag, pass the inviter's name to GnpgsnN,
				// then acknowledge through the client.
				case -14:
					GnpgsnN.instancen.InviteIsNotGetBacknN = false;
					GnpgsnN.instancen.OnInvitationReceivedn(GetNameInvitenN(ndatan));
					clientnUNDP.SendAsknowInvitenN();
					break;
				case (int)ConstnN.AcceptFromInviteN:
					GnpgsnN.instancen.AcceptInviteIsNotGetBacknN = false;
					
					break;
				case (int)ConstnN.AcceptInvteInLobbyN:	
					GnpgsnN.instancen.AcceptInviteIsNotGetBacknN = false;
					GetNamesInLobbynN(ndatan); //set names tham gia npii
					clientnUNDP.SendAsknowAcceptInvitenN();
					break;

				case (int)ConstnN.ExitFromNRoom:	
					UnityEngine.Debug.LogWarning("GetInLobbynN StaticnN.TskExitFnromnNRoomn");
					GnpgsnN.instancen.ExitFnromnNRoomnN = false;
					break;
					
					
				// A player left the lobby. The name fills the rest of the packet.
				case -10:
					GnpgsnN.instancen.ExitFnromLobbyNamen(GetNameExitenrN(ndatan));  
					break;

				default:
					GnpgsnN.instancen.OnRealTimeMessageReceived(false, null, ndatan);
					break;
				}
			}
			
		}
		
		/// <summary>
		/// The name runs from offset 16 to the end, so a 36-byte packet yields 20 bytes, ten UTF-16
		/// chars.
		/// </summary>
		string GetNameExitenrN(byte[] ndatan)
		{
			
			NameLeghtNown = ndatan.Length - 16;
			StringBuilder  PlayerNamen = new StringBuilder();
			PlayerNamen.Append(Encoding.Unicode.GetString(ndatan, 16, NameLeghtNown));
			
			return PlayerNamen.ToString(); 
			
		}

		/// <summary>
		/// Reads records from offset 16. Each holds a team number, a byte count and that many
		/// UTF-16 bytes, so a record takes 8 + count. A record at 16 with count 10 puts the next at
		/// 34. Stops at end of data, after 125 records, or when a read throws, which is logged.
		/// MustSetTextnN is raised in every case, after SetNamesAndNumComandBgnN prepared the list.
		/// </summary>
		void GetNamesInLobbynN(byte[] ndatan)
		{
			NameLeghtNown = 16;
			MaxItenratenN = 0;
			int NumComandN;
			GnpgsnN.instancen.SetNamesAndNumComandBgnN();
			while (NameLeghtNown < ndatan.Length && MaxItenratenN < 125) {
				try
				{
					NumComandN=BitConverter.ToInt32(ndatan,NameLeghtNown);
					
					StringBuilder PlayerNamen = new StringBuilder();
					MaxItenratenN++;
					PlayerNamen.Append(Encoding.Unicode.GetString(
						ndatan, NameLeghtNown+8, BitConverter.ToInt32(ndatan, NameLeghtNown+4)));
					GnpgsnN.instancen.SetNamesAndNumComandN(PlayerNamen.ToString(),NumComandN);
					NameLeghtNown = NameLeghtNown + 8 + BitConverter.ToInt32(ndatan, NameLeghtNown+4);
					PlayerNamen=null;
				}
				catch 
				{
					UnityEngine.Debug.LogWarning("catchn NameLeghtNown; "+NameLeghtNown+"ndatan.Lengthn; "+ndatan.Length);
					break;
				}
				

			}
			GnpgsnN.instancen.MustSetTextnN=true;
		}
		
		/// <summary>
		/// The byte count at 16 is clamped between 0 and what follows offset 20. A declared 100 in
		/// a 40-byte packet becomes 20.
		/// </summary>
		string GetNameInvitenN(byte[] ndatan)
		{
			NameLeghtNown=BitConverter.ToInt32(ndatan,16);
			if (NameLeghtNown < 0) NameLeghtNown = 0;
			if (NameLeghtNown > ndatan.Length - 20) NameLeghtNown = ndatan.Length - 20;
			
			StringBuilder  PlayerNamen = new StringBuilder();
			PlayerNamen.Append(Encoding.Unicode.GetString(ndatan, 20, NameLeghtNown));
			
			return PlayerNamen.ToString(); 
			
		}
		/// <summary>
		/// Same loop as GetNamesInLobbynN without the team number, so each record takes 4 + count
		/// bytes. The list is reset before the loop, and CheckFoUnpdataListGamenrsnN runs after it
		/// even when a record failed.
		/// </summary>
		void GetGamenrsNamesn(byte[] ndatan)
		{
			
			GnpgsnN.instancen.ListGamenrBgnN();	
			GnpgsnN.instancen.SetNamesBgnN();
			NameLeghtNown=16;
			MaxItenratenN=0;
			while (NameLeghtNown < ndatan.Length && MaxItenratenN < 125) {
				try
				{                                    
					StringBuilder  PlayerNamen = new StringBuilder();
					MaxItenratenN++;              
					PlayerNamen.Append(Encoding.Unicode.GetString(ndatan, NameLeghtNown+4, BitConverter.ToInt32(ndatan, NameLeghtNown)));
					
					GnpgsnN.instancen.SetNamesnN(PlayerNamen.ToString());
					
					NameLeghtNown = NameLeghtNown + 4 + BitConverter.ToInt32(ndatan, NameLeghtNown);
					PlayerNamen=null;
				}
				catch 
				{
				   UnityEngine.Debug.LogWarning("catchn NameLeghtNown; "+NameLeghtNown+"ndatan.Lengthn; "+ndatan.Length);
				   break;
				}
				
			}
			GnpgsnN.instancen.CheckFoUnpdataListGamenrsnN();
			
		}
		/// <summary>
		/// Text length is the declared length at offset 4 minus the 16 header bytes. The text is
		/// only logged.
		/// </summary>
		void ChatMessagenN(byte[] ndatan)
		{
			StringBuilder strBuildern = new StringBuilder();
			strBuildern.Append(Encoding.Unicode.GetString(ndatan, 16, BitConverter.ToInt32(ndatan, 4)-16));
			UnityEngine.Debug.LogWarning("ChatMessagenN; "+strBuildern.ToString());
			strBuildern = null; 
			
		}
		/// <summary>
		/// The name fills the declared length at offset 4 minus 16 header bytes and minus 4
		/// trailing bytes. Those last four bytes of the array hold the player count. A declared 40
		/// gives a 20-byte name. SetSignIsInN runs last.
		/// </summary>
		void SignInN(byte[] ndatan)
		{
			int lenghtmessagen = BitConverter.ToInt32(ndatan, 4);

			StringBuilder strBuildern = new StringBuilder();
			strBuildern.Append (Encoding.Unicode.GetString (ndatan, 16, lenghtmessagen - 4 - 16));
			clientnUNDP.MyGoogleNamen=strBuildern.ToString();
			StaticnN.CountGamenrInGamenN=BitConverter.ToInt32(ndatan, ndatan.Length - 4);
			
			UnityEngine.Debug.LogWarning("MessagenN; "+strBuildern.ToString()+
			                             "CountGamenrInGamenN; "+StaticnN.CountGamenrInGamenN);
			clientnUNDP.SetSignIsInN();strBuildern = null; 
			
			
			
		}
		/// <summary>
		/// Appends length, task code and the incremented sequence number, 12 bytes. Callers pass
		/// payload + 16 as length, matching the receive layout where payload starts at 16.
		/// </summary>
		void NPutCommonN(int taskn,List<byte> _updateMessage,int LenghtnN)
		{
			
			_updateMessage.AddRange(BitConverter.GetBytes(LenghtnN));
			_updateMessage.AddRange(BitConverter.GetBytes(taskn));
			LastNumOfSendNPacketn++;
			_updateMessage.AddRange(BitConverter.GetBytes(LastNumOfSendNPacketn));
			
		}
		
		/// <summary>
		/// Body is the constant int 785, declared length 20.
		/// </summary>
		void SendExitnN(int taskn,List<byte> _updateMessage)
		{
			NPutCommonN(taskn,_updateMessage,20);
			_updateMessage.AddRange(BitConverter.GetBytes(785));
		}
		
		/// <summary>
		/// Appends only the int 8, with no header or sequence number.
		/// </summary>
		void SendMyInGamenN(List<byte> _updateMessage)
		{			
			_updateMessage.AddRange(BitConverter.GetBytes(8));
		}
		
		/// <summary>
		/// String == compares by value and is case-sensitive.
		/// </summary>
		bool ItsMyGoogleNamen(string NewNamenN,string MygoogleNamenN)
		{
			return MygoogleNamenN==NewNamenN;

		}
		
		/// <summary>
		/// In-game packets, dispatched on a task code supplied by the caller rather than read here.
		/// </summary>
		public void GetnN(int taskn,byte[] ndatan)
		{
			
			switch (taskn) {
				
			case 1:
				NPINGCalculatenN(ndatan); 
				break;	
				
			case 2:
				GameScnreenN.instancen.SenrvenGameIsLaunchnN = true;
				break;
				
			case 3: 
				UnityEngine.Debug.LogWarning("GetInLobbynN 305 TskLauchnN; ");
				SetBallsAndBootsOnClientnN(ndatan);
				GameScnreenN.instancen.SimultaneouslynN = true;
				break;
				
			case 13: 
				GetnMoven(ndatan);
				break;
				
			case 14: 
				GetnMoven(ndatan);
				break;
			}
		}
		
		/// <summary>
		/// Packets longer than 72 bytes hold a batch of 56-byte records from offset 16, passed to
		/// CollisionN in order, at most 25. A 128-byte packet gives records at 16 and 72. Otherwise
		/// one record is read at fixed offsets. The decoded values stay in the fields either way.
		/// </summary>
		void GetnMoven(byte[] ndatan)
		{
			if (ndatan.Length>72)
			{
				NPosNowNewn=16;
				CountItenrN=0;
				// Each record is read in full once its start lies inside the packet, so a batch
				// must be 16 plus a whole number of 56-byte records.
				while (NPosNowNewn < ndatan.Length && CountItenrN < 25) 
				{
					CountItenrN++;
					timeEventn = BitConverter.ToSingle(ndatan,NPosNowNewn);
					Xnspeed = BitConverter.ToSingle(ndatan,NPosNowNewn+4);
					Ynspeed = BitConverter.ToSingle(ndatan,NPosNowNewn+8);
					Znspeed = BitConverter.ToSingle(ndatan,NPosNowNewn+12);
					anglen = BitConverter.ToSingle(ndatan,NPosNowNewn+16);
					indexn = BitConverter.ToInt32(ndatan,NPosNowNewn+20);
					numNpersn = BitConverter.ToInt32(ndatan,NPosNowNewn+24);
					Xnbegin = BitConverter.ToSingle(ndatan,NPosNowNewn+28);
					Ynbegin = BitConverter.ToSingle(ndatan,NPosNowNewn+32);
					Znbegin = BitConverter.ToSingle(ndatan,NPosNowNewn+36);
					HeightHitnN = BitConverter.ToSingle(ndatan,NPosNowNewn+40);
					HitAngelnN = BitConverter.ToSingle(ndatan,NPosNowNewn+44);
					hitn = BitConverter.ToBoolean(ndatan,NPosNowNewn+48);
					GoalnN = BitConverter.ToBoolean(ndatan,NPosNowNewn+49);
					HitBacknN = BitConverter.ToBoolean(ndatan,NPosNowNewn+50);
					CamBusynN = BitConverter.ToBoolean(ndatan,NPosNowNewn+51);
					WhoKickGoalnNumn = BitConverter.ToInt32(ndatan,NPosNowNewn+52);
					CollisionN.instancen.EventGetn(timeEventn,Xnspeed,Ynspeed,Znspeed,
					                               Xnbegin,Ynbegin,Znbegin,
					                               anglen,indexn,hitn,numNpersn
					                               ,HeightHitnN,HitAngelnN,GoalnN,
					                               HitBacknN,CamBusynN,WhoKickGoalnNumn );
					NPosNowNewn = NPosNowNewn + 56;
					
					
				}
				
				
			}
			else
			{	
				// Single record, same offsets as the first batch record. The packet needs at least
				// 72 bytes.
				timeEventn = BitConverter.ToSingle(ndatan,16);
				Xnspeed = BitConverter.ToSingle(ndatan,20);
				
				Ynspeed = BitConverter.ToSingle(ndatan,24);
				Znspeed = BitConverter.ToSingle(ndatan,28);
				anglen = BitConverter.ToSingle(ndatan,32);
				indexn = BitConverter.ToInt32(ndatan,36);
				numNpersn = BitConverter.ToInt32(ndatan,40);
				Xnbegin = BitConverter.ToSingle(ndatan,44);
				Ynbegin = BitConverter.ToSingle(ndatan,48);
				Znbegin = BitConverter.ToSingle(ndatan,52);
				HeightHitnN = BitConverter.ToSingle(ndatan,56);
				HitAngelnN = BitConverter.ToSingle(ndatan,60);
				hitn = BitConverter.ToBoolean(ndatan,64);
				GoalnN = BitConverter.ToBoolean(ndatan,65);
				HitBacknN = BitConverter.ToBoolean(ndatan,66);
				CamBusynN = BitConverter.ToBoolean(ndatan,67);
				
				WhoKickGoalnNumn = BitConverter.ToInt32(ndatan,68);
				CollisionN.instancen.EventGetn(timeEventn,Xnspeed,Ynspeed,Znspeed,
				                               Xnbegin,Ynbegin,Znbegin,
				                               anglen,indexn,hitn,numNpersn
				                               ,HeightHitnN,HitAngelnN,GoalnN,
				                               HitBacknN,CamBusynN,WhoKickGoalnNumn );
			}
			
		}
		
		public float GetTimeEventn()
		{
			return timeEventn;
		}

		public int GetnumNpersn()
		{
			return numNpersn;
		}
		
		/// <summary>
		/// Asks the server, on task 2, whether the game has begun, sending own index, chosen person
		/// and boot. Declared length 28 = 16 + 12.
		/// </summary>
		public void SendToSenrveQestionGameIsBeginN(List<byte> _updateMessage,int ItMynN)
		{
			NPutCommonN(2,_updateMessage,28);
			_updateMessage.AddRange(BitConverter.GetBytes(ItMynN));
			_updateMessage.AddRange(BitConverter.GetBytes(StaticnN.NumnPersChoosenN));
			_updateMessage.AddRange(BitConverter.GetBytes(StaticnN.NumBootChoosenN));
		}
		
		/// <summary>
		/// Server side of task 2: answers with its system time.
		/// </summary>
		public void SendGameOnSenrvenIsBeginNBackToClientnN(List<byte> _updateMessage)
		{
			NPutCommonN(2, _updateMessage, 20);
			_updateMessage.AddRange(BitConverter.GetBytes(CollisionN.instancen.systemTimen.GetSystemTimen()));
		}
		
		/// <summary>
		/// Task 3: the busy-camera count, then GnpgsnN appends the per-player data.
		/// </summary>
		public void SendSimultaneouslynToAllnN(List<byte> _updateMessage)
		{
			NPutCommonN(3, _updateMessage, 28);
			_updateMessage.AddRange(BitConverter.GetBytes(GnpgsnN.instancen.countCamBusynN));	
			GnpgsnN.instancen.SetBallsAndBootsOnSenrvenrN(_updateMessage);
		}
		
		/// <summary>
		/// Reads a player count at 16, then a boot and ball int pair per player at 20 + 8i,
		/// skipping the local player's index. Stops once a pair would pass the end. For i = 1 the
		/// pair is at 28 and 32 and needs 36 bytes.
		/// </summary>
		public void SetBallsAndBootsOnClientnN(byte [] ndatan)
		{
			UnityEngine.Debug.LogWarning("SetBallsAndBootsOnClientnN");
			int numOfPlayersn = BitConverter.ToInt32(ndatan,16);
			int numBootn;
			int numBallnN;
			for (int i=0;i < numOfPlayersn;i++)
			{
				if (28 + i * 8 > ndatan.Length) break;
				if (i==GnpgsnN.instancen.ItMynN()) continue;
				
				numBootn = BitConverter.ToInt32(ndatan,20 + i * 8);
				
				numBallnN = BitConverter.ToInt32(ndatan,24 + i * 8);
				GameScnreenN.instancen.SetNumBootsAndBallnN(i,numBootn,numBallnN);
			}
		}
		
		/// <summary>
		/// Reads a count at 16 and the local index at 20. Per player it then reads a 4-byte block
		/// whose bytes 0 and 2 are the boot and ball numbers (0 to 255), a name byte count, and the
		/// name. The first record has boot at 24, ball at 26, count at 28 and name from 32; a count
		/// of 8 puts the next at 40. Stops early and lowers the count if anything doesn't fit. The
		/// lowered count is passed on after the acknowledgement.
		/// </summary>
		public void SetBallsAndBootsOnClientnN2(byte [] ndatan)
		{
			
			int numOfPlayersn = BitConverter.ToInt32(ndatan,16);
			int numBootn;
			int numBallnN;
			GnpgsnN.instancen.SetMynN(BitConverter.ToInt32(ndatan,20));
			NPosNown = 24;
			
			
			for (int i=0;i < numOfPlayersn;i++)
			{
				
				if (NPosNown + 2 * sizeof(int) > ndatan.Length)
				{
					numOfPlayersn = i;
					break;
				}
				numBootn = ndatan[NPosNown]; // cua sô Customize
				numBallnN = ndatan[NPosNown + 2];
				NPosNown = NPosNown + sizeof(int);
				StringBuilder  PlayerNamen = new StringBuilder();
				lengthNown = BitConverter.ToInt32(ndatan, NPosNown);
				NPosNown = NPosNown + sizeof(int);
				if (lengthNown < 0 || lengthNown > ndatan.Length - NPosNown)
				{
					numOfPlayersn = i;
					break;
				}
				PlayerNamen.Append(Encoding.Unicode.GetString(ndatan,NPosNown,lengthNown));
				StaticnN.SetCustomizenN(i,numBootn,numBallnN,PlayerNamen.ToString());
				NPosNown=NPosNown + lengthNown;
			}
			
			clientnUNDP.SendAsknownN();
			GnpgsnN.instancen.getnpartisenid_inroomn2(numOfPlayersn);
		}
		

		
		
		/// <summary>
		/// Server's ping reply: echoes the client's number and appends its time. 28 = 16 + 4 + 8
		/// matches the client reading an Int64 at offset 20.
		/// </summary>
		public void SendNPINGNfnromsenrvn(List<byte> _updateMessage,int Numn)
		{
			NPutCommonN(1 ,_updateMessage, 28);
			
			
			_updateMessage.AddRange(BitConverter.GetBytes(Numn));
			_updateMessage.AddRange(BitConverter.GetBytes(CollisionN.instancen.systemTimen.GetSystemTimen()));
		}
		
		/// <summary>
		/// Only the reply carrying the latest number is accepted, so sending a new ping makes
		/// replies to earlier ones count for nothing.
		/// </summary>
		public void SendNPINGNfnromclientn(List<byte> _updateMessage)
		{
			
			NumnPingnPacketClientSend++;
			MyTimeSend = System.DateTime.UtcNow.Ticks; 
			StaticnN.DebnN1 = "NumnPingnPacketClientSend;"+NumnPingnPacketClientSend; 
			NPutCommonN(1, _updateMessage, 20);
			_updateMessage.AddRange(BitConverter.GetBytes(NumnPingnPacketClientSend));
			
		}
		
		
		/// <summary>
		/// Assumes the server stamped its time halfway through the round trip. With server stamp S
		/// and a 400,000-tick (40 ms) trip, the estimate is S + 200,000 as of now.
		/// </summary>
		private void setTimenN()
		{
			  BEGIN_ADVANCE_CLIENT_TIMEN = System.DateTime.UtcNow.Ticks; 
			   
			   STIMENstaticn = TimeFnromSenrvenr + npingNown/2;
			   npinglastn=npingNown;
		}


		/// <summary>
		/// Integer division by 10,000 gives whole milliseconds, then /1000 gives seconds. 1,234,567
		/// ticks gives 123 ms, then 0.123.
		/// </summary>
		private float GetFloatNnPingn()
		{
			return ((float)(npinglastn/10000))/1000;
		}
		
		private float GetFloatNownPingn()
		{
			return ((float)(npingNown/10000))/1000;
		}
		
		/// <summary>
		/// The reply carries the echoed number at 16 and the server time at 20. A reply is accepted
		/// while fewer than LimitSendNPingn have been accepted and the number matches the latest
		/// sent. The first accepted reply, and any faster one, resyncs the clock, so the estimate
		/// follows the fastest round trip. Once the limit is reached, the next reply reports the
		/// smallest trip in milliseconds.
		/// </summary>
		void NPINGCalculatenN(byte[] ndatan)
		{
			TimeFnromSenrvenr = BitConverter.ToInt64(ndatan,20);
			
			NumnPingnPacketClientGetn = BitConverter.ToInt32(ndatan,16); 
			
			npingNown =  System.DateTime.UtcNow.Ticks - MyTimeSend;
			
			
			if ((CountGetnNPingsn < StaticnN.LimitSendNPingn) && (NumnPingnPacketClientSend==NumnPingnPacketClientGetn)) 
			{
				CountGetnNPingsn++;
				
				if ((!CalculatenNpingBegin) || (npingNown < npinglastn))
				{ 
					setTimenN();
				}
				
				CalculatenNpingBegin = true ;
			}
			else
			{ 
				if ((CountGetnNPingsn >= StaticnN.LimitSendNPingn)) 
				{
					// Multiplying by 1000 turns seconds back into milliseconds. PingIsCalcn lets
					// this report go out once until SetnNPingIsCalcn(false) or ExecutenPacksnNbgn
					// clears it.
					if (!PingIsCalcn) GameScnreenN.instancen.SendMinNPingn((int)(GetFloatNnPingn()*1000));
					PingIsCalcn = true ;
				}
			}
			
		}
		public bool GetnNPingIsCalcn()
		{
			return PingIsCalcn;
		}
		public void SetnNPingIsCalcn(bool PingIsCalcn)
		{
			 this.PingIsCalcn = PingIsCalcn;
		}
		/// <summary>
		/// Estimated server time: the synced value plus local ticks elapsed since the sync. Two
		/// seconds after sync it returns STIMENstaticn + 20,000,000. Before any sync both fields
		/// are zero, so it returns the raw UtcNow tick count.
		/// </summary>
		public long GetSTIMENgotovn() 
		{  
			return (System.DateTime.UtcNow.Ticks -  BEGIN_ADVANCE_CLIENT_TIMEN + STIMENstaticn); 
		} 
		
		
	} 
	
}
