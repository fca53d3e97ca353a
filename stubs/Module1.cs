// Stand-in for the native part that drives the audio device.
using System.Collections.Generic;
using ManagedCommonLib;
using ValdeNia_Runtime;

namespace ValdeNia_Runtime { public struct sDeviceInst { public ushort DevID; } }

namespace ManagedCommonLib { public enum eFTCbEvent { AudioAppStreamsChanged } }

namespace _Module
{
    public static unsafe class Module1
    {
        static nint m_pCb;
        static Dictionary<ulong, ushort> m_Devices = new();

        public static void Feature_Init(nint pCb) => m_pCb = pCb;

        public static void Feature_DeInit() { m_pCb = 0; m_Devices.Clear(); }

        public static bool AudAppSt_AddDevice(ushort productId, ulong handle) => m_Devices.TryAdd(handle, productId);

        public static bool AudAppSt_RemoveDevice(ulong handle) => m_Devices.Remove(handle);

        public static bool AudAppSt_SetStream(ulong handle, string name, int volume)
        {
            sDeviceInst devInst;
            if (!m_Devices.TryGetValue(handle, out devInst.DevID))
                return false;
            ((delegate* unmanaged<sDeviceInst*, eFTCbEvent, void*, void>)m_pCb)(&devInst, eFTCbEvent.AudioAppStreamsChanged, null);
            return true;
        }
    }
}
