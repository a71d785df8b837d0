/*
 * Declares the delegate signatures for position, time, bearing, speed, speed-limit, fix,
 * satellite, HDOP, VDOP and PDOP events, plus a unit class whose static constructor initializes
 * the Delphi System unit before calling its own empty initializer.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;

namespace UNEMA_Util.Units
{
  public sealed class UNEMA_Util
  {
    /// <summary>
    /// Runs when UfMain forces it through RunClassConstructor, so the System unit is initialized
    /// before InitializeNemaUtil.
    /// </summary>
    static UNEMA_Util()
    {
      // initialization statement list
      TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      InitializeNemaUtil();
    }

    /// <summary>
    /// Its body is empty, so initializing this unit only initializes the System unit.
    /// </summary>
    public static void InitializeNemaUtil()
    {
      // nothing to initialize
    }

    /// <summary>
    /// Holds a private static field typed as each delegate declared below, plus a string array and
    /// NEMAProtocol.
    /// </summary>
    private static class TypeReferences
    {
      private static string[] TArrayStr;
      private static PositionReceivedEventHandler PositionReceivedEventHandler;
      private static DateTimeChangedEventHandler DateTimeChangedEventHandler;
      private static BearingReceivedEventHandler BearingReceivedEventHandler;
      private static SpeedReceivedEventHandler SpeedReceivedEventHandler;
      private static SpeedLimitReachedEventHandler SpeedLimitReachedEventHandler;
      private static FixObtainedEventHandler FixObtainedEventHandler;
      private static FixLostEventHandler FixLostEventHandler;
      private static SatelliteReceivedEventHandler SatelliteReceivedEventHandler;
      private static HDOPReceivedEventHandler HDOPReceivedEventHandler;
      private static VDOPReceivedEventHandler VDOPReceivedEventHandler;
      private static PDOPReceivedEventHandler PDOPReceivedEventHandler;
      private static NEMAProtocol NEMAProtocol;
    }
  }
}

namespace UNEMA_Util
{
  /// <summary>
  /// Latitude and longitude arrive as strings, so handlers must parse them themselves.
  /// </summary>
  public delegate void PositionReceivedEventHandler(string latitude, string longitude);
  public delegate void DateTimeChangedEventHandler(System.DateTime dateTime);
  public delegate void BearingReceivedEventHandler(double bearing);
  public delegate void SpeedReceivedEventHandler(double speed);
  /// <summary>
  /// This event, FixObtained and FixLost carry no arguments.
  /// </summary>
  public delegate void SpeedLimitReachedEventHandler();
  public delegate void FixObtainedEventHandler();
  public delegate void FixLostEventHandler();
  /// <summary>
  /// Handlers receive four integers in this order: pseudoRandomCode, azimuth, elevation and
  /// signalToNoiseRatio.
  /// </summary>
  public delegate void SatelliteReceivedEventHandler(int pseudoRandomCode, int azimuth, int elevation, int signalToNoiseRatio);
  /// <summary>
  /// HDOP, VDOP and PDOP share one signature but are distinct delegate types, so an instance of one
  /// cannot be assigned to another.
  /// </summary>
  public delegate void HDOPReceivedEventHandler(double value);
  public delegate void VDOPReceivedEventHandler(double value);
  public delegate void PDOPReceivedEventHandler(double value);
}
