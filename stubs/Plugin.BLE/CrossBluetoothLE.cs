// Stand-in for Plugin.BLE: the entry point CrossBluetoothLE.Current, backed by the simulated radio
// of BleStandIn.
using Plugin.BLE.Abstractions.Contracts;

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        public static IBluetoothLE Current => BleStandIn.Radio.Ble;
    }
}
