using Priralin.PumpController.Models;
using System.Linq;

namespace Priralin.PumpController
{
	/// <summary>
	/// Represents the state of the dial so we can do push notifications and avoid sudden wakeups to
	/// draw views/controllers and infirm the user what is happening with their pump
	/// </summary>
	public static class DialState
	{
		/// <summary>
		/// The current state returned from Bluetooth
		/// </summary>
		public enum State
		{
			/// <summary>
			/// Negative values are failure states; zero and up are reported states.
			/// </summary>
			FAULT = -2,
			ERROR = -1,

			WTF = 0,
			OFF = 1,
			PRIME = 2,
			RUN = 3,
			/// <summary>
			/// Backwash states use two-digit codes in the 40s, while BLUETOOTH_CONTROL resumes at
			/// 5.
			/// </summary>
			BACKWASH_NORMAL_RUNNING = 41,

			BACKWASH_MAXTIME_OVER = 42,
			BLUETOOTH_CONTROL = 5,
			/// <summary>
			/// Implicit values continue from 5, so these are 6 through 10.
			/// </summary>
			BLUETOOTH_CONFIG_POSITION,
			SPEED_SET_TO_FULL_BY_DIGITAL_INPUT,
			SPEED_SET_BY_DIGITAL_INPUT,
			PERIODIC_AGITATE,
			ANALOGUE_VOLTAGE,
		}
	}

	public enum NACountryCodes
	{
		BS,
		CA,
		MX,
		PR,
		US,
		VI
	}
}
