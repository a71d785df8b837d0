using System;
using System.Globalization;

namespace UNEMA_Util
{
  /// <summary>
  /// Interprets the NMEA 0183 sentences of a GPS receiver ($GPRMC, $GPGSV, $GPGSA) and raises an
  /// event for each value they carry. A sentence whose checksum does not match is ignored, and an
  /// empty field raises nothing.
  /// </summary>
  public class NEMAProtocol
  {
    /// <summary>
    /// Speed over ground, in knots, above which SpeedLimitReached is raised.
    /// </summary>
    private const double SpeedLimit = 55;

    public event PositionReceivedEventHandler PositionReceived;
    public event DateTimeChangedEventHandler DateTimeChanged;
    public event BearingReceivedEventHandler BearingReceived;
    public event SpeedReceivedEventHandler SpeedReceived;
    public event SpeedLimitReachedEventHandler SpeedLimitReached;
    public event FixObtainedEventHandler FixObtained;
    public event FixLostEventHandler FixLost;
    public event SatelliteReceivedEventHandler SatelliteReceived;
    public event HDOPReceivedEventHandler HDOPReceived;
    public event VDOPReceivedEventHandler VDOPReceived;
    public event PDOPReceivedEventHandler PDOPReceived;

    /// <summary>
    /// Takes one sentence: "$", fields separated by commas, "*" and two hex digits, the XOR of all
    /// characters between "$" and "*".
    /// </summary>
    public void Parse(string sentence)
    {
      int star = sentence.IndexOf('*');
      if (!sentence.StartsWith("$") || star < 0 || sentence.Length < star + 3)
        return;
      int checksum = 0;
      for (int i = 1; i < star; i++)
        checksum ^= sentence[i];
      if (string.Compare(checksum.ToString("X2"), sentence.Substring(star + 1, 2), true) != 0)
        return;
      string[] words = sentence.Substring(1, star - 1).Split(',');
      switch (words[0])
      {
        case "GPRMC": ParseGPRMC(words); break;
        case "GPGSV": ParseGPGSV(words); break;
        case "GPGSA": ParseGPGSA(words); break;
      }
    }

    private void ParseGPRMC(string[] words)
    {
      DateTime dateTime;
      double speed, bearing;
      if (DateTime.TryParseExact(Field(words, 9) + Field(words, 1), new string[] { "ddMMyyHHmmss", "ddMMyyHHmmss.FFFFFFF" },
        CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dateTime))
        DateTimeChanged?.Invoke(dateTime);
      if (Field(words, 2) == "A")
        FixObtained?.Invoke();
      else if (Field(words, 2) == "V")
        FixLost?.Invoke();
      string latitude = Field(words, 3), longitude = Field(words, 5);
      if (latitude.Length > 2 && longitude.Length > 3 && Field(words, 4) != "" && Field(words, 6) != "")
        PositionReceived?.Invoke(Degrees(latitude, 2) + Field(words, 4), Degrees(longitude, 3) + Field(words, 6));
      if (Number(words, 7, out speed))
      {
        SpeedReceived?.Invoke(speed);
        if (speed > SpeedLimit)
          SpeedLimitReached?.Invoke();
      }
      if (Number(words, 8, out bearing))
        BearingReceived?.Invoke(bearing);
    }

    private void ParseGPGSV(string[] words)
    {
      // After the three count fields come up to four satellites: PRN, elevation, azimuth, SNR.
      for (int i = 4; i + 3 < words.Length; i += 4)
      {
        int pseudoRandomCode, elevation, azimuth, signalToNoiseRatio;
        if (Integer(words, i, out pseudoRandomCode) && Integer(words, i + 1, out elevation)
          && Integer(words, i + 2, out azimuth) && Integer(words, i + 3, out signalToNoiseRatio))
          SatelliteReceived?.Invoke(pseudoRandomCode, azimuth, elevation, signalToNoiseRatio);
      }
    }

    private void ParseGPGSA(string[] words)
    {
      double value;
      if (Number(words, 15, out value))
        PDOPReceived?.Invoke(value);
      if (Number(words, 16, out value))
        HDOPReceived?.Invoke(value);
      if (Number(words, 17, out value))
        VDOPReceived?.Invoke(value);
    }

    private static string Field(string[] words, int index)
    {
      return index < words.Length ? words[index] : "";
    }

    private static bool Number(string[] words, int index, out double value)
    {
      return double.TryParse(Field(words, index), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    private static bool Integer(string[] words, int index, out int value)
    {
      return int.TryParse(Field(words, index), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>
    /// Writes ddmm.mmmm (dddmm.mmmm for a longitude) as degrees and minutes.
    /// </summary>
    private static string Degrees(string value, int digits)
    {
      return value.Substring(0, digits) + "°" + value.Substring(digits) + "'";
    }
  }
}
