/*
 * Builds a device (product id 4660, handle 1) with one stream per argument, then prints what
 * adding, setting and removing it return, while Printer prints each change report.
 */
#:project src/CZenvaLio.csproj
using Common.DeviceCallbacks;
using Common.DeviceDetection;
using Contract.Audio.ApplicationStreamsLib;

Device device = new Device { Product_ID = 4660, Handle = 1 };
ApplicationStreams item = new ApplicationStreams { Device = device };
// "music=40" gives Name "music" and Volume 40; an argument without '=' or with a non-numeric
// volume throws.
foreach (string[] pair in args.Select(a => a.Split('=')))
    item.ApplicationStreamList.Add(new ApplicationStream { Name = pair[0], Volume = int.Parse(pair[1]) });
using CZenvaLio lio = new CZenvaLio(new Printer());
Console.WriteLine($"DeviceAdded {lio.DeviceAdded(device)}");
Console.WriteLine($"Set {lio.Set(item)}");
Console.WriteLine($"DeviceRemoved {lio.DeviceRemoved(device)}");

class Printer : IAudioApplicationStreamsCallback { public void AudioApplicationStreamsChanged(ushort DevID) => Console.WriteLine($"Changed {DevID}"); }
