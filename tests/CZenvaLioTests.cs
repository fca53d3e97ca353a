/*
 * xUnit tests that pass themselves as the callback, record each reported device id, and check what
 * adding, removing, setting and disposing return for one shared device.
 */
using Common.DeviceCallbacks;
using Common.DeviceDetection;
using Contract.Audio.ApplicationStreamsLib;
using Xunit;

public class CZenvaLioTests : IAudioApplicationStreamsCallback
{
    static Device s_Device = new Device { Product_ID = 7, Handle = 42 };
    ApplicationStreams m_Item = new ApplicationStreams { Device = s_Device, ApplicationStreamList = { new ApplicationStream(), new ApplicationStream() } };
    /// <summary>
    /// Each reported id is appended with a ';'. xUnit builds a new instance per test, so this
    /// starts empty in each test.
    /// </summary>
    string m_Reports = "";

    public void AudioApplicationStreamsChanged(ushort DevID) => m_Reports += DevID + ";";

    [Fact]
    public void AddedOnceRemovedOnceForgottenOnDispose()
    {
        CZenvaLio lio = new CZenvaLio(this);
        Assert.True(lio.DeviceAdded(s_Device));
        Assert.False(lio.DeviceAdded(s_Device));
        Assert.True(lio.DeviceRemoved(s_Device));
        Assert.False(lio.DeviceRemoved(s_Device));
        lio.DeviceAdded(s_Device);
        lio.Dispose();
        // The test expects Dispose to forget the still-added device, so removing it afterwards
        // fails.
        Assert.False(lio.DeviceRemoved(s_Device));
    }

    [Fact]
    public void SetReportsEachStreamOfAddedDevice()
    {
        using CZenvaLio lio = new CZenvaLio(this);
        lio.DeviceAdded(s_Device);
        Assert.True(lio.Set(m_Item));
        lio.DeviceRemoved(s_Device);
        // Set still returns true after removal, yet the expected string holds only two reports,
        // one for each stream of the first call.
        Assert.True(lio.Set(m_Item));
        Assert.Equal("7;7;", m_Reports);
        // A null callback is skipped, not called.
        using CZenvaLio silent = new CZenvaLio(null);
        silent.DeviceAdded(s_Device);
        silent.Set(m_Item);
    }
}
