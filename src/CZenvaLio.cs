/*
 * Connects a managed application-streams callback to a native feature module. The constructor
 * registers a delegate with Module1, and native code calls back through it when a device's streams
 * change. Device add and remove and per-stream volume settings are passed to Module1, keyed by the
 * device handle cast to ulong. Dispose shuts the native feature down.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Xml.Serialization;
using Common.DeviceCallbacks;
using Common.DeviceDetection;
using ManagedCommonLib;
using ValdeNia_Runtime;
using _Module;
using Contract.Audio.ApplicationStreamsLib;
public unsafe partial class CZenvaLio : IDisposable
{

    // Fields

    private IAudioApplicationStreamsCallback m_pIWsCb;

    /// <summary>
    /// Kept in a field so the garbage collector cannot reclaim the delegate while native code still
    /// holds its function pointer.
    /// </summary>
    private tCbDelegate m_pCbManaged;


    // Methods

    public CZenvaLio(IAudioApplicationStreamsCallback pIWsCb)
    {
        m_pIWsCb = pIWsCb;
        m_pCbManaged = new tCbDelegate(AudAppStreamCallbackFn);
        Module1.Feature_Init(Marshal.GetFunctionPointerForDelegate(m_pCbManaged));
    }

    private void DeInitialize()
    {
        Module1.Feature_DeInit();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool DeviceAdded([In] Device pDevice)
    {
        return Module1.AudAppSt_AddDevice(pDevice.Product_ID, (ulong)pDevice.Handle);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool DeviceRemoved([In] Device pDevice)
    {
        return Module1.AudAppSt_RemoveDevice((ulong)pDevice.Handle);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool Set(ApplicationStreams pItem)
    {
        // Each stream is sent separately, and true is returned after the loop because
        // SetApplicationStream reports no result.
        foreach (ApplicationStream stream in pItem.ApplicationStreamList)
        {
            SetApplicationStream(pItem.Device, stream);
        }
        return true;
    }

    private void SetApplicationStream(Device pDevice, ApplicationStream pStream)
    {
        Module1.AudAppSt_SetStream((ulong)pDevice.Handle, pStream.Name, pStream.Volume);
    }

    private void AudAppStreamCallbackFn(sDeviceInst* pDevInst, eFTCbEvent CbEvt, void* pData)
    {
        IAudioApplicationStreamsCallback callback = this.m_pIWsCb;
        // A null callback or device pointer drops the event, and only AudioAppStreamsChanged is
        // forwarded, passing the device's DevID.
        if ((callback != null) && (pDevInst != null))
        {
            switch (CbEvt)
            {
                case eFTCbEvent.AudioAppStreamsChanged:
                    callback.AudioApplicationStreamsChanged(pDevInst->DevID);
                    break;
            }
        }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Feature_DeInit runs only when disposing is true, as in the public Dispose call.
        if (disposing)
        {
            Module1.Feature_DeInit();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }


    // Nested Types

    private unsafe delegate void tCbDelegate(sDeviceInst* pDevInst, eFTCbEvent CbEvt, void* pData);
}
