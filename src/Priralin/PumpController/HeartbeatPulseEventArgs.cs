/*
 * Event arguments carrying the current pump speed, set in the constructor and read-only to
 * callers.
 */
using System;

namespace Priralin.PumpController
{
    public class HeartbeatPulseEventArgs : EventArgs
    {
        public HeartbeatPulseEventArgs(int currentPumpSpeed)
        {
            CurrentPumpSpeed = currentPumpSpeed;
        }

        public int CurrentPumpSpeed { get; private set; }

    }
}
