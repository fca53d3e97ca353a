/*
 * Plain data holders: a device with a product id and a handle, a callback that takes a device id,
 * and a device paired with its list of named stream volumes.
 */
using System.Collections.Generic;
using Common.DeviceDetection;

namespace Common.DeviceDetection { public class Device { public ushort Product_ID; public nint Handle; } }

namespace Common.DeviceCallbacks
{
    public interface IAudioApplicationStreamsCallback { void AudioApplicationStreamsChanged(ushort DevID); }
}

namespace Contract.Audio.ApplicationStreamsLib
{
    public class ApplicationStreams
    {
        public Device Device;
        public List<ApplicationStream> ApplicationStreamList = new();
    }

    public class ApplicationStream { public string Name; public int Volume; }
}
