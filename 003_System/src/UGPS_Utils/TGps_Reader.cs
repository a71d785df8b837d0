using System;
using System.IO;
using System.Threading;

namespace UGPS_Utils
{
  /// <summary>
  /// Reads the GPS receiver's data from a port off the caller's thread, and raises DataReceived
  /// with each line received, until the port ends or Close is called.
  /// </summary>
  public class TGps_Reader
  {
    private volatile FileStream FPort;

    public event DataReceivedEventHandler DataReceived;

    /// <summary>
    /// Opens the port by name as a stream and starts reading it.
    /// </summary>
    public void Open(string portName)
    {
      FPort = new FileStream(portName, FileMode.Open, FileAccess.Read);
      Thread reader = new Thread(Read);
      reader.IsBackground = true;
      reader.Start(FPort);
    }

    public void Close()
    {
      if (FPort != null)
      {
        FPort.Close();
        FPort = null;
      }
    }

    private void Read(object port)
    {
      try
      {
        StreamReader reader = new StreamReader((Stream)port);
        string line;
        // A line still buffered when the port is closed is not raised.
        while ((line = reader.ReadLine()) != null && port == FPort)
        {
          DataReceived?.Invoke(line);
        }
      }
      catch (Exception)
      {
        // The port was closed: reading ends.
      }
    }
  }
}
