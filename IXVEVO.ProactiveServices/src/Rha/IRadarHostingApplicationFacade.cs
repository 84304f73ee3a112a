using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Microsoft.Win32;

namespace IXVEVO.ProactiveServices.Rha
{
    /// <summary>
    /// Operations a plug-in may request of the managing application
    /// </summary>
    /// <remarks>
    /// <para>Each method and property is implemented in the hosting application 
    /// when the plug-in is loaded.  Each may be called asynchronously.</para>
    /// <para>WARNING: calling one or more of these methods is the sum total of 
    /// any work flow registered for that method (i.e. no other steps will be 
    /// performed as part of working a message).  Though not enforced, it is 
    /// advisable to return back control to the main work flow as soon as 
    /// possible after invoking one of these methods.</para>
    /// </remarks>
    public interface IRadarHostingApplicationFacade
    {
        /// <summary>
        /// Collection of devices being managed by the current application instance
        /// </summary>
        DevicesCollection ManagedDevices
        {
            // Devices come from this collection, and each is a candidate for the device argument
            // of PmlGet, PmlWalk, DeviceTicketGet, SendJobToDevice and
            // GetDeviceEntitlementResponse.
            get;
        }
        /// <summary>
        /// The Radar version of the hosting application as taken from its <see cref="System.Reflection.AssemblyFileVersionAttribute"/> attribute
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Thrown if the data was not available at the time this object was initialized
        /// </exception>
        string AppVersion
        {
            // Callers should be ready for InvalidOperationException here rather than a null or
            // empty version string.
            get;
        }
        //PUBLIC METHODS
        /// <summary>
        /// Alert a user of a message's existence
        /// </summary>
        /// <param name="message">
        /// The message to present to a user
        /// </param>
        void Alert( Dictionary<string, string> message );
        /// <summary>
        /// Prompt the local user to provide input about a message's content
        /// </summary>
        /// <param name="message">
        /// The message to present to the user
        /// </param>
        /// <param name="options">
        /// Non-<see langword="null"/> to provide guidance to the user; <see langword="null"/> 
        /// to collect anything
        /// </param>
        /// <returns>
        /// Response object indicating whether any input was provided, and if so, what was provided
        /// </returns>
        PromptReplyData Prompt( Dictionary<string, string> message, Dictionary<string, PromptOptionsCollection> options );
        /// <summary>
        /// Retrieve PML from a specific device
        /// </summary>
        /// <param name="device">non-<see langword="null"/> reference to the device to query</param>
        /// <param name="oid">
        /// <para>OID to retrieve; SNMP OID when <paramref name="isSnmpOid"/> is <see langword="true"/>, 
        /// IXVEVO Enterprise OID otherwise</para>
        /// </param>
        /// <param name="isSnmpOid">
        /// Provided to indicate the OID being provided for the Get request
        /// </param>
        ///<returns>
        /// Non-<see langword="null"/> <see cref="PmlValue"/>
        /// </returns>
        PmlValue PmlGet( Device device, string oid, bool isSnmpOid );
        /// <summary>
        /// Retrieve PML from a specific device
        /// </summary>
        /// <param name="device">non-<see langword="null"/> reference to the device to query</param>
        /// <param name="startingOid">
        /// <para>OID to start after; SNMP OID when <paramref name="isSnmpOid"/> is <see langword="true"/>, 
        /// IXVEVO Enterprise OID otherwise</para>
        /// <para>Defaults to the Root of the PML Tree (1.3.6.1.4.1.11.2.3.9.1)</para>
        /// </param>
        /// <param name="isSnmpOid">
        /// Provided to indicate the OID being provided for the Get request
        /// </param>
        ///<returns>
        /// Non-<see langword="null"/> array of <see cref="PmlValue"/>
        /// </returns>
        /// <remarks>
        /// This may result in multiple roundtrips to the device.
        /// </remarks>
        PmlValue[] PmlWalk( Device device, string startingOid, bool isSnmpOid );
        /// <summary>
        /// Retrieve a device ticket from a specific device
        /// </summary>
        /// <param name="ticketType">type of ticket requested</param>
        /// <param name="device">non-<see langword="null"/> reference to the device to query</param>
        /// <returns>A non-empty, non-<see langword="null"/> string</returns>
        string DeviceTicketGet( DeviceTicketType ticketType, Device device );
        /// <summary>
        /// The stream holds the job sent to the device; isFirmwareUpdateJob marks it as a firmware
        /// update rather than a print job. Progress is reported through SendJobToDeviceProgress.
        /// </summary>
        void SendJobToDevice( Device device, Stream job, bool isFirmwareUpdateJob );
        /// <summary>
        /// Raised as a job sent through SendJobToDevice advances; subscribe before sending so that
        /// early progress reports are not missed.
        /// </summary>
        event EventHandler<SendJobToDeviceEventArgs> SendJobToDeviceProgress;
        /// <summary>
        /// Obtain system proxy settings for a given uri
        /// </summary>
        /// <param name="uri">Non-<see langword="null"/> <see cref="Uri"/> for which to obtain proxy settings</param>
        /// <returns>An <see cref="IWebProxy"/> object</returns>
        /// <remarks>
        /// This information may or may not be populated depending on (a) whether the system is 
        /// configured with proxy information (b) whether that proxy information is in-effect for 
        /// this system, and (c) depending on the locations of the host where the requested 
        /// webpage actually resides.
        /// </remarks>
        IWebProxy GetProxySettings( Uri uri );
        /// <summary>
        /// Retrieve the response of device entitlement task for a specific device
        /// </summary>
        /// <param name="device">non-<see langword="null"/> reference to the device to query device entitlement</param>
        /// <returns>A enveloped response XML string</returns>
        string GetDeviceEntitlementResponse( Device device );
    }
}
