/*
 * Holds one mixer status snapshot as public fields, which FormRealTimeViewer reads to fill its
 * displays.
 */
using BmCom;

namespace TelmeTec
{
	public class RealTimeStatus
	{
		//Identity
		public string MixerIdentity;
		//DonationMode
		public DONATION_PROGRESSMODE mode;
		//DonationCurrent
		public int volCtr;
		/// <summary>
		/// A value of 0 or less leaves the viewer's progress bar at 0.
		/// </summary>
		public int setCtr;
		public int flowCtr;

		//Events
		public bool Event_InternalBatteryError=false;
		public bool Event_ExternalBatteryError=false;
		public bool Event_BatteryEmpty=false;
		public bool Event_EEPROM=false;
		public bool Event_Clock=false;
		public bool Event_BatteryLow=false;
		public bool Event_Calibrate=false;
		public bool Event_Tare=false;
		public bool Event_SealerTempAlarm=false;
		public bool Event_FlowLow=false;
		public bool Event_FlowHigh=false;
		public bool Event_Time=false;
		public bool Event_AbortedDonation=false;
		public bool Event_SecondStick=false;
		public bool Event_ChecksumError=false;
		/// <summary>
		/// Shown verbatim in the viewer's time label, and the default matches the designer
		/// placeholder.
		/// </summary>
		public string datetime="00:00";

	}
}
