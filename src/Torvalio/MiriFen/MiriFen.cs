using System;
using MindWorks.Nimbus;
using Ivi.Driver;
using Ivi.Visa;

using static System.Math;
using static System.Convert;
using static System.Double;
using static System.AttributeTargets;

namespace Torvalio.MiriFen;

public sealed partial class MiriFen
{
    /// <summary>
    /// Uses an empty option string, so the driver starts with the default options, no session lock,
    /// and the same fixed timeouts as the other overloads.
    /// </summary>
    public MiriFen (string resourceName, bool idQuery, bool reset)
        : this (resourceName, idQuery, reset, string.Empty) {}
    
    /// <summary>
    /// Passes LockType.None and an empty access key, so this session never asks for a shared VISA
    /// lock.
    /// </summary>
    public MiriFen (string resourceName, bool idQuery, bool reset, string options)
    {
        // The three trailing arguments are the timeouts handed to Initialize, in milliseconds. Every
        // public constructor passes the same values, so change them in all three places or none.
        this.Initialize (resourceName, idQuery, reset, options, LockType.None, String.Empty, IOConstants.DefaultTimeout, 10000, 10000);
    }
    
    /// <summary>
    /// The only constructor that passes a caller-chosen lock type and access key through to
    /// Initialize, so several sessions can share one instrument.
    /// </summary>
    public MiriFen (string resourceName, bool idQuery, bool reset, LockType lockType, string accessKey, string options)
    {
        // Uses the same timeouts as the other overloads; only the locking arguments differ.
        this.Initialize (resourceName, idQuery, reset, options, lockType, accessKey, IOConstants.DefaultTimeout, 10000, 10000);
    }

    /// <summary>
    /// Left empty because this partial class holds no unmanaged handles of its own; the base class
    /// owns the I/O session.
    /// </summary>
    protected override void CleanupUnmanagedResources ()
    {
    }
    
    /// <summary>
    /// The base implementation must run first because it opens the session that this.IO refers to.
    /// Before that call there is nothing to configure.
    /// </summary>
    protected override void InitializeIO ()
    {
        base.InitializeIO ();
        
        // The cast gives null for any session that is not a raw TCP/IP socket. Those sessions keep
        // their own termination settings and skip this block.
        var tcpipInstr = this.IO as ITcpipSocketSession;
        if (tcpipInstr is not null) {
            // Set termination character to LF (ASCII/Unicode 0xA, '\n') and enable termination character
            tcpipInstr.TerminationCharacter = 0xA;
            // A raw socket has no end-of-message signal of its own. Without a termination
            // character, line reads would wait until the timeout instead of stopping at the
            // newline that ends each reply.
            tcpipInstr.TerminationCharacterEnabled = true;
        }    
    }
    
    /// <summary>
    /// Left empty, so a device clear from the base class sends nothing to the instrument.
    /// </summary>
    protected override void ClearIO ()
    {
    }
    
    /// <summary>
    /// PollInstrumentErrors is empty, so every call to it across the driver does nothing. Any real
    /// error check added here would then run after every command that calls it.
    /// </summary>
    protected override void PollInstrumentErrors ()
    {
        // Do nothing - polling not supported
    }

    /// <summary>
    /// In simulation there is no instrument to query. The identity fields then keep whatever the
    /// base class set.
    /// </summary>
    protected override void InitializeIdentification ()
    {
        if (this.Session.InitOptions.SimulationEnabled)
            return;

        // Get response buffer
        this.IO.FormattedIO.WriteLine ("*IDN?");
        // Trim removes the trailing line terminator before splitting, so the last token carries no
        // newline.
        var response = this.IO.FormattedIO.ReadLine ().Trim ();
        
        // This call does nothing, because PollInstrumentErrors is empty.
        PollInstrumentErrors ();

        // Parse response buffer
        var tokens = response.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // The reply must split into exactly four space-separated tokens. If it has three or five,
        // for example because a model name contains a space, initialization fails here instead of
        // storing wrong fields.
        if (tokens.Length != 4)
            throw ErrorService.UnexpectedResponse ("Failed to parse the response to the* IDN? query.");

        // Set identifiers
        this.Session.InstrumentManufacturer = "PRIROVEX-Torvalio";
        // The model is rebuilt from the first two tokens. Token 2 is never used, and token 3
        // becomes the firmware revision.
        this.Session.InstrumentModel = tokens [0].Trim () + " " + tokens [1].Trim ();
        // The manufacturer name is fixed in the code, so only the model and firmware come from the
        // instrument.
        this.Session.InstrumentFirmwareRevision = tokens [3].Trim ();
    }
}
